/*
 * Steps the active program's volume and the active program number, saves the changes through
 * ProgramManager, and sends the matching command byte through CommandSender. The up and down
 * methods store the requested value as waiting, and each send stores its value as played.
 * HandleTonePlayed resends any waiting value that differs from its played value. Volume lives in
 * the active program's VCValue; the active program lives in ConfigurationManager.ActiveProgramNo
 * and each program's IsSelected.
 */
using ARC.Core;
using System.Collections.Generic;
using Common.Core;
using Common.Core.AppCenter;
using Autofac;

namespace com.siemens.hearing.arc.androidapp
{
    public class WidgetCommandSender
    {
        /// <summary>
        /// HandleTonePlayed compares each waiting value with its played value to decide whether to
        /// resend.
        /// </summary>
        static int waitingVolumeValue;
        static int playedVolumeValue;

        static int waitingProgramValue;
        static int playedProgramValue;
        private static IAppCenterTracker _appCenterTracker;
        public static void HandleTonePlayed()
        {
            using (var scope = IoC.IoCContainer.BeginLifetimeScope())
            {
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
            }
            // A resend updates the played value, so a second call with no new request sends
            // nothing.
            if (waitingVolumeValue != playedVolumeValue)
            {
                SendVolumeValue(waitingVolumeValue);
            }

            if (waitingProgramValue != playedProgramValue)
            {
                SendProgramValue(waitingProgramValue);
                _appCenterTracker.TrackEvents("Log : + " + waitingProgramValue + " - " + playedProgramValue);
            }
        }

        private static void SendVolumeValue(int value)
        {
            playedVolumeValue = value;
            // The volume level indexes the command table directly, so level 0 uses entry 0; the
            // entry is narrowed to a single byte.
            CommandSender.SendCommand((byte)CommandEnumList.GetVolumeLevelCommandEnumList()[value]);
        }

        public void SendVolumeUpCommand()
        {
            HIProgram activeProgram = GetActiveProgram();
            int currentVolumeLevel = activeProgram.VCValue;

            // The level is capped at Constants.MaxVolumeLevel; at the cap, the same level is saved
            // and sent again.
            if (currentVolumeLevel < Constants.MaxVolumeLevel)
            {
                currentVolumeLevel++;
            }

            waitingVolumeValue = currentVolumeLevel;
            activeProgram.VCValue = currentVolumeLevel;
            ProgramManager.SaveProgram(activeProgram);

            SendVolumeValue(currentVolumeLevel);

        }

        public void SendVolumeDownCommand()
        {
            HIProgram activeProgram = GetActiveProgram();
            int currentVolumeLevel = activeProgram.VCValue;

            // At 0 the level stays 0 and is still saved and sent.
            if (currentVolumeLevel > 0)
            {
                currentVolumeLevel--;
            }

            waitingVolumeValue = currentVolumeLevel;
            activeProgram.VCValue = currentVolumeLevel;
            ProgramManager.SaveProgram(activeProgram);
            SendVolumeValue(currentVolumeLevel);
        }

        private static void SendProgramValue(int value)
        {
            playedProgramValue = value;
            // Program numbers start at 1, so program 1 uses entry 0 of the program command table.
            CommandSender.SendCommand((byte)CommandEnumList.GetProgramCommandEnumList()[value -1]);
        }

        public void SendProgramUpCommand()
        {
            // The cast throws if GetPrograms does not return a List<HIProgram>. The list is
            // indexed with ActiveProgramNo - 1, so ActiveProgramNo must be between 1 and the
            // list's count.
            List<HIProgram> programs = (List<HIProgram>)ProgramManager.GetPrograms();
            int numberOfPrograms = ConfigurationManager.Instance.NumberOfPrograms;
            int programNumber = ConfigurationManager.Instance.ActiveProgramNo;

            // The old program is deselected and saved before the new one is selected and saved.
            programs[programNumber - 1].IsSelected = false;
            ProgramManager.SaveProgram(programs[programNumber - 1]);

            programNumber++;

            // The number wraps around: with 4 programs, going up from 4 gives 1.
            if (programNumber > numberOfPrograms)
            {
                programNumber = 1;
            }

            waitingProgramValue = programNumber;
            ConfigurationManager.Instance.ActiveProgramNo = programNumber;
            programs[programNumber - 1].IsSelected = true;
            ProgramManager.SaveProgram(programs[programNumber - 1]);
            SendProgramValue(programNumber);
        }

        public void SendProgramDownCommand()
        {
            List<HIProgram> programs = (List<HIProgram>)ProgramManager.GetPrograms();
            int numberOfPrograms = ConfigurationManager.Instance.NumberOfPrograms;
            int programNumber = ConfigurationManager.Instance.ActiveProgramNo;

            programs[programNumber - 1].IsSelected = false;
            ProgramManager.SaveProgram(programs[programNumber - 1]);

            programNumber--;

            // Going down from 1 wraps to numberOfPrograms, for example 4 when there are four
            // programs.
            if (programNumber < 1)
            {
                programNumber = numberOfPrograms;
            }

            waitingProgramValue = programNumber;
            ConfigurationManager.Instance.ActiveProgramNo = programNumber;
            programs[programNumber - 1].IsSelected = true;
            ProgramManager.SaveProgram(programs[programNumber - 1]);
            SendProgramValue(programNumber);
        }

        public HIProgram GetActiveProgram()
        {
            List<HIProgram> programs = (List<HIProgram>)ProgramManager.GetPrograms();
            int programNo = ConfigurationManager.Instance.ActiveProgramNo;
            // The 1-based active program number is turned into a 0-based list index.
            return programs[programNo - 1];
        }

        public int GetSoundLevel()
        {
            HIProgram activeProgram = GetActiveProgram();
            return (activeProgram.VCValue);
        }
    }
}
