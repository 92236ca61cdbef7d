/*
 * Static methods give access to stored PairingAdress records. Each get, list, save, delete or
 * delete-all call is forwarded to ARCDatabase.Instance and its result is returned unchanged, so
 * all state lives in that database object.
 */
using System.Collections.Generic;

namespace ARC.Core
{
    public class ParingAdressRepository
    {
        protected static ParingAdressRepository me;

        static ParingAdressRepository()
        {
            me = new ParingAdressRepository();
        }

        protected ParingAdressRepository()
        {

        }

        public static PairingAdress GetPairingAdress(int id)
        {
            return ARCDatabase.Instance.GetPairingAdress(id);
        }

        public static IEnumerable<PairingAdress> GetPairingAdresses()
        {
            return ARCDatabase.Instance.GetPairingAddresses();
        }

        public static int SavePairingAdress(PairingAdress item)
        {
            return ARCDatabase.Instance.SavePairingAdress(item);
        }

        public static int DeletePairingAdress(int id)
        {
            return ARCDatabase.Instance.DeletePairingAdress(id);
        }

        /// <summary>
        /// Clears all stored pairing addresses through one database call, and returns the int from
        /// DeleteAllPairingAdress as is.
        /// </summary>
        public static int DeleteAllPairingAdress()
        {
            return ARCDatabase.Instance.DeleteAllPairingAdress();
        }

    }
}
