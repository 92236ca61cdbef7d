/*
 * Holds two shared static limits, each set to 20.
 */
namespace ARC.Mobile
{
    class Constants
    {
		public static readonly double tempPickerBottomRange = 20;
		public static readonly double tempPickerTopRange = 20;
    }
}
