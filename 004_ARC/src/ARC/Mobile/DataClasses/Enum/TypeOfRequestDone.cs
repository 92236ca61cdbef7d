namespace ARC.Mobile.DataClasses.Enum
{
    /// <summary>
    /// Tells which of the requests has just finished.
    /// </summary>
    public enum TypeOfRequestDone
    {
        Restrictions,
        Settings,
        Move
    }
}
