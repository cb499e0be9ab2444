namespace ScreenRecorder
{
    /// <summary>
    /// The layout size the UI is drawn for, chosen from the monitor's height.
    /// </summary>
    public enum MODE_RESOLUTION
    {
        RESOLUTION_INVALID,
        RESOLUTION_HD_MODE,
        RESOLUTION_FHD_MODE,
        RESOLUTION_UHD_MODE
    }
}
