// Stand-in for the configuration contracts of the fitting software's QR code: one hearing
// instrument's settings and its program slots, as SrcfProcessor reads them.
using System.Collections.Generic;

namespace DORVINIX.SAT.FittingApps.FitAppBaseContracts
{
    public class AppSmartRelayConfigDto
    {
        public int Checksum { get; set; }
        public int PricePoint { get; set; }
        public int Platform { get; set; }
        public int HiSide { get; set; }
        public int AppType { get; set; }
        public int MinorVersion { get; set; }
        public int MajorVersion { get; set; }
        public int RegCount { get; set; }
        public int BrandCode { get; set; }
        public bool BrandNeutral { get; set; }
        public int FirmwareMajorVersion { get; set; }
        public int FirmwareMinorVersion { get; set; }
        public bool SmartPairing { get; set; }
        public bool UseArc { get; set; }
        public bool Binaural { get; set; }
        public int NumberActivePrograms { get; set; }
        public int MaximumIntelliZoomPosition { get; set; }
        public int IntelliZoomDefaultPosition { get; set; }
        public bool SideLookAvailable { get; set; }
        public bool IntelliLookAvailable { get; set; }
        public bool IntelliZoomAvailable { get; set; }
        public int VolumeControlSize { get; set; }
        public int SoundControlSize { get; set; }
        public int TinnitusMaskerVolumeControl { get; set; }
        public string HiName { get; set; }
        public int QrCheckSum { get; set; }
        public List<ProgramSlotConfigDto> ProgramSlotConfig { get; set; }
    }

    public class ProgramSlotConfigDto
    {
        public bool ProgramSelectableByUser { get; set; }
        public bool CrosActive { get; set; }
        public bool ExternalAudio { get; set; }
        public bool VolumeControlAvailable { get; set; }
        public bool SoundControlAvailable { get; set; }
        public bool AudioshoeOperation { get; set; }
        public bool TelecoilOperation { get; set; }
        public bool RcuOperation { get; set; }
        public bool TinitusMasker { get; set; }
        public int CodingHpNames { get; set; }
        public bool BluetoothPhone { get; set; }
        public int ScShapeParameter { get; set; }
    }
}
