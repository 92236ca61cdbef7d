/*
 * Switches the screen orientation to landscape, to portrait, or back to the default.
 */
namespace ARC.Mobile
{
    public interface IOrientation
    {
        void ToLandscape();
        void ToDefault();
        void ToPortrait();
    }
}
