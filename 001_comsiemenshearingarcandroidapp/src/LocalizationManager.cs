using System;
using Android.Content;
using ARC.Core;
using Java.Util;

namespace com.siemens.hearing.arc.androidapp
{
    /// <summary>
    /// Applies the stored app language to the resources. On the first start the language is taken
    /// from the device locale when the app offers it, else the stored default stays.
    /// </summary>
    public static class LocalizationManager
    {
        /// <summary>
        /// Language codes in the order of the language_name array, as LanguageSelectList stores them.
        /// </summary>
        static readonly string[] LanguageCodes = { "en", "de", "zh", "zh_TW", "ja", "nl", "it", "es", "fr", "nb", "tr", "cs", "pl", "pt", "da", "sv", "ru", "ko", "hu", "th" };

        public static void InitLanguage(Context context)
        {
            var deviceLocale = Locale.Default;
            int index = Array.IndexOf(LanguageCodes, deviceLocale.Language + "_" + deviceLocale.Country);
            if (index < 0)
            {
                index = Array.IndexOf(LanguageCodes, deviceLocale.Language);
            }
            if (index >= 0)
            {
                ConfigurationManager.Instance.Language = LanguageCodes[index];
                ConfigurationManager.Instance.LanguageIndex = index;
            }
            UpdateLanguage(context);
        }

        public static void UpdateLanguage(Context context)
        {
            var language = ConfigurationManager.Instance.Language.Split('_');
            var locale = language.Length > 1 ? new Locale(language[0], language[1]) : new Locale(language[0]);
            var configuration = context.Resources.Configuration;
            configuration.Locale = locale;
            context.Resources.UpdateConfiguration(configuration, context.Resources.DisplayMetrics);
        }
    }
}
