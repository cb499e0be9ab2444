/*
 * Combo box that carries a SelectionType dependency property, so XAML can bind or style each
 * instance.
 */
using System.Windows;
using System.Windows.Controls;

namespace JallaLio.CustomCalendar.FunctionControls
{
    class DateSelectionComboBox : ComboBox
    {
        /// <summary>
        /// If nothing sets the property, its value is Start.
        /// </summary>
        public static readonly DependencyProperty SelectionTypeProperty = DependencyProperty.Register(
            "SelectionType", typeof(DateType), typeof(DateSelectionComboBox), new PropertyMetadata(DateType.Start));

        public DateType SelectionType
        {
            get { return (DateType)GetValue(SelectionTypeProperty); }
            set { SetValue(SelectionTypeProperty, value); }
        }


        public DateSelectionComboBox()
            : base()
        {
        }
    }

}
