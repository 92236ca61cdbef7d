// Stand-in for the smaller namespaces of Mono.Android (Android.OS, Net, Accounts, Provider,
// Preferences, Util, Text, Runtime, Appwidget, the manifest and platform resource ids). Device
// facts (build, storage, network, accounts) come from the host's settings.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
		internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

		public bool ContainsKey(string key) => Values.ContainsKey(key);

		public string GetString(string key) => Values.TryGetValue(key, out var v) ? v as string : null;
	}

	/// <summary>The device's make and system version: settings ARC_MANUFACTURER, ARC_MODEL, ARC_SDK_INT and ARC_OS_RELEASE.</summary>
	public static class Build
	{
		public static string Manufacturer => Device.Current.Setting("ARC_MANUFACTURER", "Generic");
		public static string Model => Device.Current.Setting("ARC_MODEL", "Android Host");

		public static class VERSION
		{
			public static BuildVersionCodes SdkInt => (BuildVersionCodes)int.Parse(Device.Current.Setting("ARC_SDK_INT", "28"));
			public static string Release => Device.Current.Setting("ARC_OS_RELEASE", "9");
		}
	}

	public enum BuildVersionCodes
	{
		Kitkat = 19,
		KitkatWatch = 20
	}

	public interface IBinder
	{
	}

	public class Binder : Java.Lang.Object, IBinder
	{
	}

	public sealed class Looper : Java.Lang.Object
	{
		public static Looper MainLooper { get; } = new Looper();
	}

	/// <summary>Runs its work on the main thread (the only looper of the host).</summary>
	public class Handler : Java.Lang.Object
	{
		public Handler() { }

		/// <summary>
		/// The looper is ignored and work always goes to the device's UI loop; this matches Android
		/// only when the main looper is passed.
		/// </summary>
		public Handler(Looper looper) { }

		public bool PostDelayed(Action action, long delayMillis)
		{
			Device.Current.Ui.Post(action, delayMillis, this);
			return true;
		}

		/// <summary>
		/// The token is ignored, so every callback this handler posted is removed; Android removes
		/// everything only for a null token, and otherwise only the callbacks and messages whose
		/// token matches.
		/// </summary>
		public void RemoveCallbacksAndMessages(Java.Lang.Object token) => Device.Current.Ui.Remove(this);
	}

	/// <summary>External storage is the folder sdcard/ under the data folder (ARC_DATA_DIR).</summary>
	public static class Environment
	{
		public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Device.Current.Dir("sdcard"));

		public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(ExternalStorageDirectory, type);
	}
}

namespace Android.Net
{
	public sealed class Uri : Java.Lang.Object
	{
		readonly string _text;

		Uri(string text)
		{
			_text = text;
		}

		public static Uri Parse(string uriString) => new Uri(uriString);

		/// <summary>
		/// Android encodes the scheme-specific part and the fragment, but this stub joins them
		/// exactly as given.
		/// </summary>
		public static Uri FromParts(string scheme, string ssp, string fragment) => new Uri(scheme + ":" + ssp + (fragment == null ? "" : "#" + fragment));

		public string Scheme => _text.Contains(":") ? _text.Substring(0, _text.IndexOf(':')) : null;

		/// <summary>The part between "//" and the next "/", "?" or "#", still encoded.</summary>
		public string EncodedAuthority
		{
			get
			{
				var start = _text.IndexOf("//", StringComparison.Ordinal);
				if (Scheme == null || start != Scheme.Length + 1)
					return null;
				var rest = _text.Substring(start + 2);
				var end = rest.IndexOfAny(new[] { '/', '?', '#' });
				return end < 0 ? rest : rest.Substring(0, end);
			}
		}

		public override string ToString() => _text;
	}

	/// <summary>One network, connected unless the setting ARC_NETWORK is "off".</summary>
	public class ConnectivityManager : Java.Lang.Object
	{
		public NetworkInfo[] GetAllNetworkInfo() => new[] { new NetworkInfo() };
	}

	public class NetworkInfo : Java.Lang.Object
	{
		public State GetState() => Device.Current.Setting("ARC_NETWORK", "on") == "off" ? State.Disconnected : State.Connected;

		public enum State
		{
			Connected = 1,
			Disconnected = 3
		}
	}
}

namespace Android.Accounts
{
	/// <summary>The device's accounts: the names in the setting ARC_ACCOUNTS (comma-separated; none by default).</summary>
	public class AccountManager : Java.Lang.Object
	{
		public static AccountManager Get(Context context) => new AccountManager();

		public Account[] GetAccounts() => Device.Current.Setting("ARC_ACCOUNTS", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(n => new Account(n.Trim(), "com.google")).ToArray();
	}

	public class Account : Java.Lang.Object
	{
		/// <summary>
		/// This stub drops the name and type, while Android's Account keeps them in its name and
		/// type fields.
		/// </summary>
		public Account(string name, string type) { }
	}
}

namespace Android.Provider
{
	public static class Settings
	{
		public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
		public const string ActionAddAccountSettings = "android.settings.ADD_ACCOUNT_SETTINGS";
	}
}

namespace Android.Preferences
{
	public static class PreferenceManager
	{
		public static ISharedPreferences GetDefaultSharedPreferences(Context context) => context.GetSharedPreferences(context.PackageName + "_preferences", FileCreationMode.Private);
	}
}

namespace Android.Util
{
	public enum ComplexUnitType
	{
		Px = 0,
		Dip = 1,
		Sp = 2
	}

	/// <summary>The host's display: 720 pixels wide at 320 dpi (density 2).</summary>
	public class DisplayMetrics : Java.Lang.Object
	{
		internal float Density = 2;
		public float ScaledDensity { get; } = 2;
		internal float Xdpi = 320;
		internal int WidthPixels = 720;
	}

	public class AndroidException : Java.Lang.Exception
	{
		public AndroidException(string message) : base(message) { }
	}

	public class AndroidRuntimeException : Java.Lang.RuntimeException
	{
		public AndroidRuntimeException(string message) : base(message) { }
	}
}

namespace Android.Text
{
	[Flags]
	public enum InputTypes
	{
		Null = 0,
		ClassText = 1,
		ClassNumber = 2,
		NumberFlagSigned = 0x1000,
		NumberFlagDecimal = 0x2000,
		TextFlagNoSuggestions = 0x80000
	}

	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount)
		{
			Text = text;
			Start = start;
			BeforeCount = beforeCount;
			AfterCount = afterCount;
		}

		public IEnumerable<char> Text { get; }
		public int Start { get; }
		public int BeforeCount { get; }
		public int AfterCount { get; }
	}
}

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}

	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2
	}

	public static class ResourceIdManager
	{
		/// <summary>The ids are the constants of the app's Resource class already; nothing to update.</summary>
		public static void UpdateIdValues() { }
	}
}

namespace Android.Appwidget
{
	/// <summary>The launcher holds one widget of the app; the host shows its views on the home screen.</summary>
	public class AppWidgetManager : Java.Lang.Object
	{
		public const string ActionAppwidgetUpdate = "android.appwidget.action.APPWIDGET_UPDATE";

		public static AppWidgetManager GetInstance(Context context) => new AppWidgetManager();

		public void UpdateAppWidget(ComponentName provider, Android.Widget.RemoteViews views) => Device.Current.Widget = views;
	}
}

namespace Android
{
	public static class Manifest
	{
		public static class Permission
		{
			public const string Camera = "android.permission.CAMERA";
			public const string GetAccounts = "android.permission.GET_ACCOUNTS";
			public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
			public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
		}
	}

	/// <summary>Platform resource ids (android.R).</summary>
	public static class Resource
	{
		public static class Id
		{
			public const int Text1 = 16908308;
			public const int Title = 16908310;
			public const int Message = 16908299;
			public const int Button1 = 16908313;
			public const int Home = 16908332;
		}

		public static class Style
		{
			public const int ThemeTranslucentNoTitleBar = 16973840;
		}

		public static class Color
		{
			public const int Transparent = 17170445;
		}
	}
}
