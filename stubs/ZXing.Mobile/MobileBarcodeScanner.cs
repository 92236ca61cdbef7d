// Stand-in for ZXing.Net.Mobile's Android scanner: the camera is a picture file named by the host's
// setting ARC_CAMERA_IMAGE (PNG or JPEG), decoded with ZXing.Net. No picture, or no code in it,
// ends the scan with null, as when the user closes the scanner.
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Host;
using StbImageSharp;

namespace ZXing.Mobile
{
	public class MobileBarcodeScanner
	{
		bool _cancelled;

		public static void Initialize(Application app) { }

		public string TopText { get; set; }
		public string BottomText { get; set; }

		public void AutoFocus() { }

		public void Cancel() => _cancelled = true;

		public Task<Result> Scan(MobileBarcodeScanningOptions options = null)
		{
			var device = Device.Current;
			var picture = device.Setting("ARC_CAMERA_IMAGE", null);
			device.Log("scanner: " + TopText + " / " + BottomText + " (camera: " + (picture ?? "no picture") + ")");
			return Task.Run(() =>
			{
				if (picture == null || !File.Exists(picture))
					return null;
				ImageResult image;
				using (var stream = File.OpenRead(picture))
					image = ImageResult.FromStream(stream, ColorComponents.RedGreenBlue);
				var source = new RGBLuminanceSource(image.Data, image.Width, image.Height, RGBLuminanceSource.BitmapFormat.RGB24);
				var reader = new BarcodeReaderGeneric();
				if (options != null)
				{
					reader.AutoRotate = options.AutoRotate;
					reader.Options.TryHarder = options.TryHarder;
					reader.Options.TryInverted = options.TryInverted;
				}
				var result = reader.Decode(source);
				return _cancelled ? null : result;
			});
		}
	}

	public class MobileBarcodeScanningOptions
	{
		public bool UseFrontCameraIfAvailable { get; set; }
		public bool AutoRotate { get; set; }
		public bool TryHarder { get; set; }
		public bool TryInverted { get; set; }
	}
}
