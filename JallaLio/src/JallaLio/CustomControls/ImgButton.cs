/*
 * Defines buttons that hold one image for the unpressed state and one for the pressed state as
 * dependency properties, so styles and templates can bind to them.
 */
namespace JallaLio.CustomControls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Neither image has a default value, so an unset image stays null.
    /// </summary>
    public class ImgButton : Button
    {
        public static readonly DependencyProperty UnpressedImageProperty = DependencyProperty.Register("UnpressedImage", typeof(ImageSource), typeof(ImgButton));

        public ImageSource UnpressedImage
        {
            get { return (ImageSource)GetValue(UnpressedImageProperty); }
            set { SetValue(UnpressedImageProperty, value); }
        }

        public static readonly DependencyProperty PressedImageProperty = DependencyProperty.Register("PressedImage", typeof(ImageSource), typeof(ImgButton));

        public ImageSource PressedImage
        {
            get { return (ImageSource)GetValue(PressedImageProperty); }
            set { SetValue(PressedImageProperty, value); }
        }
    }
}
