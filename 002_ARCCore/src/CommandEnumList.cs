/*
 * Supplies fixed, ordered lists of command enum values for volume, sound balance, tinnitus volume,
 * hearing program and iZoom steps, so a caller can turn a list position into the absolute command
 * for that step. Each method builds a fresh list on every call, so changing a returned list
 * affects no other caller. The order of each list, not the enums' numeric values, decides which
 * command a position selects.
 */
using System.Collections.Generic;

namespace ARC.Core
{
    public static class CommandEnumList
    {
        /// <summary>
        /// Returns 16 volume commands from ABS_15 down to ABS_00, so position i selects ABS_(15 -
        /// i). For example, position 0 gives UCT_VOL_ABS_15 and position 15 gives UCT_VOL_ABS_00. A
        /// position outside 0 to 15 makes List indexing throw ArgumentOutOfRangeException.
        /// </summary>
        public static List<CommandVolume> GetVolumeLevelCommandEnumList()
        {
            var commandVolumelist = new List<CommandVolume>();
            commandVolumelist.Add(CommandVolume.UCT_VOL_ABS_15);
            commandVolumelist.Add(CommandVolume.UCT_VOL_ABS_14);
            commandVolumelist.Add(CommandVolume.UCT_VOL_ABS_13);
            commandVolumelist.Add(CommandVolume.UCT_VOL_ABS_12);
            commandVolumelist.Add(CommandVolume.UCT_VOL_ABS_11);
            commandVolumelist.Add(CommandVolume.UCT_VOL_ABS_10);
            commandVolumelist.Add(CommandVolume.UCT_VOL_ABS_09);
            commandVolumelist.Add(CommandVolume.UCT_VOL_ABS_08);
            commandVolumelist.Add(CommandVolume.UCT_VOL_ABS_07);
            commandVolumelist.Add(CommandVolume.UCT_VOL_ABS_06);
            commandVolumelist.Add(CommandVolume.UCT_VOL_ABS_05);
            commandVolumelist.Add(CommandVolume.UCT_VOL_ABS_04);
            commandVolumelist.Add(CommandVolume.UCT_VOL_ABS_03);
            commandVolumelist.Add(CommandVolume.UCT_VOL_ABS_02);
            commandVolumelist.Add(CommandVolume.UCT_VOL_ABS_01);
            commandVolumelist.Add(CommandVolume.UCT_VOL_ABS_00);
            return commandVolumelist;
        }

        /// <summary>
        /// Returns 16 sound balance commands starting at ABS_08, wrapping after ABS_15 to ABS_00
        /// and ending at ABS_07, so position i selects ABS_((i + 8) mod 16). Traced through:
        /// position 0 gives ABS_08, position 7 gives ABS_15, position 8 gives ABS_00 and position
        /// 15 gives ABS_07.
        /// </summary>
        public static List<CommandSoundBalance> GetSoundBalanceVolumeLevelCommandEnumList()
        {
            var commandSoundBalancelist = new List<CommandSoundBalance>();
            commandSoundBalancelist.Add(CommandSoundBalance.UCT_SB_ABS_08);
            commandSoundBalancelist.Add(CommandSoundBalance.UCT_SB_ABS_09);
            commandSoundBalancelist.Add(CommandSoundBalance.UCT_SB_ABS_10);
            commandSoundBalancelist.Add(CommandSoundBalance.UCT_SB_ABS_11);
            commandSoundBalancelist.Add(CommandSoundBalance.UCT_SB_ABS_12);
            commandSoundBalancelist.Add(CommandSoundBalance.UCT_SB_ABS_13);
            commandSoundBalancelist.Add(CommandSoundBalance.UCT_SB_ABS_14);
            commandSoundBalancelist.Add(CommandSoundBalance.UCT_SB_ABS_15);
            // The wrap back to ABS_00 happens here, at position 8.
            commandSoundBalancelist.Add(CommandSoundBalance.UCT_SB_ABS_00);
            commandSoundBalancelist.Add(CommandSoundBalance.UCT_SB_ABS_01);
            commandSoundBalancelist.Add(CommandSoundBalance.UCT_SB_ABS_02);
            commandSoundBalancelist.Add(CommandSoundBalance.UCT_SB_ABS_03);
            commandSoundBalancelist.Add(CommandSoundBalance.UCT_SB_ABS_04);
            commandSoundBalancelist.Add(CommandSoundBalance.UCT_SB_ABS_05);
            commandSoundBalancelist.Add(CommandSoundBalance.UCT_SB_ABS_06);
            commandSoundBalancelist.Add(CommandSoundBalance.UCT_SB_ABS_07);
            return commandSoundBalancelist;
        }

        /// <summary>
        /// Uses the same descending 15-to-0 order as the volume list, so position i selects
        /// UCT_TIN_VOL_ABS_(15 - i) and both lists can be indexed the same way.
        /// </summary>
        public static List<CommandTinnitus> GetTinnitusVolumeLevelCommandEnumList()
        {
            var commandTinnituslist = new List<CommandTinnitus>();
            commandTinnituslist.Add(CommandTinnitus.UCT_TIN_VOL_ABS_15);
            commandTinnituslist.Add(CommandTinnitus.UCT_TIN_VOL_ABS_14);
            commandTinnituslist.Add(CommandTinnitus.UCT_TIN_VOL_ABS_13);
            commandTinnituslist.Add(CommandTinnitus.UCT_TIN_VOL_ABS_12);
            commandTinnituslist.Add(CommandTinnitus.UCT_TIN_VOL_ABS_11);
            commandTinnituslist.Add(CommandTinnitus.UCT_TIN_VOL_ABS_10);
            commandTinnituslist.Add(CommandTinnitus.UCT_TIN_VOL_ABS_09);
            commandTinnituslist.Add(CommandTinnitus.UCT_TIN_VOL_ABS_08);
            commandTinnituslist.Add(CommandTinnitus.UCT_TIN_VOL_ABS_07);
            commandTinnituslist.Add(CommandTinnitus.UCT_TIN_VOL_ABS_06);
            commandTinnituslist.Add(CommandTinnitus.UCT_TIN_VOL_ABS_05);
            commandTinnituslist.Add(CommandTinnitus.UCT_TIN_VOL_ABS_04);
            commandTinnituslist.Add(CommandTinnitus.UCT_TIN_VOL_ABS_03);
            commandTinnituslist.Add(CommandTinnitus.UCT_TIN_VOL_ABS_02);
            commandTinnituslist.Add(CommandTinnitus.UCT_TIN_VOL_ABS_01);
            commandTinnituslist.Add(CommandTinnitus.UCT_TIN_VOL_ABS_00);
            return commandTinnituslist;
        }

        /// <summary>
        /// Returns six program commands in ascending order, so position i selects program i + 1.
        /// Position 0 gives UCT_HP_ABS_01 and position 5 gives UCT_HP_ABS_06, and there is no entry
        /// for a program 0.
        /// </summary>
        public static List<CommandProgram> GetProgramCommandEnumList()
        {
            var commandProgramList = new List<CommandProgram>();
            commandProgramList.Add(CommandProgram.UCT_HP_ABS_01);
            commandProgramList.Add(CommandProgram.UCT_HP_ABS_02);
            commandProgramList.Add(CommandProgram.UCT_HP_ABS_03);
            commandProgramList.Add(CommandProgram.UCT_HP_ABS_04);
            commandProgramList.Add(CommandProgram.UCT_HP_ABS_05);
            commandProgramList.Add(CommandProgram.UCT_HP_ABS_06);
            return commandProgramList;
        }

        /// <summary>
        /// Returns eleven iZoom commands from ABS_00 to ABS_10 in ascending order, so the position
        /// equals the step number and 10 is the last valid index.
        /// </summary>
        public static List<CommandIZoom> GetIZoomCommandEnumList()
        {
            var commandIZoomCmdList = new List<CommandIZoom>();
            commandIZoomCmdList.Add(CommandIZoom.UCT_IZOOM_1D_ABS_00);
            commandIZoomCmdList.Add(CommandIZoom.UCT_IZOOM_1D_ABS_01);
            commandIZoomCmdList.Add(CommandIZoom.UCT_IZOOM_1D_ABS_02);
            commandIZoomCmdList.Add(CommandIZoom.UCT_IZOOM_1D_ABS_03);
            commandIZoomCmdList.Add(CommandIZoom.UCT_IZOOM_1D_ABS_04);
            commandIZoomCmdList.Add(CommandIZoom.UCT_IZOOM_1D_ABS_05);
            commandIZoomCmdList.Add(CommandIZoom.UCT_IZOOM_1D_ABS_06);
            commandIZoomCmdList.Add(CommandIZoom.UCT_IZOOM_1D_ABS_07);
            commandIZoomCmdList.Add(CommandIZoom.UCT_IZOOM_1D_ABS_08);
            commandIZoomCmdList.Add(CommandIZoom.UCT_IZOOM_1D_ABS_09);
            commandIZoomCmdList.Add(CommandIZoom.UCT_IZOOM_1D_ABS_10);
            return commandIZoomCmdList;
        }
    }
}
