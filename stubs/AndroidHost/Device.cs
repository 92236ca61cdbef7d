// Stand-in for a phone with the apps installed: the thin outer shell that tests and the console use.
// Each Device loads the app and everything it uses (Mono.Android included) into a load context of
// its own, so no static state of one device is seen by the next; only strings cross the boundary.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

namespace AndroidHost
{
	public sealed class Device
	{
		/// <summary>App names of the host and the assemblies that hold them.</summary>
		public static readonly IReadOnlyDictionary<string, string> Apps = new Dictionary<string, string>
		{
			{ "arc", "com.siemens.hearing.arc.androidapp" },
			{ "airdome", "ARC.Mobile.Droid" },
		};

		readonly Func<string, string> _run;

		/// <summary>
		/// Starts the app (its Application class, then its launcher activity). Settings such as
		/// ARC_DATA_DIR, ARC_AUDIO_OUT and ARC_CAMERA_IMAGE are taken from <paramref name="settings"/>
		/// first, else from the environment.
		/// </summary>
		public Device(string app, IDictionary<string, string> settings = null)
		{
			if (!Apps.TryGetValue(app, out var assembly))
				throw new ArgumentException("unknown app " + app + "; known: " + string.Join(", ", Apps.Keys));
			var dir = AppContext.BaseDirectory;
			var context = new DeviceContext(dir);
			var interpreter = context.LoadFromAssemblyPath(typeof(Device).Assembly.Location).GetType(typeof(Interpreter).FullName);
			var instance = Activator.CreateInstance(interpreter, assembly, Path.Combine(dir, assembly), new Dictionary<string, string>(settings ?? new Dictionary<string, string>()));
			_run = (Func<string, string>)interpreter.GetMethod(nameof(Interpreter.Run)).CreateDelegate(typeof(Func<string, string>), instance);
		}

		/// <summary>Runs one command line and returns the screen after it.</summary>
		public string Run(string line) => _run(line);

		sealed class DeviceContext : AssemblyLoadContext
		{
			readonly string _dir;

			public DeviceContext(string dir) : base("device")
			{
				_dir = dir;
			}

			protected override Assembly Load(AssemblyName name)
			{
				var path = Path.Combine(_dir, name.Name + ".dll");
				return File.Exists(path) ? LoadFromAssemblyPath(path) : null;
			}
		}
	}
}
