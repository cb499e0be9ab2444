namespace JallaLio.CustomCalendar
{
    /// <summary>
    /// Which end of a date range a date selection picks.
    /// </summary>
    public enum DateType
    {
        Start,
        End
    }
}
