namespace ARC.Mobile.DataClasses.Enum
{
    /// <summary>
    /// Tells which of the two requests has just finished.
    /// </summary>
    public enum TypeOfRequestDone
    {
        Restrictions,
        Settings
    }
}
