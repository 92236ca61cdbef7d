/*
 * Builds three acoustic control tones and keeps them in shared static byte arrays, each made by
 * AcousticTone with the ToneGenerationParameters singleton. The sniff-suspend tone takes no
 * address, while the go-to and wake tones embed the pairing address given. They keep that address
 * until regenerated, and each field stays null until its Create method runs.
 */
using Common.Core;

namespace ARC.Core
{
    public static class AcousticalCommands
    {
        public static byte[] UCT_STBY_GOTO;
        public static byte[] UCT_STBY_WAKE;
        public static byte[] UCT_SNIFF_SUSPEND;

        public static void CreateSniffSuspendCommand()
        {
            UCT_SNIFF_SUSPEND = AcousticTone.GenerateSniffSuspendTone(ToneGenerationParameters.Instance);
        }

        public static void CreateGoToCommand(byte pairingaddress)
        {
            UCT_STBY_GOTO = AcousticTone.GenerateControlTone((byte)CommandEnum.UCT_STBY_GOTO, pairingaddress, ToneGenerationParameters.Instance);
        }

        public static void CreateWakeUpCommand(byte pairingaddress)
        {
            UCT_STBY_WAKE = AcousticTone.GenerateControlTone((byte)CommandEnum.UCT_STBY_WAKE, pairingaddress, ToneGenerationParameters.Instance);
        }

        /// <summary>
        /// Regenerates all three tones, overwriting the cached arrays, so later readers see tones
        /// for this address.
        /// </summary>
        public static void CreateAcousticalCommands(byte pairingaddress)
        {
            CreateSniffSuspendCommand();
            CreateGoToCommand(pairingaddress);
            CreateWakeUpCommand(pairingaddress);
        }
    }
}
