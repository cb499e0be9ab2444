/*
 * Abstract adorner base for moving text. Subclasses pass their adorned element straight to the WPF
 * Adorner constructor and inherit a fixed category.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;
using System.Windows.Shapes;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Ink;
using JallaLio.Helpers;
using JallaLio.Enums;
using System.Runtime.ConstrainedExecution;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace JallaLio.CustomAdorners
{
    public abstract class BaseTextAdornerMove : Adorner, ICustomAdorners
    {
        protected BaseTextAdornerMove(UIElement adornedElement) : base(adornedElement)
        {
        }

        /// <summary>
        /// Every subclass reports TextMove here and cannot override it, because the property is not
        /// virtual.
        /// </summary>
        public AdornerCategories Categories => AdornerCategories.TextMove;
    }
}
