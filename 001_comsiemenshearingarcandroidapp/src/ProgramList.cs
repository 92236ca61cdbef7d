/*
 * Numbered programs start at one; the tinnitus program is seven.
 */
namespace com.siemens.hearing.arc.androidapp
{
    public enum ProgramList {
        PROGRAM_1 = 1, PROGRAM_2 = 2, PROGRAM_3 = 3,
        PROGRAM_4 = 4, PROGRAM_5 = 5,PROGRAM_6 = 6, PROGRAM_TINNITUS = 7,
    }
}
