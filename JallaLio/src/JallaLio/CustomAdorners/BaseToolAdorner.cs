/*
 * Abstract base for tool adorners. It reports the Tools category, offers a shared helper that sets
 * up a color picker dialog's owner and localized labels, and has an empty Dispose that subclasses
 * can override.
 */
using Dsafa.WpfColorPicker;
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using JallaLio.Enums;
using Point = System.Windows.Point;
using ColorPickerDialog = Dsafa.WpfColorPicker.ColorPickerDialog;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace JallaLio.CustomAdorners
{
    public abstract class BaseToolAdorner : Adorner, ICustomAdorners, IDisposable
    {
        protected BaseToolAdorner(UIElement adornedElement) : base(adornedElement)
        {
        }

        public AdornerCategories Categories => AdornerCategories.Tools;

        public static void InitializeColorPicker(ColorPickerDialog p_pColorPicker, Window p_pOwner)
        {
            // A null dialog is ignored, so callers can pass an optional picker without checking it
            // first.
            if (p_pColorPicker == null) return;

            p_pColorPicker.Owner = p_pOwner;

            p_pColorPicker.Title = Utility.StringFromTable("MB_TITLE_COLOR_PICKER");
            p_pColorPicker.SetOKBtnLabel(Utility.StringFromTable("BTN_OK"));
            p_pColorPicker.SetCancelBtnLabel(Utility.StringFromTable("BTN_CANCEL"));

            // The match is exact, so a culture such as "ar-SA" leaves the layout order unchanged.
            if (Infralution.Localization.Wpf.CultureManager.UICulture.Name.Equals("ar"))
                p_pColorPicker.ChangeUILayoutOrder(false);
        }

        public virtual void Dispose()
        {
        }
    }
}
