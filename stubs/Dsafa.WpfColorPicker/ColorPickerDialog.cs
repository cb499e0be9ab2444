// Stand-in for Dsafa.WpfColorPicker, which NuGet does not serve: a dialog window with only the OK
// and Cancel buttons and the members BaseToolAdorner calls. It picks no color.
using System.Windows;
using System.Windows.Controls;

namespace Dsafa.WpfColorPicker
{
    public class ColorPickerDialog : Window
    {
        private readonly StackPanel m_pButtons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
        private readonly Button m_pOKButton = new Button { Content = "OK", IsDefault = true, MinWidth = 75, Margin = new Thickness(4) };
        private readonly Button m_pCancelButton = new Button { Content = "Cancel", IsCancel = true, MinWidth = 75, Margin = new Thickness(4) };

        public ColorPickerDialog()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            m_pOKButton.Click += (sender, e) => DialogResult = true;
            ChangeUILayoutOrder(true);
            Content = m_pButtons;
        }

        public void SetOKBtnLabel(string p_sLabel)
        {
            m_pOKButton.Content = p_sLabel;
        }

        public void SetCancelBtnLabel(string p_sLabel)
        {
            m_pCancelButton.Content = p_sLabel;
        }

        /// <summary>
        /// Puts OK before Cancel when p_bOKFirst is set, and Cancel before OK when it is not.
        /// </summary>
        public void ChangeUILayoutOrder(bool p_bOKFirst)
        {
            m_pButtons.Children.Clear();
            m_pButtons.Children.Add(p_bOKFirst ? m_pOKButton : m_pCancelButton);
            m_pButtons.Children.Add(p_bOKFirst ? m_pCancelButton : m_pOKButton);
        }
    }
}
