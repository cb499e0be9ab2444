namespace JallaLio.Properties
{
    /// <summary>
    /// The library's settings, with their default values.
    /// </summary>
    public sealed class Settings
    {
        public static Settings Default { get; } = new Settings();

        public string DefaultFontFamily { get; set; } = "Open Sans";
    }
}
