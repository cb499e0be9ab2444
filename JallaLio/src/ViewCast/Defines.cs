namespace ViewCast
{
    /// <summary>
    /// Where a cast device stands: joining, casting (BUSY) or free (IDLE).
    /// </summary>
    internal enum STATE
    {
        JOIN,
        BUSY,
        IDLE
    }

    internal enum CLIENT_TYPE
    {
        DEVICE
    }

    /// <summary>
    /// Which way the screen is cast; OUT sends this screen to the device.
    /// </summary>
    internal enum DIRECTION
    {
        OUT
    }
}
