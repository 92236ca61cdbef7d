namespace ARC.Core
{
    /// <summary>
    /// Values are the raw command bytes sent to the device, so members must keep their explicit
    /// numbers. The trailing hex comments show the same byte; 0x5C to 0x5F and 0x65 to 0x7F are
    /// left out here.
    /// </summary>
    public enum CommandEnum
    {
        UCT_STBY_GOTO = 80,//0x50,
        UCT_STBY_WAKE = 81,//0x51,
        UCT_VOL_INC = 82,//0x52,
        UCT_VOL_DEC = 83,//0x53,
        UCT_SB_INC = 84,//0x54,
        UCT_SB_DEC = 85,//0x55,
        UCT_HP_INC = 86,//0x56,
        UCT_HP_DEC = 87,//0x57,
        UCT_TIN_VOL_INC = 88,//0x58,
        UCT_TIN_VOL_DEC = 89,//0x59,
        UCT_REC_MUTE = 90,//0x5A,
        UCT_REC_UNMUTE = 91,//0x5B,
        UCT_IZOOM_1D_INC = 96,//0x60,
        UCT_IZOOM_1D_DEC = 97,//0x61,
        CFG_ARC_PAIR_EN = 98,//0x62,
        WNC_ON = 99,//0x63
        WNC_OFF = 100,//0x64
        PWM_BAT_STAT_BEEP_L = 128,//0x80
        PWM_BAT_STAT_BEEP_R = 129,//0x81
        /// <summary>
        /// 255 is outside every command range in this file, so it can mark a missing command
        /// without colliding with a real byte.
        /// </summary>
        UNDEFINED = 255,//0xFF
    }

    /// <summary>
    /// Zoom steps occupy 0x70 to 0x7F: step n is 112 + n, so step 5 is 117 (0x75). This sits
    /// between UCT_IZOOM_1D_DEC and PWM_BAT_STAT_BEEP_L in CommandEnum.
    /// </summary>
    public enum CommandIZoom
    {
        UCT_IZOOM_1D_ABS_00 = 112,//0x70,
        UCT_IZOOM_1D_ABS_01 = 113,//0x71,
        UCT_IZOOM_1D_ABS_02 = 114,//0x72,
        UCT_IZOOM_1D_ABS_03 = 115,//0x73,
        UCT_IZOOM_1D_ABS_04 = 116,//0x74,
        UCT_IZOOM_1D_ABS_05 = 117,//0x75,
        UCT_IZOOM_1D_ABS_06 = 118,//0x76,
        UCT_IZOOM_1D_ABS_07 = 119,//0x77,
        UCT_IZOOM_1D_ABS_08 = 120,//0x78,
        UCT_IZOOM_1D_ABS_09 = 121,//0x79,
        UCT_IZOOM_1D_ABS_10 = 122,//0x7A,
        UCT_IZOOM_1D_ABS_11 = 123,//0x7B,
        UCT_IZOOM_1D_ABS_12 = 124,//0x7C,
        UCT_IZOOM_1D_ABS_13 = 125,//0x7D,
        UCT_IZOOM_1D_ABS_14 = 126,//0x7E,
        UCT_IZOOM_1D_ABS_15 = 127//0x7F,
    }

    public enum CommandPairing
    {
        /// <summary>
        /// Channels run 0 to 15 with implicit numbering; the early names use the letter O in place
        /// of zero, so look them up by name exactly as written.
        /// </summary>
        CFG_ARC_PAIR_OO = 0,
        CFG_ARC_PAIR_O1,
        CFG_ARC_PAIR_O2,
        CFG_ARC_PAIR_O3,
        CFG_ARC_PAIR_O4,
        CFG_ARC_PAIR_O5,
        CFG_ARC_PAIR_O6,
        CFG_ARC_PAIR_O7,
        CFG_ARC_PAIR_O8,
        CFG_ARC_PAIR_O9,
        CFG_ARC_PAIR_10,
        CFG_ARC_PAIR_11,
        CFG_ARC_PAIR_12,
        CFG_ARC_PAIR_13,
        CFG_ARC_PAIR_14,
        CFG_ARC_PAIR_15
    }

    /// <summary>
    /// Program n maps to 63 + n, so program 1 is 64 and program 6 is 69; 70 to 79 belong to
    /// CommandSLNF.
    /// </summary>
    public enum CommandProgram
    {
        UCT_HP_ABS_01 = 64,
        UCT_HP_ABS_02 = 65,
        UCT_HP_ABS_03 = 66,
        UCT_HP_ABS_04 = 67,
        UCT_HP_ABS_05 = 68,
        UCT_HP_ABS_06 = 69,
    }

    /// <summary>
    /// The values are not contiguous: 72 and 73 are skipped between OFF and FRONT.
    /// </summary>
    public enum CommandSLNF
    {
        UCT_SLNF_OFF = 71,//0x47,
        UCT_SLNF_FRONT = 74,//0x4A,
        UCT_SLNF_BACK = 75,//0x4B,
        UCT_SLNF_LEFT = 76,//0x4C,
        UCT_SLNF_RIGHT = 77,//0x4D
    }

    /// <summary>
    /// Absolute levels 0 to 15 map to 32 + level, so level 10 is 42 (0x2A).
    /// </summary>
    public enum CommandSoundBalance
    {
        UCT_SB_ABS_00 = 32,//0x20,
        UCT_SB_ABS_01 = 33,//0x21,
        UCT_SB_ABS_02 = 34,//0x22,
        UCT_SB_ABS_03 = 35,//0x23,
        UCT_SB_ABS_04 = 36,//0x24,
        UCT_SB_ABS_05 = 37,//0x25,
        UCT_SB_ABS_06 = 38,//0x26,
        UCT_SB_ABS_07 = 39,//0x27,
        UCT_SB_ABS_08 = 40,//0x28,
        UCT_SB_ABS_09 = 41,//0x29,
        UCT_SB_ABS_10 = 42,//0x2A,
        UCT_SB_ABS_11 = 43,//0x2B,
        UCT_SB_ABS_12 = 44,//0x2C,
        UCT_SB_ABS_13 = 45,//0x2D,
        UCT_SB_ABS_14 = 46,//0x2E,
        UCT_SB_ABS_15 = 47,//0x2F
    }

    /// <summary>
    /// Absolute levels 0 to 15 map to 48 + level, so level 15 is 63 (0x3F).
    /// </summary>
    public enum CommandTinnitus
    {
        UCT_TIN_VOL_ABS_00 = 48,//0x30,
        UCT_TIN_VOL_ABS_01 = 49,//0x31,
        UCT_TIN_VOL_ABS_02 = 50,//0x32,
        UCT_TIN_VOL_ABS_03 = 51,//0x33,
        UCT_TIN_VOL_ABS_04 = 52,//0x34,
        UCT_TIN_VOL_ABS_05 = 53,//0x35,
        UCT_TIN_VOL_ABS_06 = 54,//0x36,
        UCT_TIN_VOL_ABS_07 = 55,//0x37,
        UCT_TIN_VOL_ABS_08 = 56,//0x38,
        UCT_TIN_VOL_ABS_09 = 57,//0x39,
        UCT_TIN_VOL_ABS_10 = 58,//0x3A,
        UCT_TIN_VOL_ABS_11 = 59,//0x3B,
        UCT_TIN_VOL_ABS_12 = 60,//0x3C,
        UCT_TIN_VOL_ABS_13 = 61,//0x3D,
        UCT_TIN_VOL_ABS_14 = 62,//0x3E,
        UCT_TIN_VOL_ABS_15 = 63//0x3F,
    }

    /// <summary>
    /// Absolute levels 0 to 15 map to 16 + level, so level 3 is 19 (0x13). The volume, sound
    /// balance, tinnitus and program ranges are adjacent and must not overlap.
    /// </summary>
    public enum CommandVolume
    {
        UCT_VOL_ABS_00 = 16,//0x10,
        UCT_VOL_ABS_01 = 17,//0x11,
        UCT_VOL_ABS_02 = 18,//0x12,
        UCT_VOL_ABS_03 = 19,//0x13,
        UCT_VOL_ABS_04 = 20,//0x14,
        UCT_VOL_ABS_05 = 21,//0x15,
        UCT_VOL_ABS_06 = 22,//0x16,
        UCT_VOL_ABS_07 = 23,//0x17,
        UCT_VOL_ABS_08 = 24,//0x18,
        UCT_VOL_ABS_09 = 25,//0x19,
        UCT_VOL_ABS_10 = 26,//0x1A,
        UCT_VOL_ABS_11 = 27,//0x1B,
        UCT_VOL_ABS_12 = 28,//0x1C,
        UCT_VOL_ABS_13 = 29,//0x1D,
        UCT_VOL_ABS_14 = 30,//0x1E,
        UCT_VOL_ABS_15 = 31,//0x1F
    }


    public enum EnumBrandCode
    {
        Siemens,
        Evvidor,
        Hansaton,
        AudioService,
        Lavis,
        AMHearingLimited,
        Electone,
        MedEl,
        MiracleEar,
        Rion,
        Costco,
        Nikon,
        Hulc,
        Audionova,
        Test,
        Amore,
        Evvidor_Tek,
        Midanex,
        Evvidor_CROS,
        Evvidor_BICROS,
        SyleVo,
        DRADEDOR,
        DorveniaBrand,
        /// <summary>
        /// Count equals the number of brands listed above it (23), so new brands go before Count.
        /// Neutral is fixed at 32 and stays apart from the sequential values.
        /// </summary>
        Count,
        Invalid,
        Unknown,
        Neutral = 32,
        /// <summary>
        /// Other spellings of the brands above. The three sub-brands of the setup screen are
        /// Evvidor, Evvidor_CROS and Evvidor_BICROS, named in screen order by each group.
        /// </summary>
        SIEMENS = Siemens,
        TALTALIN = Siemens,
        Signia = Siemens,
        QUADEDOR = Evvidor,
        narda = Evvidor,
        Brivivia = Evvidor,
        SIE = Evvidor,
        nucleus = Evvidor_CROS,
        Telriria = Evvidor_CROS,
        WSA = Evvidor_CROS,
        PILOT = Evvidor_CROS,
        FutureSoundLT = Evvidor_BICROS,
        HearingRehab = Evvidor_BICROS,
        UNI = Evvidor_BICROS,
        BE21 = Evvidor_BICROS,
        IXLEVIK = MiracleEar,
        Medel = MedEl,
        MIDANEX = Midanex,
        Privilege = Midanex,
        Dradedor = DRADEDOR,
        ManuallyEntered = Unknown,
    }

    /// <summary>
    /// These numbers are independent of EnumBrandCode; MiracleEar is 11 here but 8 there, so do not
    /// cast between the two enums.
    /// </summary>
    public enum EnumBrandCodeMF
    {
        Siemens = 4,
        Connexx = 6,
        MiracleEar = 11,
    }

    public enum EnumPlatform
    {
        Android,
        iOS
    }

    /// <summary>
    /// InductionLoop ends at 11 and AudioInput restarts at 15, so 12 to 14 are unused. Members
    /// after AudioInput count up from 15, ending with MusicPlusHD at 27.
    /// </summary>
    public enum EnumProgramNameLabelMiracle
    {
        Universal = 1,
        NoisyEnvironment,
        PhoneAcoustically,
        Telecoil,
        BluetoothPhone,
        Music,
        TV,
        OutdoorSport,
        Privacy,
        Tinnitus,
        InductionLoop,
        AudioInput = 15,
        AfternoonStroll,
        StreamingAudio,
        EasyTekFM,
        PhoneMT,
        PhoneT,
        InductionLoopT,
        Dereverberation,
        CrossPhone,
        HomeListening,
        LiveListening,
        MakingMusic,
        MusicPlusHD,
    }

    /// <summary>
    /// Unlike the Siemens and Miracle labels, values here are assigned out of order and differ for
    /// the same name, for example Telecoil is 23 here but 4 for Siemens. Reordering members changes
    /// the implicit values that follow each explicit one.
    /// </summary>
    public enum EnumProgramNameLabelEvvidor
    {
        Universal = 1,                 // FIT 5 Program: Universal Program
        NoisyEnvironment,              // FIT 5 Program: Noisy Environment
        PhoneAcoustically,             // FIT 5 Program: Phone Acoustically
        Telecoil = 23,                 // FIT 5 Linear Program - Telecoil 
        BluetoothPhone = 5,            // FIT 5 Program: Handsfree Phone(Audio Streaming)
        Music,                         // FIT 5 Program: Music
        TV,                            // FIT 5 Program: TV
        OutdoorSport,                  // FIT 5 Program: Outdoor/Sport
        Tinnitus = 10,                 // FIT 5 Program: Tinnitus Masker
        AudioInput = 15,               // FIT 5 Program: Audio Input
        AfternoonStroll,               // FIT 5 Program: Afternoon Stroll 
        StreamingAudio,                // FIT 5 Program: Audio Streaming
        EasyTekFM,                     // FIT 5 Program: EasyTek FM
        PhoneMT,                       // FIT 5 Program: Phone Telecoil/Microphone
        PhoneT = 4,                    // FIT 5 Program: Phone Telecoil
        Dereverberation = 30,          // Dynamic Clarity
        CrossPhone = 29,               // Cross Phone
        HomeListening = 28,            // Home Listening
        LiveListening = 25,            // Live Listening
        /// <summary>
        /// MakingMusic and MusicPlusHD follow LiveListening, so they are 26 and 27.
        /// </summary>
        MakingMusic,                   // Making Music
        MusicPlusHD,                   // Music Plus HD
        EarProtection = 9,             // FIT 5 Ear Protection Program
        /// <summary>
        /// Scene names of the program labels; the Evvidor labels have no InductionLoop, so
        /// PHONE_MODE and WALKING_IN_CITY are missing here.
        /// </summary>
        BASIC = Universal,
        COCKTAIL_PARTY = NoisyEnvironment,
        CROWD_NOISE = PhoneAcoustically,
        DINING = Telecoil,
        DRIVING_CAR = BluetoothPhone,
        FLYING_AIRPLANE = Music,
        HEARING_IN_WATER = TV,
        LISTENING_TO_MUSIC = OutdoorSport,
        LISTENING_TO_TV = EarProtection,
        OUTDOOR = Tinnitus,
        THEATRE = AudioInput,
        REMOTE_MIC = AfternoonStroll,
        SPEAKER_IN_THE_LOOP = StreamingAudio,
        STREAMING_MUSIC = EasyTekFM,
        TINNITUS = PhoneMT,
        TV_STREAM_MODE = PhoneT,
        WALKING_IN_TRAFFIC = Dereverberation,
        WASHING_CLEANING = CrossPhone,
        WIND_NOISE = HomeListening,
        WORKING = LiveListening,
        ZOOMING = MakingMusic,
        CUSTOM = MusicPlusHD,
    }

    public enum EnumProgramNameLabelSiemens
    {
        Universal = 1,
        NoisyEnvironment,
        PhoneAcoustically,
        Telecoil,
        BluetoothPhone,
        Music,
        TV,
        OutdoorSport,
        Privacy,
        Tinnitus,
        InductionLoop,
        AudioInput = 15,
        AfternoonStroll,
        StreamingAudio,
        EasyTekFM,
        PhoneMT,
        PhoneT,
        InductionLoopT,
        Dereverberation,
        CrossPhone,
        HomeListening,
        LiveListening,
        MakingMusic,
        MusicPlusHD,
        /// <summary>
        /// Scene names of the program labels, one per label value above.
        /// </summary>
        BASIC = Universal,
        COCKTAIL_PARTY = NoisyEnvironment,
        CROWD_NOISE = PhoneAcoustically,
        DINING = Telecoil,
        DRIVING_CAR = BluetoothPhone,
        FLYING_AIRPLANE = Music,
        HEARING_IN_WATER = TV,
        LISTENING_TO_MUSIC = OutdoorSport,
        LISTENING_TO_TV = Privacy,
        OUTDOOR = Tinnitus,
        PHONE_MODE = InductionLoop,
        THEATRE = AudioInput,
        REMOTE_MIC = AfternoonStroll,
        SPEAKER_IN_THE_LOOP = StreamingAudio,
        STREAMING_MUSIC = EasyTekFM,
        TINNITUS = PhoneMT,
        TV_STREAM_MODE = PhoneT,
        WALKING_IN_CITY = InductionLoopT,
        WALKING_IN_TRAFFIC = Dereverberation,
        WASHING_CLEANING = CrossPhone,
        WIND_NOISE = HomeListening,
        WORKING = LiveListening,
        ZOOMING = MakingMusic,
        CUSTOM = MusicPlusHD,
    }

    public enum PerformanceLevelType
    {
        PerformanceLevel700 = 1,
        PerformanceLevel500,
        PLXP,
        PLPSL3,
        /// <summary>
        /// Zero is the default value, so an unset level reads as PerformanceLevelOthers.
        /// </summary>
        PerformanceLevelOthers = 0, //for rest of them like HP,EP all
        /// <summary>
        /// Other names of the levels: price point 700 and 500, and the rest.
        /// </summary>
        Level7 = PerformanceLevel700,
        Level2 = PerformanceLevel700,
        HighPerformance = PerformanceLevel700,
        Confort = PerformanceLevel700,
        Level5 = PerformanceLevel500,
        Level1 = PerformanceLevel500,
        LowPerformance = PerformanceLevel500,
        Basic = PerformanceLevel500,
        Other = PerformanceLevelOthers,
        Level3 = PerformanceLevelOthers
    }

    /// <summary>
    /// Two kinds of setup: programs chosen by hand (NO_QR) or read from a QR code (ADVANCE_QR);
    /// the other names are aliases of the two.
    /// </summary>
    public enum SetupType
    {
        NO_QR,
        ADVANCE_QR,
        Manual = NO_QR,
        Guided = NO_QR,
        Pairing = NO_QR,
        Advanced = NO_QR,
        NoSetup = NO_QR,
        WithManualSelection = NO_QR,
        My_Setup = NO_QR,
        Normal = ADVANCE_QR,
        SmartRelay = ADVANCE_QR,
        SetupMF = ADVANCE_QR,
        Assisted = ADVANCE_QR,
        WithoutManualSelection = ADVANCE_QR,
        RecommendedSetup = ADVANCE_QR,
        RetailType = ADVANCE_QR
    }

    public interface IPlayer
    {
        void PlayTone(byte[] tone);
    }

    public interface ISharedPairingChannel
    {
        bool IsPairingChannelExists();
        bool IsPairingChannelChanged();
        byte GetPairingChannelID();
        void SavePairingChannelID(int pairingNumber);
    }

    public interface IVersionDataFetcher
    {
        string Retrieve(System.Uri uri);
    }

    public enum RateTheAppState
    {
        NotRated,
        Rated,
        NeverRate,
        NoActionTaken = NotRated,
        NotNow = NotRated,
        RateTheApp = Rated,
        NoThanks = NeverRate
    }
}
