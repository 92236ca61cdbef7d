namespace ARC.Mobile
{
    // public interface to close the app
    public interface IDependencyInterfaces
    {
        /// <summary>
        /// Implemented per platform, since closing the app is platform specific.
        /// </summary>
        void CloseApp();
    }
}
