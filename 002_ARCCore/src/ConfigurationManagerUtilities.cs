using System.Collections.Generic;
using SQLite;

namespace ARC.Core
{
    /// <summary>
    /// Static facade over AppConfigurationRepository; every member forwards the call and returns
    /// the repository's result unchanged.
    /// </summary>
    public static class ConfigurationManagerUtilities
    {
        /// <summary>
        /// To get the Application Configuration
        /// </summary>
        /// <param name="id">ID number</param>
        /// <returns>Application Configuration</returns>
        public static ApplicationConfiguration GetAppConfiguration(int id)
        {
            return AppConfigurationRepository.GetAppConfiguration(id);
        }

        /// <summary>
        /// To get all the stored Application configuration
        /// </summary>
        /// <returns>Stored Application configurations</returns>
        public static IList<ApplicationConfiguration> GetAppConfigurations()
        {
            // Copies the repository result into a new List, so callers can add or remove items
            // without touching the repository's sequence.
            return new List<ApplicationConfiguration>(AppConfigurationRepository.GetAppConfigurations());
        }

        /// <summary>
        /// To Save the application configuration
        /// </summary>
        /// <param name="item">Application Configuration</param>
        /// <returns>status of the save</returns>
        public static int SaveAppConfiguration(ApplicationConfiguration item)
        {
            // The returned int is passed through from the repository untouched; this class does
            // not interpret it.
            return AppConfigurationRepository.SaveAppConfiguration(item);
        }

        /// <summary>
        /// To Delete the Application Configuration item
        /// </summary>
        /// <param name="id">ID number</param>
        /// <returns>status of the delete</returns>
        public static int DeleteAppConfiguration(int id)
        {
            return AppConfigurationRepository.DeleteAppConfiguration(id);
        }

        /// <summary>
        /// To delete the all application configuration stored
        /// </summary>
        /// <returns>status of the delete</returns>
        public static int DeleteAllAppConfigurations()
        {
            // Clears every stored configuration, not one row; use DeleteAppConfiguration for a
            // single id.
            return AppConfigurationRepository.DeleteAllAppConfigurations();
        }
    }
}
