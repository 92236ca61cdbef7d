/*
 * Returns a CultureInfo that the app uses for localization.
 */
using System.Globalization;

namespace ARC.Mobile.GlobalResources
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();
    }
}
