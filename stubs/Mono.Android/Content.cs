// Stand-in for Android.Content, Android.Content.PM and Android.Content.Res of Mono.Android: contexts,
// intents, receivers, preferences, the package manager and resources, backed by the host device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;

using Android.Net;
using Android.OS;
using Android.Util;
using Android.Views.InputMethods;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string AudioService = "audio";
		public const string ConnectivityService = "connectivity";
		public const string InputMethodService = "input_method";
		public const string NotificationService = "notification";

		public virtual Resources Resources => Resources.Instance;
		public virtual AssetManager Assets => AssetManager.Instance;
		public virtual string PackageName => Device.Current.PackageName;
		public virtual Context ApplicationContext => Device.Current.App;
		public virtual Looper MainLooper => Looper.MainLooper;
		public virtual PackageManager PackageManager => new PackageManager();
		public virtual Java.IO.File FilesDir => new Java.IO.File(Device.Current.Dir("files"));

		public string GetString(int resId) => Resources.GetString(resId);

		public virtual void StartActivity(Intent intent)
		{
			Device.Current.Ui.Post(() => Device.Current.Launch(this as Android.App.Activity, intent, -1));
		}

		public void StartActivity(Type type) => StartActivity(new Intent(this, type));

		public virtual void SendBroadcast(Intent intent)
		{
			Device.Current.Ui.Post(() => Device.Current.Broadcast(intent));
		}

		public virtual Java.Lang.Object GetSystemService(string name)
		{
			switch (name)
			{
				case AudioService: return new Android.Media.AudioManager();
				case ConnectivityService: return new ConnectivityManager();
				case InputMethodService: return new InputMethodManager();
				case NotificationService: return new Android.App.NotificationManager();
				default: return null;
			}
		}

		public virtual Permission CheckSelfPermission(string permission)
		{
			// Any permission not in the host's denied list counts as granted, even one the
			// manifest never declares, while Android reports such a permission as denied.
			return Device.Current.Denied.ContainsKey(permission) ? Permission.Denied : Permission.Granted;
		}

		/// <summary>
		/// The mode is ignored, and each call opens a new object that reads the file again. Android
		/// returns one shared instance per name within a process.
		/// </summary>
		public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);
	}

	public enum FileCreationMode
	{
		Private = 0
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string CategoryLauncher = "android.intent.category.LAUNCHER";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";

		/// <summary>The activity or receiver class an explicit intent names.</summary>
		internal System.Type Component;
		readonly List<string> _categories = new List<string>();
		Bundle _extras;

		public Intent() { }

		public Intent(string action)
		{
			Action = action;
		}

		public Intent(string action, Android.Net.Uri uri) : this(action)
		{
			Data = uri;
		}

		public Intent(Context packageContext, System.Type type)
		{
			Component = type;
		}

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public string DataString => Data?.ToString();
		public string Type { get; set; }
		public ActivityFlags Flags { get; set; }
		public Bundle Extras => _extras;

		public Intent SetAction(string action) { Action = action; return this; }
		public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
		public Intent SetType(string type) { Type = type; return this; }
		public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
		public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
		public Intent AddCategory(string category) { _categories.Add(category); return this; }

		Intent Put(string name, object value)
		{
			(_extras = _extras ?? new Bundle()).Values[name] = value;
			return this;
		}

		public Intent PutExtra(string name, int value) => Put(name, value);
		public Intent PutExtra(string name, bool value) => Put(name, value);
		public Intent PutExtra(string name, string value) => Put(name, value);
		public Intent PutExtra(string name, string[] value) => Put(name, value);

		T Get<T>(string name, T defaultValue) => _extras != null && _extras.Values.TryGetValue(name, out var v) && v is T t ? t : defaultValue;

		public int GetIntExtra(string name, int defaultValue) => Get(name, defaultValue);
		public bool GetBooleanExtra(string name, bool defaultValue) => Get(name, defaultValue);
		public string GetStringExtra(string name) => Get<string>(name, null);

		internal string Describe()
		{
			var parts = new List<string> { Component?.Name ?? Action };
			if (Data != null) parts.Add(Data.ToString());
			if (Type != null) parts.Add("type=" + Type);
			if (_extras != null)
				parts.AddRange(_extras.Values.Select(p => p.Key.Replace("android.intent.extra.", "") + "=" + (p.Value is string[] a ? string.Join(",", a) : p.Value)));
			return string.Join(" ", parts).Replace("\n", "\\n");
		}
	}

	[Flags]
	public enum ActivityFlags
	{
		ClearTask = 0x8000,
		ClearWhenTaskReset = 0x80000,
		NewDocument = 0x80000,
		MultipleTask = 0x8000000,
		ClearTop = 0x4000000,
		NewTask = 0x10000000,
		NoHistory = 0x40000000
	}

	public class ComponentName : Java.Lang.Object
	{
		/// <summary>
		/// Both constructors ignore their arguments and store nothing, whereas Android keeps the
		/// package and class names.
		/// </summary>
		public ComponentName(Context context, System.Type type) { }

		public ComponentName(Context context, Java.Lang.Class cls) { }
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public string Name { get; set; }
		public string Permission { get; set; }
		public bool Enabled { get; set; }
		public bool Exported { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions)
		{
			Actions = actions;
		}

		public string[] Actions { get; }
		public string[] Categories { get; set; }
		public string DataScheme { get; set; }
		public string DataHost { get; set; }
		public int Priority { get; set; }
	}

	public interface IDialogInterface
	{
		void Cancel();
		void Dismiss();
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which)
		{
			Which = which;
		}

		public int Which { get; }
	}

	public class ActivityNotFoundException : AndroidRuntimeException
	{
		public ActivityNotFoundException(string message) : base(message) { }
	}

	public interface ISharedPreferences
	{
		string GetString(string key, string defValue);
		ISharedPreferencesEditor Edit();
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutString(string key, string value);
		bool Commit();
		void Apply();
	}

	/// <summary>Preferences kept as an XML file under the data folder (shared_prefs/name.xml), as on a device.</summary>
	internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences, ISharedPreferencesEditor
	{
		readonly string _file;
		readonly Dictionary<string, string> _values = new Dictionary<string, string>();
		readonly Dictionary<string, string> _edits = new Dictionary<string, string>();

		SharedPreferences(string file)
		{
			_file = file;
			if (!File.Exists(file))
				return;
			// Only string elements are read, so values of other types in the file are dropped and
			// lost on the next save; Android keeps all types.
			foreach (var e in XDocument.Load(file).Root.Elements("string"))
				_values[(string)e.Attribute("name")] = e.Value;
		}

		internal static SharedPreferences Open(string name) => new SharedPreferences(Path.Combine(Device.Current.Dir("shared_prefs"), name + ".xml"));

		public string GetString(string key, string defValue)
		{
			lock (_values)
				return _values.TryGetValue(key, out var v) ? v : defValue;
		}

		/// <summary>
		/// All editors are this same object, so they share one set of pending edits. Android gives
		/// a fresh editor on each call.
		/// </summary>
		public ISharedPreferencesEditor Edit() => this;

		public ISharedPreferencesEditor PutString(string key, string value)
		{
			lock (_values)
				_edits[key] = value;
			return this;
		}

		public bool Commit()
		{
			lock (_values)
			{
				foreach (var edit in _edits)
					_values[edit.Key] = edit.Value;
				_edits.Clear();
				new XDocument(new XElement("map", _values.Select(p => new XElement("string", new XAttribute("name", p.Key), p.Value)))).Save(_file);
			}
			return true;
		}

		/// <summary>
		/// The file is written before this returns, while Android writes it to disk in the
		/// background.
		/// </summary>
		public void Apply() => Commit();
	}
}

namespace Android.Content.PM
{
	public enum Permission
	{
		Denied = -1,
		Granted = 0
	}

	public enum ScreenOrientation
	{
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1,
		SensorLandscape = 6
	}

	[Flags]
	public enum ConfigChanges
	{
		Orientation = 0x80,
		ScreenSize = 0x400
	}

	[Flags]
	public enum PackageInfoFlags
	{
		None = 0
	}

	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; internal set; }
		public string VersionName { get; internal set; }
		public int VersionCode { get; internal set; }
	}

	/// <summary>Knows the one installed app: its package name and version from its manifest.</summary>
	public class PackageManager : Java.Lang.Object
	{
		public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
		{
			var device = Device.Current;
			// Only the app's own package is known. Any other name throws, even for a package that
			// a device would have installed.
			if (packageName != device.PackageName)
				throw new NameNotFoundException(packageName);
			return new PackageInfo { PackageName = packageName, VersionName = device.VersionName, VersionCode = device.VersionCode };
		}

		public class NameNotFoundException : AndroidException
		{
			public NameNotFoundException(string name) : base(name) { }
		}
	}
}

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		internal static readonly Resources Instance = new Resources();
		internal static readonly DisplayMetrics Metrics = new DisplayMetrics();

		static ResourceStore Store => Device.Current.Res;

		public DisplayMetrics DisplayMetrics => Metrics;

		public Configuration Configuration { get; } = new Configuration();

		/// <summary>A new locale chooses the values-&lt;language&gt; folders of the app's resources.</summary>
		public void UpdateConfiguration(Configuration config, DisplayMetrics metrics)
		{
			// Only the locale reaches the resource store. The metrics are ignored, and the
			// Configuration property keeps its old object.
			Store.Locale = config.Locale.ToString();
		}

		public string GetString(int id) => Store.String(id);

		public string[] GetStringArray(int id) => Store.Array(id);

		public Android.Graphics.Color GetColor(int id) => new Android.Graphics.Color(Store.Color(id));

		public float GetDimension(int id) => Store.Dimension(id);

		public Android.Graphics.Drawables.Drawable GetDrawable(int id)
		{
			return Android.Graphics.Drawables.Drawable.FromResource(id) ?? throw new NotFoundException("Drawable resource ID #0x" + id.ToString("x"));
		}

		/// <summary>Resource id by name; 0 when there is none, as on a device.</summary>
		public int GetIdentifier(string name, string defType, string defPackage)
		{
			// A null defType throws here, and a qualified name such as package:type/entry is not
			// parsed, though Android accepts both. For the android package, names match ignoring
			// case and underscores rather than exactly.
			var kind = defType == "dimen" ? "Dimension" : char.ToUpperInvariant(defType[0]) + defType.Substring(1);
			if (defPackage != "android")
				return Store.Id(kind, name);
			var field = typeof(Android.Resource).GetNestedType(kind)?.GetFields().FirstOrDefault(f => string.Equals(f.Name, name.Replace("_", ""), StringComparison.OrdinalIgnoreCase));
			return field == null ? 0 : (int)field.GetValue(null);
		}

		public class NotFoundException : AndroidRuntimeException
		{
			public NotFoundException(string message) : base(message) { }
		}
	}

	public class Configuration : Java.Lang.Object
	{
		public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;
	}

	/// <summary>The app's Assets folder.</summary>
	public class AssetManager : Java.Lang.Object
	{
		internal static readonly AssetManager Instance = new AssetManager();

		internal static string PathOf(string name) => Path.Combine(Device.Current.AppDir, "Assets", name);

		public Stream Open(string fileName)
		{
			if (!File.Exists(PathOf(fileName)))
				throw new Java.IO.FileNotFoundException(fileName);
			return File.OpenRead(PathOf(fileName));
		}
	}
}
