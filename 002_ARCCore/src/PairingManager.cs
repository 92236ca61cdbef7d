using System.Collections.Generic;

namespace ARC.Core
{
    /// <summary>
    /// Static-only holder for the pairing address table; the private constructor blocks instances.
    /// </summary>
    public class PairingManager
    {
        /// <summary>
        /// To Avoid the Instance creation
        /// </summary>
        private PairingManager()
        {
        }

        /// <summary>
        /// Null until the first read of PairingAdressList, and never cleared afterwards in this
        /// class.
        /// </summary>
        private static IList<PairingAdress> pairingAdressList;

        /// <summary>
        /// Get the pairing addresses list
        /// </summary>
        public static IList<PairingAdress> PairingAdressList
        {
            get
            {
                // On the first read only, the table is wiped and reseeded, so rows saved before
                // that point are lost and later saves are not reflected in the cached list.
                if (pairingAdressList == null)
                {
                    //To Delete the all Pairing adresses.
                    PairingManagerUtilities.DeleteAllPairingAdress();

                    //To Initialize the DataBase.
                    InitializeDBwithPairingAdresses();

                    //To get the Pairing Adresses.
                    pairingAdressList = PairingManagerUtilities.GetPairingAdresses();
                }

                return pairingAdressList;
            }
        }

        /// <summary>
        /// To Initialize the DataBase table with pairing adresses.
        /// </summary>
        private static void InitializeDBwithPairingAdresses()
        {
            //To Create PairingAdress object.
            var pairingAdress = new PairingAdress();

            //To Create each pairing adress.
            for (byte value = 0; value <= 0x0F; value++)
            {
                // The same object is reused for all 16 rows; resetting ID to 0 each pass lets
                // AutoIncrement assign a new key instead of the save reusing the previous row's
                // ID.
                pairingAdress.ID = 0;
                pairingAdress.SiemensPairingAdress = value;
                // Each brand gets a base offset plus value 0..15, e.g. value 3 gives Evvidor 0x13
                // and SyleVoMf 0xB3. The highest sum is 0xBF, so the byte cast never wraps.
                pairingAdress.EvvidorPairingAdress = (byte)(value + 0x10);
                pairingAdress.AudioPairingAdress = (byte)(value + 0x30);
                pairingAdress.ZenveDorLimitedPairingAdress = (byte)(value + 0x50);
                pairingAdress.SyleVoPairingAdress = (byte)(value + 0x80);
                pairingAdress.DradeDorPairingAdress = (byte)(value + 0x70);
                pairingAdress.TelririaPairingAdress = (byte)(value + 0x90);
                pairingAdress.SiemensPairingAdressMf = (byte)(value + 0x40);
                pairingAdress.TallarixPairingAdressMf = (byte)(value + 0x60);
                pairingAdress.SyleVoPairingAdressMf = (byte)(value + 0xB0);

                //To Save the pairing adress.
                PairingManagerUtilities.SavePairingAdress(pairingAdress);
            }
        }
    }
}
