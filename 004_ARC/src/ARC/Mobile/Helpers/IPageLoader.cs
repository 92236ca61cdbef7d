using System.Threading.Tasks;

namespace ARC.Mobile.Helpers
{
    /// <summary>
    /// Lets each page load its own data asynchronously before use.
    /// </summary>
    public interface IPageLoader
    {
        // Async task load to make sure all the properties exist for each specific page
        Task Load();
    }
}
