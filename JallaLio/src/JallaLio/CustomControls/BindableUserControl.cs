namespace JallaLio.CustomControls
{
    using System.Windows.Controls;

    /// <summary>
    /// Base of the user controls that bind to their own properties.
    /// </summary>
    public class BindableUserControl : UserControl
    {
    }
}
