// Stand-in for Android.App of Mono.Android: activities with their lifecycle and window, the
// application object, dialogs and the manifest attributes. The host device keeps the back stack
// and shows the dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public partial class Activity : Context
	{
		internal const int Created = 1, Resumed = 2, Paused = 3, Stopped = 4, Destroyed = 5;
		internal int State;
		internal Activity Requester;
		internal bool NoHistory;
		internal Menu Menu;
		internal readonly FrameLayout Decor;
		int _requestCode;
		Result _resultCode = Result.Canceled;
		Intent _resultData;
		readonly Dictionary<int, Dialog> _dialogs = new Dictionary<int, Dialog>();

		public Activity()
		{
			Decor = new FrameLayout(this);
		}

		public Intent Intent { get; set; }
		public bool IsFinishing { get; private set; }
		public LayoutInflater LayoutInflater => new LayoutInflater(this);
		public ComponentName CallingActivity => Requester == null ? null : new ComponentName(this, Requester.GetType());

		internal void Attach(Intent intent, Activity requester, int requestCode)
		{
			Intent = intent;
			Requester = requester;
			_requestCode = requestCode;
			NoHistory = GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true || intent.Flags.HasFlag(ActivityFlags.NoHistory);
		}

		internal void DoCreate()
		{
			State = Created;
			// OnCreate and OnPostCreate always get a null bundle, and OnActivitySaveInstanceState
			// is never called in this stub; on Android they carry the state saved before the
			// activity was recreated.
			OnCreate(null);
			Notify(c => c.OnActivityCreated(this, null));
			OnStart();
			Notify(c => c.OnActivityStarted(this));
			OnPostCreate(null);
			DoResume();
		}

		void DoResume()
		{
			State = Resumed;
			OnResume();
			Notify(c => c.OnActivityResumed(this));
			// The options menu is built once, at the first resume; Android also calls
			// OnPrepareOptionsMenu before each showing, which this stub never does.
			if (Menu == null)
			{
				Menu = new Menu();
				OnCreateOptionsMenu(Menu);
			}
		}

		internal void DoPause()
		{
			State = Paused;
			OnPause();
			Notify(c => c.OnActivityPaused(this));
		}

		internal void DoStop()
		{
			if (State == Resumed)
				DoPause();
			if (State != Paused)
				return;
			State = Stopped;
			OnStop();
			Notify(c => c.OnActivityStopped(this));
		}

		internal void DoRestart()
		{
			if (State == Stopped)
			{
				OnRestart();
				OnStart();
				Notify(c => c.OnActivityStarted(this));
			}
			DoResume();
		}

		internal void DoDestroy()
		{
			if (State == Destroyed)
				return;
			DoStop();
			State = Destroyed;
			OnDestroy();
			Notify(c => c.OnActivityDestroyed(this));
		}

		void Notify(Action<Application.IActivityLifecycleCallbacks> call)
		{
			foreach (var callback in Device.Current.App.Callbacks.ToList())
				call(callback);
		}

		internal void DeliverResult(Activity finished) => OnActivityResult(finished._requestCode, finished._resultCode, finished._resultData);

		protected virtual void OnCreate(Bundle savedInstanceState) { }
		protected virtual void OnStart() { }
		protected virtual void OnPostCreate(Bundle savedInstanceState) { }
		protected virtual void OnResume() { }
		protected virtual void OnPause() { }
		protected virtual void OnStop() { }
		protected virtual void OnRestart() { }
		protected virtual void OnDestroy() { }
		protected virtual void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Result resultCode, Intent data) { }
		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Permission[] grantResults) { }
		public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
		public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

		public virtual void OnBackPressed()
		{
			Finish();
		}

		protected virtual Dialog OnCreateDialog(int id, Bundle args) => null;

		public void ShowDialog(int id)
		{
			// A null from OnCreateDialog is cached here, so that id never shows a dialog again,
			// and OnPrepareDialog has no counterpart; Android keeps no null and calls
			// OnCreateDialog again the next time.
			if (!_dialogs.TryGetValue(id, out var dialog))
				dialog = _dialogs[id] = OnCreateDialog(id, null);
			dialog?.Show();
		}

		/// <summary>
		/// This ignores the feature and always answers true; Android applies it and throws
		/// AndroidRuntimeException once content has been added.
		/// </summary>
		public bool RequestWindowFeature(WindowFeatures featureId) => true;

		public virtual void SetContentView(int layoutResID)
		{
			Decor.RemoveAllViews();
			LayoutInflater.Inflate(layoutResID, Decor);
		}

		public T FindViewById<T>(int id) where T : View => Decor.FindViewById<T>(id);

		public View FindViewById(int id) => Decor.FindViewById(id);

		public void Finish()
		{
			IsFinishing = true;
			Device.Current.Ui.Post(() => Device.Current.Finish(this));
		}

		public void SetResult(Result resultCode) => SetResult(resultCode, null);

		public void SetResult(Result resultCode, Intent data)
		{
			_resultCode = resultCode;
			_resultData = data;
		}

		public void StartActivityForResult(Intent intent, int requestCode)
		{
			Device.Current.Ui.Post(() => Device.Current.Launch(this, intent, requestCode));
		}

		public void RunOnUiThread(Action action)
		{
			if (System.Threading.Thread.CurrentThread == Device.Current.Ui.Thread)
				action();
			else
				Device.Current.Ui.Post(action);
		}

		/// <summary>
		/// nonRoot is ignored and the answer is always true; on Android, nonRoot true from an
		/// activity that is not the root of its task moves nothing and returns false.
		/// </summary>
		public bool MoveTaskToBack(bool nonRoot)
		{
			Device.Current.Ui.Post(Device.Current.Home);
			return true;
		}

		/// <summary>Answers as the user set with the host's permission command: granted unless denied.</summary>
		public void RequestPermissions(string[] permissions, int requestCode)
		{
			var device = Device.Current;
			device.Ui.Post(() =>
			{
				var results = permissions.Select(p => CheckSelfPermission(p)).ToArray();
				foreach (var p in permissions.Where(device.Denied.ContainsKey).ToList())
					device.Denied[p] = true;
				device.Log("permission: " + string.Join(", ", permissions.Select((p, i) => p + " " + (results[i] == Permission.Granted ? "granted" : "denied"))));
				OnRequestPermissionsResult(requestCode, permissions, results);
			});
		}

		/// <summary>True after the user denied the permission once, as on a device.</summary>
		public virtual bool ShouldShowRequestPermissionRationale(string permission)
		{
			return Device.Current.Denied.TryGetValue(permission, out var asked) && asked;
		}
	}

	/// <summary>An activity of another app (mail, browser, store, settings) that an intent opened.</summary>
	internal sealed class ExternalActivity : Activity
	{
	}

	public class Application : Context
	{
		internal readonly List<IActivityLifecycleCallbacks> Callbacks = new List<IActivityLifecycleCallbacks>();

		public Application() { }

		public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }

		public static Context Context => Device.Current.App;

		public virtual void OnCreate() { }

		public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => Callbacks.Add(callback);

		public interface IActivityLifecycleCallbacks
		{
			void OnActivityCreated(Activity activity, Bundle savedInstanceState);
			void OnActivityStarted(Activity activity);
			void OnActivityResumed(Activity activity);
			void OnActivityPaused(Activity activity);
			void OnActivityStopped(Activity activity);
			void OnActivitySaveInstanceState(Activity activity, Bundle outState);
			void OnActivityDestroyed(Activity activity);
		}
	}

	[Flags]
	public enum PendingIntentFlags
	{
		OneShot = 0x40000000
	}

	/// <summary>An intent the app hands to another process (the launcher's widget, a notification) to send later: a broadcast or an activity to start.</summary>
	public sealed class PendingIntent : Java.Lang.Object
	{
		readonly Intent _intent;
		readonly bool _activity;

		internal PendingIntent(Intent intent, bool activity = false)
		{
			_intent = intent;
			_activity = activity;
		}

		/// <summary>
		/// requestCode and flags are ignored, so OneShot does not cancel the intent after its first
		/// Send, as it would on Android.
		/// </summary>
		public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(intent);

		internal void Send()
		{
			if (_activity)
				Device.Current.Launch(null, _intent, -1);
			else
				Device.Current.Broadcast(_intent);
		}
	}

	public enum Result
	{
		Canceled = 0,
		FirstUser = 1,
		Ok = -1
	}

	public class Dialog : Java.Lang.Object, IDialogInterface
	{
		internal readonly Context Context;
		internal readonly LinearLayout Decor;
		internal readonly TextView TitleView;
		internal readonly FrameLayout Content;
		internal bool Cancelable = true;

		public Dialog(Context context) : this(context, 0) { }

		public Dialog(Context context, int themeResId)
		{
			Context = context;
			Decor = new LinearLayout(context);
			TitleView = new TextView(context) { Id = Android.Resource.Id.Title };
			Content = new FrameLayout(context);
			if (themeResId != Android.Resource.Style.ThemeTranslucentNoTitleBar)
				Decor.AddView(TitleView);
			Decor.AddView(Content);
		}

		internal Activity Owner => Context as Activity;

		public bool RequestWindowFeature(int featureId)
		{
			if (featureId == (int)WindowFeatures.NoTitle)
				Decor.RemoveView(TitleView);
			return true;
		}

		public void SetContentView(int layoutResID)
		{
			Content.RemoveAllViews();
			new LayoutInflater(Context).Inflate(layoutResID, Content);
		}

		public T FindViewById<T>(int id) where T : View => Decor.FindViewById<T>(id);

		public View FindViewById(int id) => Decor.FindViewById(id);

		public void SetTitle(int titleId) => TitleView.Text = Context.GetString(titleId);

		public void SetCancelable(bool flag) => Cancelable = flag;

		/// <summary>
		/// Ignored here; on Android it decides whether a touch outside the dialog's window cancels
		/// it.
		/// </summary>
		public void SetCanceledOnTouchOutside(bool cancel) { }

		public bool IsShowing
		{
			get { lock (Device.Current.Dialogs) return Device.Current.Dialogs.Contains(this); }
		}

		public virtual void Show()
		{
			var dialogs = Device.Current.Dialogs;
			lock (dialogs)
			{
				if (!dialogs.Contains(this))
					dialogs.Add(this);
			}
		}

		public void Dismiss()
		{
			lock (Device.Current.Dialogs)
				Device.Current.Dialogs.Remove(this);
		}

		public event EventHandler CancelEvent;

		public void Cancel()
		{
			Dismiss();
			CancelEvent?.Invoke(this, EventArgs.Empty);
		}
	}

	public class AlertDialog : Dialog
	{
		EventHandler<DialogClickEventArgs> _onItem;

		AlertDialog(Context context) : base(context) { }

		public ListView ListView { get; private set; }

		public class Builder : Java.Lang.Object
		{
			readonly Context _context;
			readonly List<Action<AlertDialog>> _steps = new List<Action<AlertDialog>>();
			string _title, _message;
			bool _cancelable = true;

			public Builder(Context context)
			{
				_context = context;
			}

			public Builder SetTitle(string title) { _title = title; return this; }
			public Builder SetMessage(string message) { _message = message; return this; }
			public Builder SetCancelable(bool cancelable) { _cancelable = cancelable; return this; }

			Builder SetButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
			{
				_steps.Add(d =>
				{
					var button = new Button(_context) { Id = Android.Resource.Id.Button1 - which - 1, Text = text };
					button.Click += (s, e) =>
					{
						handler?.Invoke(d, new DialogClickEventArgs(which));
						d.Dismiss();
					};
					d.Decor.AddView(button);
				});
				return this;
			}

			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(-1, text, handler);
			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(-2, text, handler);

			public Builder SetSingleChoiceItems(int itemsId, int checkedItem, EventHandler<DialogClickEventArgs> handler)
			{
				var items = _context.Resources.GetStringArray(itemsId);
				_steps.Insert(0, d =>
				{
					d._onItem = handler;
					d.ListView = new ListView(_context) { Adapter = new TextAdapter(_context, items), CheckedItemPosition = checkedItem };
					d.ListView.ItemClick += (s, e) =>
					{
						d.ListView.CheckedItemPosition = e.Position;
						d._onItem?.Invoke(d, new DialogClickEventArgs(e.Position));
					};
					d.Decor.AddView(d.ListView);
				});
				return this;
			}

			public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
			{
				_steps.Insert(0, d =>
				{
					d.ListView = new ListView(_context) { Adapter = new TextAdapter(_context, items) };
					d.ListView.ItemClick += (s, e) =>
					{
						handler?.Invoke(d, new DialogClickEventArgs(e.Position));
						d.Dismiss();
					};
					d.Decor.AddView(d.ListView);
				});
				return this;
			}

			public AlertDialog Create()
			{
				var dialog = new AlertDialog(_context) { Cancelable = _cancelable };
				if (_title == null)
					dialog.Decor.RemoveView(dialog.TitleView);
				dialog.TitleView.Text = _title;
				dialog.Decor.RemoveView(dialog.Content);
				if (_message != null)
					dialog.Decor.AddView(new TextView(_context) { Id = Android.Resource.Id.Message, Text = _message });
				foreach (var step in _steps)
					step(dialog);
				return dialog;
			}

			public AlertDialog Show()
			{
				var dialog = Create();
				dialog.Show();
				return dialog;
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
		public SoftInput WindowSoftInputMode { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ApplicationAttribute : Attribute
	{
		public string Label { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public bool AllowBackup { get; set; }
		public bool Debuggable { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class MetaDataAttribute : Attribute
	{
		public MetaDataAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; }
		public string Resource { get; set; }
		public string Value { get; set; }
	}
}
