/*
 * Drag preview for a sticky note. The adorner draws a half-transparent XamlDeepClone of the
 * adorned element as its only visual child and sizes itself to that clone. Callers move the
 * preview by calling UpdateOffset, which stores the offsets and asks the adorner layer to refresh.
 * The refresh calls GetDesiredTransform again, which adds the offsets to the normal placement.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using JallaLio.Enums;
using JallaLio.Helpers;

namespace JallaLio.CustomAdorners
{
    public class ManagedStickyNoteDragAdorner : BaseStickyNoteDragAdorner
    {
        private double _leftOffset;
        private double _topOffset;
        private FrameworkElement _visual;

        public AdornerCategories BelongFeatures => AdornerCategories.StickyNote;

        public ManagedStickyNoteDragAdorner(UIElement adornedElement) : base(adornedElement)
        {
            _visual = adornedElement.XamlDeepClone<FrameworkElement>();
            _visual.Opacity = 0.5;
        }

        /// <summary>
        /// The translation comes after the base transform, so it acts in layer coordinates. For
        /// example, offsets (20, -10) draw the preview 20 units right of the note and 10 units
        /// above it.
        /// </summary>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            GeneralTransformGroup result = new GeneralTransformGroup();
            result.Children.Add(base.GetDesiredTransform(transform));
            result.Children.Add(new TranslateTransform(_leftOffset, _topOffset));
            return result;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _visual.Measure(constraint);
            return _visual.DesiredSize;
        }

        /// <summary>
        /// The clone fills the whole arranged area, starting at the adorner's origin.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            _visual.Arrange(new Rect(finalSize));
            return finalSize;
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return _visual;
        }

        public void UpdateOffset(double leftOffset, double topOffset)
        {
            _leftOffset = leftOffset;
            _topOffset = topOffset;
            UpdatePosition();
        }

        /// <summary>
        /// If the adorner has not been added to a layer yet, the offsets are stored but nothing is
        /// redrawn until the layer next updates.
        /// </summary>
        private void UpdatePosition()
        {
            AdornerLayer adornerLayer = this.Parent as AdornerLayer;
            if (adornerLayer == null)
                return;

            adornerLayer.Update(this.AdornedElement);
        }
    }
}
