// Stand-in for the Gcm.Client component (Google Cloud Messaging, a retired push service): the device
// checks and the manifest check are made on the host device, registering hands the app's receiver a
// registration id of this install, and the host's `push` command delivers a message intent to it.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using HostDevice = Android.Host.Device;

namespace Gcm.Client
{
	public static class Constants
	{
		public const string PERMISSION_GCM_INTENTS = "com.google.android.c2dm.permission.SEND";
		public const string INTENT_FROM_GCM_MESSAGE = "com.google.android.c2dm.intent.RECEIVE";
		public const string INTENT_FROM_GCM_REGISTRATION_CALLBACK = "com.google.android.c2dm.intent.REGISTRATION";
		public const string INTENT_FROM_GCM_LIBRARY_RETRY = "com.google.android.gcm.intent.RETRY";
		internal const string EXTRA_REGISTRATION_ID = "registration_id";
		internal const string EXTRA_ERROR = "error";
	}

	public static class GcmClient
	{
		public static void CheckDevice(Context context)
		{
			if ((int)Build.VERSION.SdkInt < 8)
				throw new InvalidOperationException("Device must be at least API Level 8 (instead of " + (int)Build.VERSION.SdkInt + ")");
		}

		/// <summary>The app's manifest must declare and use its C2D_MESSAGE permission and use the RECEIVE permission.</summary>
		public static void CheckManifest(Context context)
		{
			XNamespace android = "http://schemas.android.com/apk/res/android";
			var file = Path.Combine(HostDevice.Current.AppDir, "AndroidManifest.xml");
			var manifest = File.Exists(file) ? XDocument.Load(file).Root : new XElement("manifest");
			var own = context.PackageName + ".permission.C2D_MESSAGE";
			if (!manifest.Elements("permission").Any(p => (string)p.Attribute(android + "name") == own))
				throw new InvalidOperationException("Application does not define permission " + own);
			foreach (var used in new[] { own, "com.google.android.c2dm.permission.RECEIVE" })
			{
				if (!manifest.Elements("uses-permission").Any(p => (string)p.Attribute(android + "name") == used))
					throw new InvalidOperationException("Application does not use permission " + used);
			}
		}

		/// <summary>The registration id of this install (kept among the app's files) comes back to the app's receiver.</summary>
		public static void Register(Context context, params string[] senderIds)
		{
			var file = Path.Combine(context.FilesDir.AbsolutePath, "gcm.registration");
			if (!File.Exists(file))
				File.WriteAllText(file, Guid.NewGuid().ToString("N"));
			context.SendBroadcast(new Intent(Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK).PutExtra(Constants.EXTRA_REGISTRATION_ID, File.ReadAllText(file)));
		}
	}

	/// <summary>Hands each GCM intent to a new instance of the app's service.</summary>
	public abstract class GcmBroadcastReceiverBase<TService> : BroadcastReceiver where TService : GcmServiceBase
	{
		public override void OnReceive(Context context, Intent intent)
		{
			Activator.CreateInstance<TService>().Handle(context, intent);
		}
	}

	public abstract class GcmServiceBase : Service
	{
		protected GcmServiceBase(params string[] senderIds)
		{
			SenderIds = senderIds;
		}

		internal string[] SenderIds { get; }

		internal void Handle(Context context, Intent intent)
		{
			switch (intent.Action)
			{
				case Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK:
					var error = intent.GetStringExtra(Constants.EXTRA_ERROR);
					if (error == null)
						OnRegistered(context, intent.GetStringExtra(Constants.EXTRA_REGISTRATION_ID));
					else if (!OnRecoverableError(context, error))
						OnError(context, error);
					break;
				case Constants.INTENT_FROM_GCM_LIBRARY_RETRY:
					GcmClient.Register(context, SenderIds);
					break;
				case Constants.INTENT_FROM_GCM_MESSAGE:
					OnMessage(context, intent);
					break;
			}
		}

		protected abstract void OnRegistered(Context context, string registrationId);

		protected abstract void OnUnRegistered(Context context, string registrationId);

		protected abstract void OnMessage(Context context, Intent intent);

		protected virtual bool OnRecoverableError(Context context, string errorId) => true;

		protected abstract void OnError(Context context, string errorId);
	}
}
