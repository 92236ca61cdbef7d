using SQLite;

namespace ARC.Core
{
    /// <summary>
    /// The class to save the pairing address
    /// </summary>
    public class PairingAdress
    {
        /// <summary>
        /// Get or set the id number
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        /// <summary>
        /// Get or set the siemens pairing address
        /// </summary>
        public byte SiemensPairingAdress { get; set; }

        /// <summary>
        /// Get or set the evvidor pairing address
        /// </summary>
        public byte EvvidorPairingAdress { get; set; }

        /// <summary>
        /// Get or set the audio pairing address
        /// </summary>
        public byte AudioPairingAdress { get; set; }

        /// <summary>
        /// Get or set the ZenveDorLimited pairing address
        /// </summary>
        public byte ZenveDorLimitedPairingAdress { get; set; }

        /// <summary>
        /// Get or set the SyleVo pairing address
        /// </summary>
        public byte SyleVoPairingAdress { get; set; }

        /// <summary>
        /// Get or set the DradeDor pairing address
        /// </summary>
        public byte DradeDorPairingAdress { get; set; }

        /// <summary>
        /// Get or set the Telriria pairing address
        /// </summary>
        public byte TelririaPairingAdress { get; set; }

        /// <summary>
        /// Get or set the Siemens PairingAddress for advanced flow
        /// </summary>
        public byte SiemensPairingAdressMf { get; set; }

        /// <summary>
        /// Get or set the Tallarix Pairing Address for advanced flow
        /// </summary>
        public byte TallarixPairingAdressMf { get; set; }

        /// <summary>
        /// Get or set the SyleVo Pairing Address for advanced flow
        /// </summary>
        public byte SyleVoPairingAdressMf { get; set; }

        /// <summary>
        /// Get the Connexx pairing address for advanced flow: the MF address of no other brand
        /// </summary>
        [Ignore]
        public byte ConnexPairingAdressMf => TallarixPairingAdressMf;
    }
}
