using System;
using SQLite;

namespace ARC.Core
{
    /// <summary>
    /// Smart Relay data model
    /// </summary>
    public class SmartRelayConfig
    {
        /// <summary>
        /// Get or set the ID
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        /// <summary>
        /// Get or set the Check sum
        /// </summary>
        public int Checksum { get; set; }

        /// <summary>
        /// Get or set the Price Point
        /// </summary>
        public int PricePoint { get; set; }

        /// <summary>
        /// Get or set the Platform
        /// </summary>
        public int Platform { get; set; }

        /// <summary>
        /// Get or set the HiSide
        /// </summary>
        public int HiSide { get; set; }

        /// <summary>
        /// Get or set the App Type
        /// </summary>
        public int AppType { get; set; }

        /// <summary>
        /// Get or set the Minor Version
        /// </summary>
        public int MinorVersion { get; set; }

        /// <summary>
        /// Get or set the Major Version
        /// </summary>
        public int MajorVersion { get; set; }

        /// <summary>
        /// Get or set the RegCount
        /// </summary>
        public int RegCount { get; set; }

        /// <summary>
        /// Get or set the Brand Code
        /// </summary>
        public int BrandCode { get; set; }

        /// <summary>
        /// Get or set the Brand Neutral
        /// </summary>
        public bool BrandNeutral { get; set; }

        /// <summary>
        /// Get or set the Firmware Major Version
        /// </summary>
        public int FirmwareMajorVersion { get; set; }

        /// <summary>
        /// Get or set the Firmware Minor Version
        /// </summary>
        public int FirmwareMinorVersion { get; set; }

        /// <summary>
        /// Get or set the Smart Pairing
        /// </summary>
        public bool SmartPairing { get; set; }

        /// <summary>
        /// Get or set the use arc
        /// </summary>
        public bool UseArc { get; set; }

        /// <summary>
        /// Get or set the Binaural
        /// </summary>
        public bool Binaural { get; set; }

        /// <summary>
        /// Get or set the number of active programs
        /// </summary>
        public int NumberActivePrograms { get; set; }

        /// <summary>
        /// Get or set the maximum intelli zoom position
        /// </summary>
        public int MaximumIntelliZoomPosition { get; set; }

        /// <summary>
        /// Get or set the intelli zoom default position
        /// </summary>
        public int IntelliZoomDefaultPosition { get; set; }

        /// <summary>
        /// Get or set the side look availability
        /// </summary>
        public bool SideLookAvailable { get; set; }

        /// <summary>
        /// Get or set the intelli look availability
        /// </summary>
        public bool IntelliLookAvailable { get; set; }

        /// <summary>
        /// Get or set the intelli zoom availability
        /// </summary>
        public bool IntelliZoomAvailable { get; set; }

        /// <summary>
        /// Get or set the volume control size
        /// </summary>
        public int VolumeControlSize { get; set; }

        /// <summary>
        /// Get or set the sound control size
        /// </summary>
        public int SoundControlSize { get; set; }

        /// <summary>
        /// Get or set the tinnitus masker vol control
        /// </summary>
        public int TinnitusMaskerVolumeControl { get; set; }

        /// <summary>
        /// Get or set the hi name
        /// </summary>
        public string HiName { get; set; }

        /// <summary>
        /// Get or set the QR checksum
        /// </summary>
        public int QrCheckSum { get; set; }
    }
}
