// Stand-in for the Azure Notification Hubs client for Android (WindowsAzure.Messaging), a push
// service that can't be reached from here: the hub writes the registration of this device to the log
// (standard error) instead of sending it.
using System;
using Android.Content;

namespace WindowsAzure.Messaging
{
	public static class ConnectionString
	{
		public static string CreateUsingSharedAccessKeyWithListenAccess(Java.Net.URI endPoint, string listenSecret)
			=> "Endpoint=" + endPoint + ";SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=" + listenSecret;
	}

	public class Registration
	{
		internal Registration(string pnsHandle, string[] tags)
		{
			PNSHandle = pnsHandle;
			Tags = tags;
		}

		public string PNSHandle { get; }
		public string[] Tags { get; }
	}

	public class NotificationHub
	{
		readonly string _path;

		public NotificationHub(string notificationHubPath, string connectionString, Context context)
		{
			_path = notificationHubPath;
		}

		public Registration Register(string pnsHandle, params string[] tags)
		{
			Console.Error.WriteLine("[NotificationHub " + _path + "] registered " + pnsHandle + " tags " + string.Join(",", tags));
			return new Registration(pnsHandle, tags);
		}

		public void Unregister()
		{
			Console.Error.WriteLine("[NotificationHub " + _path + "] unregistered");
		}
	}
}
