/*
 * Reports the device's current Android locale to shared code as a .NET CultureInfo, converting the
 * separator so the name matches .NET culture naming.
 */
using ARC.Mobile.GlobalResources;
using System.Globalization;
using Java.Util;

[assembly: Xamarin.Forms.Dependency(typeof(ARC.Mobile.Droid.Localize))]
namespace ARC.Mobile.Droid
{
    public class Localize : ILocalize
    {
        public CultureInfo GetCurrentCultureInfo()
        {
            Locale androidLocale = Locale.Default;
            var netLanguage = androidLocale.ToString().Replace("_", "-"); // turns pt_BR into pt-BR
            return new CultureInfo(netLanguage);
        }
    }
}
