using System.Collections.Generic;

namespace ARC.Core
{
    /// <summary>
    /// Class to manage Smart Relay config data
    /// </summary>
    public class SmartRelayConfigurationManager
    {
        /// <summary>
        /// Get all the Smart Relay config data from the Database
        /// </summary>
        /// <returns>List of all the Smart Relay config data</returns>
        public static IList<SmartRelayConfig> GetAllSRCF()
        {
            // Static facade over SmartRelayConfigurationRepository; this method copies the result
            // into a new List the caller owns.
            return new List<SmartRelayConfig>(SmartRelayConfigurationRepository.GetAllSRCF());
        }

        /// <summary>
        /// To get the Smart Relay config data
        /// </summary>
        /// <param name="id">id number</param>
        /// <returns>Smart Relay config data</returns>
        public static SmartRelayConfig GetSRCF(int id)
        {
            return SmartRelayConfigurationRepository.GetSRCF(id);
        }

        /// <summary>
        /// To Save the Smart Relay config data
        /// </summary>
        /// <param name="item">Smart Relay config data</param>
        /// <returns>status of the save</returns>
        public static int SaveSRCF(SmartRelayConfig item)
        {
            // The returned status comes from the repository and is not checked here.
            return SmartRelayConfigurationRepository.SaveSRCF(item);
        }

        /// <summary>
        /// To Delete the Smart Relay config data item
        /// </summary>
        /// <param name="id">ID number</param>
        /// <returns>status of the delete</returns>
        public static int DeleteSRCF(int id)
        {
            return SmartRelayConfigurationRepository.DeleteSRCF(id);
        }

        /// <summary>
        /// To delete the all Smart Relay config data stored
        /// </summary>
        /// <returns>status of the delete</returns>
        public static int DeleteAllSRCF()
        {
            // Clears all Smart Relay config rows at once; use DeleteSRCF to remove a single id.
            return SmartRelayConfigurationRepository.DeleteAllSRCF();
        }
    }
}
