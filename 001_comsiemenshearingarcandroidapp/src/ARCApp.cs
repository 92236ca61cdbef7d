using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using ARC.Core.BusinessLayer.EndOfLife;
using ARC.Core.BusinessLayer.EndOfLife.Model;
using ARC.Core.BusinessLayer.Managers.HttpManager;
using Autofac;
using Common.Core;
using Common.Core.AppCenter;
using com.siemens.hearing.arc.androidapp;
using com.siemens.hearing.arc.androidapp.EndOfLife;

namespace ARC.Core
{
    /// <summary>
    /// The application: builds the service container, opens the settings database of the brand
    /// and holds the state the screens share while the process lives.
    /// </summary>
    [Application]
    public class ARCApp : Application, Application.IActivityLifecycleCallbacks
    {
        /// <summary>
        /// Activities between resume and pause; none left when a screen stops means the app went
        /// to the background rather than to another of its screens.
        /// </summary>
        int _resumedActivities;

        public static ARCApp AppInstance { get; private set; }

        /// <summary>
        /// The screen in front, set by the screens themselves.
        /// </summary>
        public static Context ActivityContext { get; set; }

        public string ReceivedUrl { get; set; }
        public bool IsMigrationInProgress { get; set; }
        public bool StartNewPairing { get; set; }
        public bool IsSetupRunning { get; set; }
        public int SetupProgramNumber { get; set; }
        public List<object> SetupTinitusNumber { get; } = new List<object>();
        public bool IsProgramNameEditting { get; set; }
        public bool NotNowRatingSelected { get; set; }
        public bool _isScanningStarted;
        public string countryName;
        public string countryLocale;
        public WidgetCommandSender AppWidgetCommandSender { get; private set; }

        public string VersionName
        {
            get { return PackageManager.GetPackageInfo(PackageName, 0).VersionName; }
        }

        public ARCApp(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            AppInstance = this;
            RegisterActivityLifecycleCallbacks(this);

            var builder = new ContainerBuilder();
            builder.RegisterType<AppCenterTracker>().As<IAppCenterTracker>();
            builder.RegisterType<CustomDialog>().SingleInstance();
            builder.RegisterType<SharedPairingChannel>().As<ISharedPairingChannel>();
            builder.RegisterType<AppMigrationHandler>().As<IAppMigrationHandler>();
            builder.RegisterType<AppMigrationService>().As<IAppMigrationService>();
            builder.RegisterType<AppHandler>().As<IAppHandler>();
            builder.RegisterType<AppMigrator>().As<IAppMigrator>();
            builder.RegisterType<EndOfLifeFileService>().As<IEndOfLifeFileService>();
            builder.RegisterType<SerializationService>().As<ISerializationService>();
            builder.RegisterType<Player>().As<IPlayer>();
            builder.RegisterType<VersionDataFetcher>().As<IVersionDataFetcher>();
            IoC.IoCContainer = builder.Build();

            ARCDatabase.DbPath = System.IO.Path.Combine(FilesDir.AbsolutePath, "ARC.db3");
            ARCDatabase.Brand = EnumBrandCode.Evvidor;
            // Crash reports need no start-up call, so the tracer gets an empty one.
            ArcTracer.GetInstance(() => { }, ApplicationUtils.GetAppBrand());

            countryName = Java.Util.Locale.Default.DisplayCountry;
            countryLocale = Java.Util.Locale.Default.ToString();

            AppWidgetCommandSender = new WidgetCommandSender();
            Player.WidgetTonePlayed += WidgetCommandSender.HandleTonePlayed;

            if (ConfigurationManager.Instance.IsFirstInstallationFinished)
            {
                ConfigurationManager.Instance.NumberOfAppLaunchesAfterInitialSetup++;
            }
        }

        /// <summary>
        /// Opens the app at its start screen, as the launcher does.
        /// </summary>
        public void StartApp()
        {
            var intent = new Intent(this, typeof(SplashActivity));
            intent.AddFlags(ActivityFlags.NewTask);
            StartActivity(intent);
        }

        /// <summary>
        /// Asked by a screen in OnStop: true when no screen of the app is in front any more.
        /// </summary>
        public bool IsAppMovedToBackground()
        {
            return _resumedActivities == 0;
        }

        public void OnActivityResumed(Activity activity)
        {
            _resumedActivities++;
        }

        public void OnActivityPaused(Activity activity)
        {
            _resumedActivities--;
        }

        public void OnActivityStarted(Activity activity)
        {
        }

        public void OnActivityStopped(Activity activity)
        {
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
        }

        public void OnActivityDestroyed(Activity activity)
        {
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }
    }
}
