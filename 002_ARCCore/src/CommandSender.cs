/*
 * Wraps command requests as Command objects and adds them to the shared CommandQueue singleton. A
 * single command byte is turned into a control tone for the current pairing address at enqueue
 * time. Raw data, the pairing request and the wake-up sequence are instead queued as prebuilt tone
 * bytes.
 */
using Common.Core;

namespace ARC.Core
{
    public class CommandSender
    {
        private CommandSender()
        {
        }

        public static void SendCommand(byte command)
        {
            EnqueueCommand(command);
        }

        public static void SendCommand(byte[] rawCommand)
        {
            EnqueueCommand(0xFF, rawCommand);
        }

        public static void SendPairingRequest(byte randomPairingAddress)
        {
            // Both tones go to the broadcast address, the second passing the random pairing
            // address where a command byte otherwise goes. MergeTones joins them with a spacing of
            // 200, and the result is queued under CFG_ARC_PAIR_EN.
            var pairingRequest = AcousticTone.GenerateControlTone((byte)CommandEnum.CFG_ARC_PAIR_EN, ConfigurationManager.Instance.BroadcastAddress,
                ToneGenerationParameters.Instance);

            var assignedAddressCommand = AcousticTone.GenerateControlTone(randomPairingAddress, ConfigurationManager.Instance.BroadcastAddress, ToneGenerationParameters.Instance);

            var assignAddressWithPairingRequest = AcousticTone.MergeTones(pairingRequest, assignedAddressCommand, 200, ToneGenerationParameters.Instance);

            EnqueueCommand((byte)CommandEnum.CFG_ARC_PAIR_EN, assignAddressWithPairingRequest);
        }

        public static void SendWakeUpCommand()
        {
            // Builds cached tones only when they are missing, so a wake tone created earlier keeps
            // the pairing address it was built with.
            if (AcousticalCommands.UCT_SNIFF_SUSPEND == null)
            {
                AcousticalCommands.CreateSniffSuspendCommand();
            }
            if (AcousticalCommands.UCT_STBY_WAKE == null)
            {
                AcousticalCommands.CreateWakeUpCommand(ConfigurationManager.Instance.PairingAdress);
            }

            byte[] wakeUpCommand = AcousticTone.MergeTones(AcousticalCommands.UCT_SNIFF_SUSPEND, AcousticalCommands.UCT_STBY_WAKE, 200, ToneGenerationParameters.Instance);

            // Queued with type 0xFF, as raw commands are, since the data holds two merged tones.
            EnqueueCommand(0xFF, wakeUpCommand);
        }

        private static void EnqueueCommand(byte cmdType)
        {
            byte[] cmd = AcousticTone.GenerateControlTone(cmdType, ConfigurationManager.Instance.PairingAdress, ToneGenerationParameters.Instance);
            var command = CreateCommand(cmdType, cmd);

            CommandQueue.Instance.Enqueue(command);
        }

        private static void EnqueueCommand(byte cmdType, byte[] cmdData)
        {
            var command = CreateCommand(cmdType, cmdData);

            CommandQueue.Instance.Enqueue(command);
        }

        private static Command CreateCommand(byte cmdType, byte[] cmd)
        {
            return new Command
            {
                CommandType = cmdType,
                CommandData = cmd
            };
        }
    }
}
