/*
 * SmartRelayConfig records are fetched, saved and deleted through static methods that forward
 * straight to ARCDatabase.Instance. Unlike the other repositories, this class keeps no static
 * instance and has the default public constructor.
 */
using System.Collections.Generic;

namespace ARC.Core
{
    public class SmartRelayConfigurationRepository
    {
        public static IEnumerable<SmartRelayConfig> GetAllSRCF()
        {
            return ARCDatabase.Instance.GetAllSRCF();
        }

        public static SmartRelayConfig GetSRCF(int id)
        {
            return ARCDatabase.Instance.GetSRCF(id);
        }
        public static int SaveSRCF(SmartRelayConfig item)
        {
            return ARCDatabase.Instance.SaveSRCF(item);
        }
        public static int DeleteSRCF(int id)
        {
            return ARCDatabase.Instance.DeleteSRCF(id);
        }

        public static int DeleteAllSRCF()
        {
            return ARCDatabase.Instance.DeleteAllSRCF();
        }
    }
}
