// Stand-in for Android.Graphics, Android.Graphics.Drawables, Android.Media and Android.Webkit of
// Mono.Android: colours, fonts and drawables by name, the audio output as WAV files and web views
// that keep what they were given to show.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.Content;
using Android.Content.Res;
using Android.Host;
using Android.Views;

namespace Android.Graphics
{
	public struct Color
	{
		readonly int _argb;

		public Color(int argb)
		{
			_argb = argb;
		}

		public byte A => (byte)(_argb >> 24);
		public byte R => (byte)(_argb >> 16);
		public byte G => (byte)(_argb >> 8);
		public byte B => (byte)_argb;

		public int ToArgb() => _argb;

		public static implicit operator int(Color color) => color._argb;

		public static Color ParseColor(string colorString) => new Color(ResourceStore.ParseColor(colorString));

		public static Color Transparent => new Color(0);

		public override string ToString() => "#" + ((uint)_argb).ToString("x8");
	}

	public class Typeface : Java.Lang.Object
	{
		internal string Name;

		public static readonly Typeface Default = new Typeface { Name = "default" };

		/// <summary>Fails as on a device when the font file is not among the app's assets.</summary>
		public static Typeface CreateFromAsset(AssetManager mgr, string path)
		{
			if (!File.Exists(AssetManager.PathOf(path)))
				throw new Java.Lang.RuntimeException("Font asset not found " + path);
			return new Typeface { Name = path };
		}
	}

	public class Rect : Java.Lang.Object
	{
		public Rect() { }

		public Rect(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }

		public bool Contains(int x, int y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;
	}

	public class PorterDuff : Java.Lang.Object
	{
		public enum Mode
		{
			SrcIn = 5
		}
	}
}

namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object
	{
		internal string Name;

		internal Drawable() { }

		public Rect Bounds { get; set; } = new Rect();

		/// <summary>
		/// This method and SetTint do nothing, so the drawable keeps its colours, unlike on
		/// Android.
		/// </summary>
		public void SetColorFilter(Color color, PorterDuff.Mode mode) { }

		public void SetTint(int tintColor) { }

		/// <summary>A drawable resource by id: its file, bounded by the picture's size (PNG), or a colour value.</summary>
		internal static Drawable FromResource(int id)
		{
			var name = Device.Current.Res.NameOf(id);
			return name == null ? null : FromName("@drawable/" + name);
		}

		internal static Drawable FromName(string reference)
		{
			var name = reference.Substring(reference.IndexOf('/') + 1);
			var file = Device.Current.Res.File("Drawable", name) ?? Device.Current.Res.File("Mipmap", name);
			if (file == null)
				return null;
			var drawable = new BitmapDrawable { Name = name };
			var head = new byte[24];
			using (var stream = File.OpenRead(file))
				stream.Read(head, 0, head.Length);
			if (head[1] == 'P' && head[2] == 'N' && head[3] == 'G')
				drawable.Bounds = new Rect(0, 0, head[16] << 24 | head[17] << 16 | head[18] << 8 | head[19], head[20] << 24 | head[21] << 16 | head[22] << 8 | head[23]);
			return drawable;
		}
	}

	public class BitmapDrawable : Drawable
	{
	}

	public class ColorDrawable : Drawable
	{
		public ColorDrawable(Color color)
		{
			Name = color.ToString();
		}
	}
}

namespace Android.Media
{
	/// <summary>Music volume and headset of the host device (commands volume and headset); no Bluetooth device is there.</summary>
	public class AudioManager : Java.Lang.Object
	{
		internal const int MaxVolume = 15;

		public bool BluetoothA2dpOn => false;
		public bool WiredHeadsetOn => Device.Current.Headset;

		/// <summary>
		/// The stream type is ignored: one volume with a fixed maximum serves every stream, whereas
		/// Android keeps a volume per stream.
		/// </summary>
		public int GetStreamVolume(Stream streamType) => Device.Current.Volume;

		public int GetStreamMaxVolume(Stream streamType) => MaxVolume;

		public void SetStreamVolume(Stream streamType, int index, VolumeNotificationFlags flags)
		{
			Device.Current.Volume = Math.Max(0, Math.Min(MaxVolume, index));
		}
	}

	/// <summary>
	/// Plays a buffer by writing it as a WAV file into the folder named by ARC_AUDIO_OUT (default:
	/// audio/ under the data folder); the notification marker is reached after the time the frames
	/// take to play, on the main thread.
	/// </summary>
	public class AudioTrack : Java.Lang.Object
	{
		readonly int _sampleRate;
		readonly MemoryStream _data = new MemoryStream();
		int _marker;

		public AudioTrack(Stream streamType, int sampleRateInHz, ChannelConfiguration channelConfig, Encoding audioFormat, int bufferSizeInBytes, AudioTrackMode mode)
		{
			_sampleRate = sampleRateInHz;
			// Only mono 16-bit PCM with positive rate and size initializes; Android also accepts
			// stereo and other encodings.
			State = sampleRateInHz > 0 && bufferSizeInBytes > 0 && channelConfig == ChannelConfiguration.Mono && audioFormat == Encoding.Pcm16bit ? AudioTrackState.Initialized : AudioTrackState.Uninitialized;
		}

		public AudioTrackState State { get; private set; }

		public event EventHandler<MarkerReachedEventArgs> MarkerReached;

		public int SetNotificationMarkerPosition(int markerInFrames)
		{
			_marker = markerInFrames;
			return 0;
		}

		public int Write(byte[] audioData, int offsetInBytes, int sizeInBytes)
		{
			_data.Write(audioData, offsetInBytes, sizeInBytes);
			// Writes never block and are not limited to bufferSizeInBytes, as they can be on
			// Android.
			return sizeInBytes;
		}

		public void Play()
		{
			if (State != AudioTrackState.Initialized)
				throw new Java.Lang.IllegalStateException("play() called on uninitialized AudioTrack.");
			var device = Device.Current;
			var folder = device.Setting("ARC_AUDIO_OUT", null) ?? device.Dir("audio");
			Directory.CreateDirectory(folder);
			var frames = (int)_data.Length / 2;
			string file;
			lock (device)
			{
				do
					file = Path.Combine(folder, "tone" + (++device.Sounds).ToString("D4") + ".wav");
				while (File.Exists(file));
				using (var w = new BinaryWriter(File.Create(file)))
				{
					w.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
					w.Write(36 + frames * 2);
					w.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
					w.Write(16);
					w.Write((short)1);
					w.Write((short)1);
					w.Write(_sampleRate);
					w.Write(_sampleRate * 2);
					w.Write((short)2);
					w.Write((short)16);
					w.Write(System.Text.Encoding.ASCII.GetBytes("data"));
					w.Write(frames * 2);
					w.Write(_data.GetBuffer(), 0, frames * 2);
				}
			}
			device.Log("sound: " + file + " (" + frames + " frames at " + _sampleRate + " Hz)");
			if (_marker <= 0 || _marker > frames)
				return;
			Interlocked.Increment(ref device.PendingAudio);
			device.Ui.Post(() =>
			{
				Interlocked.Decrement(ref device.PendingAudio);
				if (State == AudioTrackState.Initialized)
					MarkerReached?.Invoke(this, new MarkerReachedEventArgs(this));
			}, (long)_marker * 1000 / _sampleRate);
		}

		public void Release() => State = AudioTrackState.Uninitialized;

		public class MarkerReachedEventArgs : EventArgs
		{
			public MarkerReachedEventArgs(AudioTrack track)
			{
				Track = track;
			}

			public AudioTrack Track { get; }
		}
	}

	public enum Stream
	{
		Music = 3
	}

	public enum ChannelConfiguration
	{
		Mono = 4
	}

	public enum Encoding
	{
		Pcm16bit = 2
	}

	public enum AudioTrackMode
	{
		Static = 0,
		Stream = 1
	}

	public enum AudioTrackState
	{
		Uninitialized = 0,
		Initialized = 1
	}

	[Flags]
	public enum VolumeNotificationFlags
	{
		ShowUi = 1
	}
}

namespace Android.Webkit
{
	/// <summary>Keeps the page it was given; the host shows its address, or the text of its HTML.</summary>
	public class WebView : Android.Widget.FrameLayout
	{
		string _url, _data;

		public WebView(Context context) : base(context) { }

		public WebSettings Settings { get; } = new WebSettings();

		public void LoadUrl(string url)
		{
			_url = url;
			_data = null;
		}

		public void LoadData(string data, string mimeType, string encoding)
		{
			_data = data;
			_url = null;
		}

		internal override string Describe()
		{
			if (_url != null)
				return "url=" + _url;
			return _data == null ? null : Quote(Regex.Replace(Regex.Replace(_data, "<[^>]*>", " "), @"\s+", " ").Trim());
		}
	}

	public class WebSettings : Java.Lang.Object
	{
		/// <summary>
		/// The setting is stored, but no script ever runs, because the view never loads its page.
		/// </summary>
		public bool JavaScriptEnabled { get; set; }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class JavascriptInterfaceAttribute : Attribute
	{
	}
}
