/*
 * Lists the app's languages and applies the one the user taps. OnCreate builds one tuple per entry
 * of the language_name string array and hands the list to the adapter. Each tuple holds the name,
 * a tick drawable, and whether its index equals the stored LanguageIndex. Tapping an item marks it
 * in the adapter, maps its position to a language code, refreshes localization, stores the
 * position, updates the widget, logs the change and closes the screen. The switch on position must
 * follow the order of the string array, because rows and codes are matched by index alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ARC.Core;
using Autofac;
using Common.Core;
using Common.Core.AppCenter;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(
         Label = "LanguageSelectList",
         Theme = "@style/Theme.Default",
         ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
         ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation
     )]
    public class LanguageSelectList : AppBaseActivity
    {
        /// <summary>
        /// Each tuple is the display name, the tick icon resource, and whether this row is the
        /// saved language.
        /// </summary>
        List<Tuple<string, int,bool>> _items;
        View _toolbarMainView;
        string[] _languageNameList;

        int _numberOfLanguage;
        private ListView _listView;
        private IAppCenterTracker _appCenterTracker;
        private LanguageSelectListAdapter _languageSelectListAdapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.language_select_list);

            _toolbarMainView = FindViewById<View>(Resource.Id.toolbarMain);
            this.InitializeToolbar(_toolbarMainView, Resource.String.common_language, true);
            // Must run before the tracker is used a few lines below.
            ResolveContainerObjects();

            _listView = FindViewById<ListView>(Resource.Id.listview_language_select_list);
            _items = new List<Tuple<string, int, bool>>();
            _languageNameList = Resources.GetStringArray(Resource.Array.language_name);

            _numberOfLanguage = _languageNameList.Length;
            _appCenterTracker.TrackEvents(string.Format("Log : Number of Language : {0}", _numberOfLanguage));
            for (int i = 0; i < _numberOfLanguage; i++)
            {
                // Each row's index is compared with the saved index. For example, with
                // LanguageIndex 2 only the third row is flagged as selected.
                int selectedLanguageIndex =  ConfigurationManager.Instance.LanguageIndex;
                _items.Add(new Tuple<string, int,bool>(_languageNameList.ElementAt(i),Resource.Drawable.tick_grey,(selectedLanguageIndex == i)));
            }
            
            _languageSelectListAdapter = new LanguageSelectListAdapter(this, _items);

            _listView.Adapter = _languageSelectListAdapter;

           _listView.ItemClick += (sender, e) =>
           {
               // Marks the tapped row in the adapter before the activity closes.
               _languageSelectListAdapter.SelectedIndex(e.Position);
               // A position above 19 matches no case. The language code is then left unchanged,
               // while LanguageIndex below is still set to that position.
               switch (e.Position)
               {
                   case 0: // English
                       ConfigurationManager.Instance.Language = "en";
                       break;
                   case 1: // Deutsch
                       ConfigurationManager.Instance.Language = "de";
                       break;
                   case 2: // Chinese
                       ConfigurationManager.Instance.Language = "zh";
                       break;
                   case 3: // Traditional Chinese  
                       ConfigurationManager.Instance.Language = "zh_TW";
                       break;
                   case 4: // Japanese
                       ConfigurationManager.Instance.Language = "ja";
                       break;
                   case 5: // Nederlands
                       ConfigurationManager.Instance.Language = "nl";
                       break;
                   case 6: // Italiano
                       ConfigurationManager.Instance.Language = "it";
                       break;
                   case 7: // Spanish
                       ConfigurationManager.Instance.Language = "es";
                       break;
                   case 8: // French
                       ConfigurationManager.Instance.Language = "fr";
                       break;
                   case 9: // Norwegian
                       ConfigurationManager.Instance.Language = "nb";
                       break;
                   case 10: // Turkish
                       ConfigurationManager.Instance.Language = "tr";
                       break;
                   case 11: // Cechs
                       ConfigurationManager.Instance.Language = "cs";
                       break;
                   case 12: // Polish
                       ConfigurationManager.Instance.Language = "pl";
                       break;
                   case 13: // português
                       ConfigurationManager.Instance.Language = "pt";
                       break;
                   case 14: // Danish
                       ConfigurationManager.Instance.Language = "da";
                       break;
                   case 15: // Swedish
                       ConfigurationManager.Instance.Language = "sv";
                       break;
                   case 16: // Russian
                       ConfigurationManager.Instance.Language = "ru";
                       break;
                   case 17: // Korian
                       ConfigurationManager.Instance.Language = "ko";
                       break;
                   case 18: // Hungarian
                       ConfigurationManager.Instance.Language = "hu";
                       break;
                   case 19: // Thai
                       ConfigurationManager.Instance.Language = "th";
                       break;
               }
             
               // Runs after the code is set, so localization uses the new language. The position
               // is saved next, so the tick is on the right row when the list is reopened.
               LocalizationManager.UpdateLanguage(this);
               ConfigurationManager.Instance.LanguageIndex = e.Position;
               // Broadcasts so the home screen widget refreshes after the change.
               ARCWidgetProvider.SendUpdateWidgetBroadcast(this);
               OmnitureTracking.TrackLanguageChange(ConfigurationManager.Instance.Language);
                       
                       this.Finish();
           };
        }

        private void ResolveContainerObjects()
        {
            using (var scope = IoC.IoCContainer.BeginLifetimeScope())
            {
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            _appCenterTracker.TrackEvents("Log : languageSelectList : OnResume");
            OmnitureTracking.TrackPage("Language");
        }

        public override bool OnSupportNavigateUp()
        {
            this.Finish();
            return true;
        }

        /// <summary>
        /// Back reports Ok to the caller before closing, while up navigation closes without setting
        /// a result.
        /// </summary>
        public override void OnBackPressed()
        {
            SetResult(Result.Ok);
            this.Finish();
        }

        

    }

   
}
