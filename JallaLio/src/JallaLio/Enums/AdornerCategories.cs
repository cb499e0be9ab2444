namespace JallaLio.Enums
{
    /// <summary>
    /// The feature an adorner belongs to.
    /// </summary>
    public enum AdornerCategories
    {
        AVMedia,
        StickyNote,
        Text,
        TextMove,
        Tools
    }
}
