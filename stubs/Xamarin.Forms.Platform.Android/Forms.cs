// Stand-in for Xamarin.Forms.Platform.Android's Forms.Init: it gives Xamarin.Forms its platform
// services on the host device (main thread, timers, animation ticks, opening a URI as an intent),
// the system resources, the store of Application.Properties and the renderers the app exports.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Loader;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using HostDevice = Android.Host.Device;

namespace Xamarin.Forms
{
	public static class Forms
	{
		[Obsolete("Context is obsolete as of version 2.5. Please use a local context instead.")]
		public static Context Context { get; private set; }

		public static void Init(Context activity, Bundle bundle)
		{
			Context = activity;
			Device.SetIdiom(TargetIdiom.Phone);
			Device.PlatformServices = new PlatformServices();
			DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
			DependencyService.Register<IDeserializer, Deserializer>();
			Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
		}

		sealed class PlatformServices : IPlatformServices
		{
			public bool IsInvokeRequired => Thread.CurrentThread != HostDevice.Current.Ui.Thread;

			public string RuntimePlatform => Device.Android;

			public OSAppTheme RequestedTheme => OSAppTheme.Light;

			public void BeginInvokeOnMainThread(Action action) => HostDevice.Current.Ui.Post(action);

			public Ticker CreateTicker() => new HostTicker();

			/// <summary>The assemblies of this device (its load context), not those of other devices in the process.</summary>
			public Assembly[] GetAssemblies() => AssemblyLoadContext.GetLoadContext(typeof(Forms).Assembly).Assemblies.ToArray();

			public string GetHash(string input) => GetMD5Hash(input);

			public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

			public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
			{
				switch (size)
				{
					case NamedSize.Micro: return 10;
					case NamedSize.Small: return 14;
					case NamedSize.Medium: return 17;
					case NamedSize.Large: return 22;
					default: return 14;
				}
			}

			public Color GetNamedColor(string name) => Color.Default;

			public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);

			public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

			/// <summary>As on a device: a view intent for the URI, which the host shows as another app.</summary>
			public void OpenUriAction(Uri uri)
			{
				var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri.ToString())).SetFlags(ActivityFlags.NewTask);
				Forms.Context.StartActivity(intent);
			}

			/// <summary>The callback runs on the main thread after each interval until it returns false.</summary>
			public void StartTimer(TimeSpan interval, Func<bool> callback)
			{
				void Tick()
				{
					if (callback())
						HostDevice.Current.Ui.Post(Tick, (long)interval.TotalMilliseconds);
				}
				HostDevice.Current.Ui.Post(Tick, (long)interval.TotalMilliseconds);
			}

			public void QuitApplication() => throw new NotSupportedException();

			public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);
		}

		/// <summary>Animation frames every 16 ms on the main thread while an animation runs.</summary>
		sealed class HostTicker : Ticker
		{
			bool _enabled;

			protected override void EnableTimer()
			{
				_enabled = true;
				HostDevice.Current.Ui.Post(Tick, 16);
			}

			protected override void DisableTimer() => _enabled = false;

			void Tick()
			{
				if (!_enabled)
					return;
				SendSignals(-1);
				HostDevice.Current.Ui.Post(Tick, 16);
			}
		}

		sealed class SystemResourcesProvider : ISystemResourcesProvider
		{
			public IResourceDictionary GetSystemResources() => new ResourceDictionary();
		}

		/// <summary>Application.Properties kept in a file among the app's files, as on a device.</summary>
		sealed class Deserializer : IDeserializer
		{
			static string File => Path.Combine(Context.FilesDir.AbsolutePath, "PropertyStore.forms");

			static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

			public Task<IDictionary<string, object>> DeserializePropertiesAsync()
			{
				if (!System.IO.File.Exists(File))
					return Task.FromResult<IDictionary<string, object>>(null);
				using (var stream = System.IO.File.OpenRead(File))
					return Task.FromResult((IDictionary<string, object>)Serializer.ReadObject(stream));
			}

			public Task SerializePropertiesAsync(IDictionary<string, object> properties)
			{
				using (var stream = System.IO.File.Create(File))
					Serializer.WriteObject(stream, new Dictionary<string, object>(properties));
				return Task.CompletedTask;
			}
		}
	}
}
