/*
 * Static helpers that turn app and device state into display and reporting strings: time since
 * first launch, device model, OS and app versions, brand names and the ordered app info text. Most
 * read shared singletons (ConfigurationManager.Instance, ARCApp.AppInstance, ARCDatabase.Brand) at
 * call time and keep no state of their own. The exception is TempSetupType, which the QR and
 * welcome screens write to record whether setup runs with a scanned code or manually.
 */
using Android.Content;
using Android.OS;
using ARC.Core;
using System;
using System.Collections.Generic;
using System.Text;


namespace com.siemens.hearing.arc.androidapp
{
    public class ApplicationUtils
    {
        /// <summary>
        /// Shared across activities. It is set to Normal after a QR code parses and to Manual when
        /// the user skips scanning, and it keeps that value until it is overwritten.
        /// </summary>
        public static SetupType TempSetupType;

        /// <summary>
        /// Get the duration in correct display
        /// </summary>
        /// <returns>the duration to display</returns>
        public static string GetDuration(Context context)
        {
            //now in UTC
            var nowDate = DateTime.Now.ToUniversalTime();

            TimeSpan subDate;
            // If reading the first-launch timestamp throws, the span falls back to zero, so the
            // result becomes the 'new' text.
            try
            {
                subDate = nowDate.Subtract(ConfigurationManager.Instance.TimestampOfFirstLaunch);
            }
            catch (Exception)
            {
                subDate = new TimeSpan(0);
            }

            // Years are taken as 365 days and months as 30 days, counted from the fractional
            // total. Example: 400.7 days gives year 1, month Truncate(35.7/30) = 1 and day
            // Truncate(35.7 % 30) = 5, so the text is ' 1' + year + ' 1' + month + ' 5' + day,
            // with each part starting with a space.
            var allDays = subDate.TotalDays;
            var year = Math.Truncate(allDays / 365);
            var month = Math.Truncate((allDays % 365) / 30);
            var day = Math.Truncate((allDays % 365) % 30);

            var builder = new StringBuilder();

            // Zero parts are skipped, so exactly 365 days yields only the year part.
            if (year > 0)
            {
                builder.Append(" " + year + context.GetString(Resource.String.time_year));
            }
            if (month > 0)
            {
                builder.Append(" " + month + context.GetString(Resource.String.time_month));
            }
            if (day > 0)
            {
                builder.Append(" " + day + context.GetString(Resource.String.time_day));
            }
            else if (year <= 0 && month <= 0 && day <= 0)
            {
                // Reached only when all three parts are zero or negative, for example under one
                // day since first launch or a first-launch time later than now. At 365 days the
                // day part is 0 but the year part is 1, so that case does not get here.
                builder.Append(context.GetString(Resource.String.time_new));
            }
            return builder.ToString();
        }

        public static string GetDeviceType()
        {
            string manufacturer = Build.Manufacturer;
            string model = Build.Model;

            return manufacturer + " " + model;
        }

        public static string GetOsVersion()
        {
            // The release string gets a lowercase 'a' in front, so release '9' gives 'a9'.
            return "a" + Build.VERSION.Release;
        }

        public static string GetAppVersion()
        {

            var versionName = ARCApp.AppInstance.VersionName;
            string appVersion = versionName;
            // A null or empty name gives an empty string, and a name without any dot is returned
            // unchanged.
            if (versionName == null || string.Empty == versionName)
            {
                appVersion = string.Empty;
            }
            else if (versionName.Contains("."))
            {
                string[] versions = versionName.Split('.');

                string major = versions[0];
                string minor = versions[1];
                string build = versions[2];
                string revision = versions[3];

                appVersion = $"{major}.{minor}.{build}.{revision}";
            }
            return appVersion;
        }

        public static string GetAppVersionForVersionCheck()
        {
            var versionName = ARCApp.AppInstance.VersionName;
            string appVersion = versionName;
            if (versionName == null || string.Empty == versionName)
            {
                appVersion = string.Empty;
            }
            else if (versionName.Contains("."))
            {
                string[] versions = versionName.Split('.');

                string major = versions[0];
                string minor = versions[1];
                string build = versions[2];

                appVersion = $"{major}.{minor}.{build}";
            }
            return appVersion;
        }

        public static string GetAppType()
        {
            return "RCApps_ARC";
        }
        public static string GetAppLanguage()
        {
            return ConfigurationManager.Instance.Language;
        }
        public static string GetAppBrand()
        {
            // Maps the stored brand to a fixed name, and any other brand value reports 'Unknown'.
            var brand = ARCDatabase.Brand;
            switch (brand)
            {
                case EnumBrandCode.Siemens: return "Siemens";
                case EnumBrandCode.Evvidor: return "Evvidor";
                case EnumBrandCode.SyleVo: return "SyleVo";
                case EnumBrandCode.DRADEDOR: return "DRADEDOR";
                default: return "Unknown";
            }
        }

		public static string GetAppSubBrand()
		{
			// Same mapping as GetAppBrand, except that Evvidor appends the configured sub-brand
			// enum name after 'Connexx_'.
			var brand = ARCDatabase.Brand;
			switch (brand)
			{
                case EnumBrandCode.Siemens:
                    return "Siemens";
                case EnumBrandCode.Evvidor:
                    // Evvidor includes its sub-brand, for example "Connexx_Evvidor_CROS".
                    return "Connexx_" + ConfigurationManager.Instance.ConnexsubBrands.ToString();
                case EnumBrandCode.SyleVo: 
                    return "SyleVo";
                case EnumBrandCode.DRADEDOR:
                    return "DRADEDOR";
                default: 
                    return "Unknown";
			}
		}

        public static List<Tuple<int, EnumTextStyle>> GetAppInfoText()
        {
            // Builds a new list on every call: thirteen pairs of resource id and style, in display
            // order. Headings are the first, tenth and twelfth entries, bullet points are the
            // fifth to eighth, and the rest are normal.
            List<Tuple<int, EnumTextStyle>> appInfoText = new List<Tuple<int, EnumTextStyle>>();

            appInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.appInfoText1, EnumTextStyle.Heading));
            appInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.appInfoText2, EnumTextStyle.Normal));
            appInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.appInfoText3, EnumTextStyle.Normal));
            appInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.appInfoText4, EnumTextStyle.Normal));
            appInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.appInfoText5, EnumTextStyle.BulletPoint));
            appInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.appInfoText6, EnumTextStyle.BulletPoint));
            appInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.appInfoText7, EnumTextStyle.BulletPoint));
            appInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.appInfoText8, EnumTextStyle.BulletPoint));
            appInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.appInfoText9, EnumTextStyle.Normal));
            appInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.appInfoText10, EnumTextStyle.Heading));
            appInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.appInfoText11, EnumTextStyle.Normal));
            appInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.appInfoText12, EnumTextStyle.Heading));
            appInfoText.Add(new Tuple<int, EnumTextStyle>(Resource.String.appInfoText13, EnumTextStyle.Normal));

            return appInfoText;
        }

        /// <summary>
        /// An instance field, so GetAppCenterKey needs an ApplicationUtils instance even though the
        /// other helpers are static.
        /// </summary>
        private string AppCenterKey = "<app-center-app-secret>";

        public string GetAppCenterKey()
        {
            return AppCenterKey;
        }
    }
}
