// The host's command interpreter, living inside a device's load context: it plays the user (taps,
// typing, keys, system events), waits until the app is idle and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Media;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using HostDevice = Android.Host.Device;

namespace AndroidHost
{
	public sealed partial class Interpreter
	{
		/// <summary>How many words each command needs after its name.</summary>
		static readonly Dictionary<string, int> Needs = new Dictionary<string, int>
		{
			{ "tap", 1 }, { "type", 1 }, { "seek", 2 }, { "item", 2 }, { "check", 1 }, { "menu", 1 }, { "dialog", 1 }, { "start", 1 },
			{ "broadcast", 1 }, { "push", 1 }, { "permission", 2 }, { "headset", 1 }, { "volume", 1 }, { "wait", 1 }
		};

		readonly HostDevice _device;
		readonly int _settleMs;

		public Interpreter(string assembly, string appDir, Dictionary<string, string> settings)
		{
			var app = AssemblyLoadContext.GetLoadContext(GetType().Assembly).LoadFromAssemblyName(new AssemblyName(assembly));
			_device = HostDevice.Boot(app, appDir, settings);
			_settleMs = int.Parse(_device.Setting("ARC_SETTLE_MS", "30000"));
			_device.Settle(_settleMs);
		}

		/// <summary>Runs one command line, waits until the app is idle and returns the screen.</summary>
		public string Run(string line)
		{
			var words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0] == "quit")
				return "";
			var rest = words.Length > 1 ? words[1].Trim() : "";
			string note = null;
			try
			{
				var needed = Needs.TryGetValue(words[0], out var n) ? n : 0;
				if (rest.Split(' ', StringSplitOptions.RemoveEmptyEntries).Length < needed)
					throw new HostError(words[0] + " needs " + needed + " argument(s)");
				if (words[0] == "wait")
					Thread.Sleep(Number(rest));
				else
					_device.Ui.Invoke(() => note = Execute(words[0], rest));
			}
			catch (HostError e)
			{
				note = "error: " + e.Message;
			}
			catch (Exception e)
			{
				_device.Crash(e);
			}
			var settled = _device.Settle(_settleMs);
			var screen = "";
			_device.Ui.Invoke(() => screen = Screen());
			return (note == null ? "" : "(" + note + ")\n") + (settled ? "" : "(still busy after " + _settleMs + " ms)\n") + screen;
		}

		string Execute(string command, string rest)
		{
			var args = rest.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (_device.Top is Xamarin.Forms.Platform.Android.FormsApplicationActivity forms && !_device.InBackground && TopDialog() == null && FormsCommand(forms, command, rest, out var formsNote))
				return formsNote;
			switch (command)
			{
				case "show":
					return null;
				case "tap":
					var widgetButton = _device.Top == null || _device.InBackground ? _device.Widget?.Clicks.FirstOrDefault(c => _device.Res.NameOf(c.Key) == rest).Value : null;
					if (widgetButton != null)
					{
						widgetButton.Send();
						return null;
					}
					var notification = _device.Top == null || _device.InBackground ? Shade().FirstOrDefault(n => n.Title == Unquote(rest)) : null;
					if (notification != null)
					{
						notification.ContentIntent?.Send();
						return null;
					}
					return Tap(Find(Unquote(rest)));
				case "type":
					var edit = Find<EditText>(args[0]);
					edit.RequestFocus();
					edit.Text = args.Length > 1 ? Unquote(args[1]) : "";
					return null;
				case "seek":
					Find<SeekBar>(args[0]).Drag(Number(args[1]));
					return null;
				case "item":
					var list = Find<ListView>(args[0]);
					var position = Number(args[1]);
					return list.PerformItemClick(list.Rows.ElementAtOrDefault(position), position, list.Adapter.GetItemId(position)) ? null : "nothing happened";
				case "check":
					return Tap(Find<CompoundButton>(args[0]));
				case "menu":
					return Menu(Unquote(rest));
				case "dialog":
					var dialog = TopDialog() ?? throw new HostError("no dialog is open");
					return Tap(FindIn(dialog.Decor, Unquote(rest)) ?? throw new HostError("no " + rest + " in the dialog"));
				case "back":
					var open = TopDialog();
					if (open != null)
					{
						if (open.Cancelable)
							open.Cancel();
						return open.Cancelable ? null : "the dialog stays";
					}
					if (_device.Top == null || _device.InBackground)
						return "no activity of the app is in front";
					_device.Top.OnBackPressed();
					return null;
				case "home":
					_device.Home();
					return null;
				case "return":
					_device.Return();
					return null;
				case "start":
					var type = _device.AppAssembly.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && (t.Name == args[0] || t.FullName == args[0]))
						?? throw new HostError("no activity " + args[0]);
					var intent = new Intent(_device.App, type).AddFlags(ActivityFlags.NewTask);
					if (args.Length > 1)
						intent.SetAction(Intent.ActionView).SetData(Android.Net.Uri.Parse(args[1]));
					_device.Launch(null, intent, -1);
					return null;
				case "broadcast":
					_device.Broadcast(Extras(new Intent(args[0]), args.Length > 1 ? args[1] : ""));
					return null;
				case "push":
					var title = rest.StartsWith("\"") && rest.IndexOf('"', 1) > 0 ? rest.Substring(0, rest.IndexOf('"', 1) + 1) : args[0];
					var push = new Intent("com.google.android.c2dm.intent.RECEIVE").PutExtra("title", Unquote(title));
					_device.Broadcast(push.PutExtra("message", Unquote(rest.Substring(title.Length).Trim())));
					return null;
				case "permission":
					var permission = args[1].Contains(".") ? args[1] : "android.permission." + args[1].ToUpperInvariant();
					if (args[0] == "deny")
						_device.Denied[permission] = false;
					else
						_device.Denied.Remove(permission);
					return null;
				case "headset":
					_device.Headset = rest == "on";
					return null;
				case "volume":
					// In this stub the AudioManager is built with new, whereas on Android it is
					// obtained only from GetSystemService.
					new AudioManager().SetStreamVolume(Android.Media.Stream.Music, Number(rest), 0);
					return null;
				default:
					throw new HostError("unknown command " + command);
			}
		}

		/// <summary>A command the host cannot carry out (no such view, no dialog …): reported, not a crash of the app.</summary>
		sealed class HostError : Exception
		{
			public HostError(string message) : base(message) { }
		}

		static int Number(string text) => int.TryParse(text, out var n) ? n : throw new HostError("not a number: " + text);

		static string Unquote(string text) => text.Length > 1 && text.StartsWith("\"") && text.EndsWith("\"") ? text.Substring(1, text.Length - 2) : text;

		/// <summary>key=value words as extras: whole numbers as int, true/false as bool, else text.</summary>
		static Intent Extras(Intent intent, string words)
		{
			foreach (var pair in words.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(w => w.Split('=', 2)))
			{
				var value = pair.Length > 1 ? Unquote(pair[1]) : "";
				if (int.TryParse(value, out var number))
					intent.PutExtra(pair[0], number);
				else if (bool.TryParse(value, out var flag))
					intent.PutExtra(pair[0], flag);
				else
					intent.PutExtra(pair[0], value);
			}
			return intent;
		}

		// ---- Finding and touching views ------------------------------------------------------

		List<Notification> Shade()
		{
			lock (_device.Notifications)
				return _device.Notifications.Values.ToList();
		}

		Dialog TopDialog()
		{
			lock (_device.Dialogs)
				return _device.Dialogs.LastOrDefault(d => d.Owner == null || d.Owner == _device.Top);
		}

		static IEnumerable<View> Visible(View view)
		{
			if (view.Visibility != ViewStates.Visible)
				yield break;
			yield return view;
			foreach (var child in view.Children.ToList().SelectMany(Visible))
				yield return child;
		}

		string Name(View view) => _device.Res.NameOf(view.Id);

		View FindIn(View window, string target)
		{
			window.Layout();
			var views = Visible(window).ToList();
			return views.FirstOrDefault(v => Name(v) == target)
				?? views.FirstOrDefault(v => string.Equals(Name(v), target, StringComparison.OrdinalIgnoreCase))
				?? views.FirstOrDefault(v => v is TextView t && string.Equals(t.Text.Trim(), target, StringComparison.OrdinalIgnoreCase))
				?? views.FirstOrDefault(v => string.Equals(v.ContentDescription, target, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>A view of the window that takes the touch: the top dialog while one is open, else the activity.</summary>
		View Find(string target)
		{
			var dialog = TopDialog();
			View window = dialog != null ? dialog.Decor : _device.Top != null && !_device.InBackground ? _device.Top.Decor : null;
			return (window == null ? null : FindIn(window, target))
				?? throw new HostError("no visible view " + target + (dialog != null ? " in the dialog" : ""));
		}

		T Find<T>(string target) where T : View => Find(target) as T ?? throw new HostError(target + " is no " + typeof(T).Name);

		/// <summary>
		/// A finger on the middle of the view: its Touch handlers get Down and Up; unless they
		/// consume the touch, the nearest clickable view (or list row) up the tree takes the click.
		/// </summary>
		static string Tap(View view)
		{
			for (var v = view; v != null; v = v.Parent)
			{
				if (!v.Enabled)
					return "disabled";
				if (v.HasTouch)
				{
					var down = v.DispatchTouch(new MotionEvent(MotionEventActions.Down, v.Width / 2f, v.Height / 2f));
					var up = v.DispatchTouch(new MotionEvent(MotionEventActions.Up, v.Width / 2f, v.Height / 2f));
					if (down || up)
						return null;
				}
				if (v is CompoundButton compound)
					compound.Checked = !compound.Checked;
				if (v.PerformClick() || v is CompoundButton)
					return null;
				if (v.Parent is ListView list)
				{
					var position = list.Rows.ToList().IndexOf(v);
					return list.PerformItemClick(v, position, list.Adapter.GetItemId(position)) ? null : "nothing happened";
				}
			}
			return "nothing happened";
		}

		string Menu(string title)
		{
			var activity = _device.Top ?? throw new HostError("no activity");
			if (title == "up")
			{
				if (!(activity is AppCompatActivity compat) || !compat.SupportActionBar.HomeAsUp)
					return "no up button";
				if (!activity.OnOptionsItemSelected(new Android.Views.MenuItem(null, Android.Resource.Id.Home)))
					compat.OnSupportNavigateUp();
				return null;
			}
			var item = activity.Menu?.Items.FirstOrDefault(i => i.IsVisible && string.Equals(i.TitleFormatted?.ToString(), title, StringComparison.OrdinalIgnoreCase))
				?? throw new HostError("no menu item " + title);
			activity.OnOptionsItemSelected(item);
			return null;
		}

		// ---- The screen --------------------------------------------------------------------

		string Screen()
		{
			var sb = new StringBuilder();
			var top = _device.Top;
			if (top == null || _device.InBackground)
			{
				sb.AppendLine("[home screen]" + (top == null ? "" : " (" + top.GetType().Name + " in the background)"));
				if (_device.Widget != null)
					sb.AppendLine("widget: " + string.Join(", ", _device.Widget.Changes.Select(c => "#" + _device.Res.NameOf(c.Key) + " " + c.Value)
						.Concat(_device.Widget.Clicks.Keys.Select(k => "#" + _device.Res.NameOf(k) + " (button)"))));
				foreach (var n in Shade())
					sb.AppendLine("  notification " + View.Quote(n.Title) + " " + View.Quote(n.Text));
			}
			else if (top is ExternalActivity)
				sb.AppendLine("[other app: " + top.Intent.Describe() + "]");
			else
			{
				sb.AppendLine("[" + top.GetType().Name + "]");
				if (top is Xamarin.Forms.Platform.Android.FormsApplicationActivity forms)
					FormsScreen(sb, forms);
				top.Decor.Layout();
				foreach (var child in top.Decor.Children)
					Print(sb, child, 1);
				var items = top.Menu?.Items.Where(i => i.IsVisible).Select(i => i.TitleFormatted?.ToString()).ToList() ?? new List<string>();
				if (top is AppCompatActivity compat && compat.SupportActionBar.HomeAsUp)
					items.Insert(0, "up");
				if (items.Count > 0)
					sb.AppendLine("menu: " + string.Join(" | ", items));
			}
			lock (_device.Dialogs)
			{
				foreach (var dialog in _device.Dialogs.Where(d => d.Owner == null || d.Owner == top))
				{
					sb.AppendLine("dialog:");
					dialog.Decor.Layout();
					foreach (var child in dialog.Decor.Children)
						Print(sb, child, 1);
				}
			}
			sb.AppendLine("device: volume " + _device.Volume + "/" + AudioManager.MaxVolume + ", headset " + (_device.Headset ? "on" : "off"));
			lock (_device.Events)
			{
				foreach (var e in _device.Events)
					sb.AppendLine(e);
				_device.Events.Clear();
			}
			return sb.ToString();
		}

		void Print(StringBuilder sb, View view, int depth)
		{
			if (view.Visibility != ViewStates.Visible)
				return;
			var line = new StringBuilder(new string(' ', depth * 2)).Append(view.GetType().Name);
			var name = Name(view);
			if (name != null)
				line.Append(" #").Append(name);
			var state = view.Describe();
			if (state != null)
				line.Append(' ').Append(state);
			if (!view.Enabled)
				line.Append(" (disabled)");
			if (view.Selected)
				line.Append(" (selected)");
			sb.AppendLine(line.ToString());
			foreach (var child in view.Children.ToList())
				Print(sb, child, depth + 1);
		}
	}
}
