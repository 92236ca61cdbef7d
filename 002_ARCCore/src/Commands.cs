namespace ARC.Core
{
    /// <summary>
    /// Spatial direction commands: the side-look directions of CommandSLNF and, for the front
    /// buttons, the zoom steps of CommandIZoom their buttons are named after (00, 02, 05, 07, 09).
    /// </summary>
    public static class Commands
    {
        public const byte AutoDirection = (byte)CommandSLNF.UCT_SLNF_OFF;
        public const byte Rear180 = (byte)CommandSLNF.UCT_SLNF_BACK;
        public const byte MaxPerfLeft = (byte)CommandSLNF.UCT_SLNF_LEFT;
        public const byte Left45 = (byte)CommandSLNF.UCT_SLNF_LEFT;
        public const byte MaxPerfRight = (byte)CommandSLNF.UCT_SLNF_RIGHT;
        public const byte Right45 = (byte)CommandSLNF.UCT_SLNF_RIGHT;
        public const byte Front00 = (byte)CommandIZoom.UCT_IZOOM_1D_ABS_00;
        public const byte Front60 = (byte)CommandIZoom.UCT_IZOOM_1D_ABS_02;
        public const byte Right330 = (byte)CommandIZoom.UCT_IZOOM_1D_ABS_05;
        public const byte Right30 = (byte)CommandIZoom.UCT_IZOOM_1D_ABS_07;
        public const byte Front120 = (byte)CommandIZoom.UCT_IZOOM_1D_ABS_09;
    }

    /// <summary>
    /// Battery commands: the instrument beeps its battery state.
    /// </summary>
    public static class CommandType
    {
        public const byte GetBatteryLevel = (byte)CommandEnum.PWM_BAT_STAT_BEEP_L;
        public const byte GetBatteryLevelRight = (byte)CommandEnum.PWM_BAT_STAT_BEEP_R;
    }
}
