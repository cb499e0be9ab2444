/*
 * Abstract adorner base that reports the StickyNote category for every subclass and forwards the
 * adorned element to Adorner.
 */
using System.Windows;
using System.Windows.Documents;
using JallaLio.Enums;

namespace JallaLio.CustomAdorners
{
    public abstract class BaseStickyNoteDragAdorner : Adorner, ICustomAdorners
    {
        protected BaseStickyNoteDragAdorner(UIElement adornedElement) : base(adornedElement)
        {
        }

        public AdornerCategories Categories => AdornerCategories.StickyNote;
    }
}
