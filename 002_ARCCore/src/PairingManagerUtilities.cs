using System.Collections.Generic;
using SQLite;

namespace ARC.Core
{
    /// <summary>
    /// Thin pass-through to ParingAdressRepository; the return values come from the repository
    /// unchanged.
    /// </summary>
    public class PairingManagerUtilities
    {
        /// <summary>
        /// To get the Pairing Address
        /// </summary>
        /// <param name="id">id number</param>
        /// <returns>Pairing Address</returns>
        public static PairingAdress GetPairingAdress(int id)
        {
            return ParingAdressRepository.GetPairingAdress(id);
        }

        /// <summary>
        /// To get the all saved Pairing adresses.
        /// </summary>
        /// <returns>Pairing adresses.</returns>
        public static IList<PairingAdress> GetPairingAdresses()
        {
            // A fresh List is returned on each call, which is the list PairingManager caches.
            return new List<PairingAdress>(ParingAdressRepository.GetPairingAdresses());
        }

        /// <summary>
        /// To save the pairing adress
        /// </summary>
        /// <param name="item">Pairing adress item</param>
        /// <returns>status of the save</returns>
        public static int SavePairingAdress(PairingAdress item)
        {
            // The same instance may be saved repeatedly, as PairingManager does; its ID decides
            // which row is written.
            return ParingAdressRepository.SavePairingAdress(item);

        }

        /// <summary>
        /// To delete the pairing adress from DB.
        /// </summary>
        /// <param name="id">pairing adress id</param>
        /// <returns>status of the delete</returns>
        public static int DeletePairingAdress(int id)
        {
            return ParingAdressRepository.DeletePairingAdress(id);
        }

        /// <summary>
        /// To delete the all pairing adresses in DB
        /// </summary>
        /// <returns>status of the delete</returns>
        public static int DeleteAllPairingAdress()
        {
            // Removes every pairing row; PairingManager calls this before seeding so the 16 rows
            // are not added on top of old ones.
            return ParingAdressRepository.DeleteAllPairingAdress();
        }
    }
}
