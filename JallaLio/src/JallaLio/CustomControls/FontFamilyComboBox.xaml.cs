/*
 * Provides a font picker whose combo box lists every font name from FontFamilyHelper, sorted, each
 * paired with the FontFamily used to draw it. The constructor fills TextFontFamilies once and
 * binds the XAML to the control itself. A pick is committed only when the drop-down closes:
 * SelectedFontFamily is updated and DropDownClosed is raised with the new name. Typed text that
 * matches no listed name is reverted when keyboard focus leaves.
 */
namespace JallaLio.CustomControls
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using JallaLio.Helpers;
    using JallaLio.Properties;

    public partial class FontFamilyComboBox : BindableUserControl
    {
        /// <summary>
        /// Default height 30.0; the value is read only in the Loaded handler, so it sizes the
        /// control once when it loads.
        /// </summary>
        public static readonly DependencyProperty CBHeightProperty = DependencyProperty.Register("ComboBoxHeight", typeof(double), typeof(FontFamilyComboBox), new PropertyMetadata(30.0));

        public double ComboBoxHeight
        {
            get { return (double)GetValue(CBHeightProperty); }
            set { SetValue(CBHeightProperty, value); }
        }

        public ObservableCollection<KeyValuePair<string, FontFamily>> TextFontFamilies { get; }

        /// <summary>
        /// The default comes from the setting as read when this static field is initialised, once
        /// per process.
        /// </summary>
        public static readonly DependencyProperty SelectedFontFamilyProperty = DependencyProperty.Register("SelectedFontFamily", typeof(string), typeof(FontFamilyComboBox), new PropertyMetadata(Settings.Default.DefaultFontFamily));

        public string SelectedFontFamily
        {
            get { return (string)GetValue(SelectedFontFamilyProperty); }
            set { SetValue(SelectedFontFamilyProperty, value); }
        }

        public FontFamilyComboBox()
        {
            InitializeComponent();

            // Makes the XAML bindings resolve against this control's own properties, such as
            // TextFontFamilies and ComboBoxHeight.
            DataContext = this;
            Loaded += FontFamilyComboBox_Loaded;

            TextFontFamilies = new ObservableCollection<KeyValuePair<string, FontFamily>>();

            var fontFamilies = FontFamilyHelper.GetSupportedFontFamilyNames.ToList();

            // Uses the name of the family the helper resolves for the setting, not the raw setting
            // text.
            SelectedFontFamily = FontFamilyHelper.GetFontFamily(Settings.Default.DefaultFontFamily).ToString();

            fontFamilies.Sort();

            foreach (var ff in fontFamilies)
            {
                // Names in the fallback list are kept as entries but rendered with the Open Sans
                // family; the null check passes an empty string to Contains instead of null.
                if (FontFamilyHelper.FallBackDefaultFont.Contains(ff ?? ""))
                {
                    TextFontFamilies.Add(new KeyValuePair<string, FontFamily>(ff, FontFamilyHelper.OpenSansFontFamily));
                    continue;
                }

                // A case-insensitive match to Open Sans's first family name is stored under that
                // canonical name, so the key's casing matches the font's own.
                if (ff.Equals(FontFamilyHelper.OpenSansFontFamily.FamilyNames.Values.First().ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    TextFontFamilies.Add(new KeyValuePair<string, FontFamily>(FontFamilyHelper.OpenSansFontFamily.FamilyNames.Values.First(), FontFamilyHelper.OpenSansFontFamily));
                }
                else
                {
                    TextFontFamilies.Add(new KeyValuePair<string, FontFamily>(ff, new FontFamily(ff)));
                }
            }
        }

        private void FontFamilyComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            FontBorder.Height = ComboBoxHeight;
            // The combo box is 4 units shorter than its border, for example 30 gives 26.
            fontcombox.Height = FontBorder.Height - 4;
        }

        public event EventHandler<string> DropDownClosed;
        /// <summary>
        /// Returns without raising the event when nothing is selected or the pick equals the
        /// committed name, so listeners see only real changes.
        /// </summary>
        private void OnDropDownClosed(object sender, EventArgs args)
        {
            var combox = sender as ComboBox;
            if (combox == null || combox.SelectedIndex == -1) return;

            var currentFont = (KeyValuePair<string, FontFamily>)combox.SelectedItem;
            if (currentFont.Key == SelectedFontFamily) return;

            SelectedFontFamily = currentFont.Key;

            DropDownClosed?.Invoke(this, SelectedFontFamily);
        }

        /// <summary>
        /// Reopens the drop-down while the selection differs from the committed name, so a change
        /// is applied only through OnDropDownClosed.
        /// </summary>
        private void fontcombox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var combox = sender as ComboBox;
            if (combox == null || combox.SelectedIndex == -1) return;

            var currentFont = (KeyValuePair<string, FontFamily>)combox.SelectedItem;

            if(currentFont.Key != SelectedFontFamily)
                combox.IsDropDownOpen = true;

        }

        /// <summary>
        /// Text is kept only if it equals a listed key exactly, case included; anything else is
        /// replaced by the committed font name.
        /// </summary>
        private void fontcombox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            foreach(var font in TextFontFamilies)
            {
                if (font.Key.Equals(fontcombox.Text))
                {
                    return;
                }
            }
            fontcombox.Text= SelectedFontFamily;
        }
    }
}
