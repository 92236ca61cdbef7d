using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;
using ARC.Mobile.GlobalResources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ARC.Mobile
{
	// You exclude the 'Extension' suffix when using in Xaml markup
	[ContentProperty("Text")]
	public class TranslateExtension : IMarkupExtension
	{
		public TranslateExtension()
		{
			// Needs an ILocalize implementation registered before the first instance is created.
			this.ci = DependencyService.Get<ILocalize> ().GetCurrentCultureInfo ();
		}

		private readonly CultureInfo ci;
		const string ResourceId = "ARC.Mobile.GlobalResources.AppResources";

		public string Text { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider)
		{
			// Null Text yields an empty string.
			if (Text == null)	return string.Empty;

			// A new ResourceManager is built on every call.
			ResourceManager resmgr = new ResourceManager(ResourceId, typeof(TranslateExtension).GetTypeInfo().Assembly);
			// The lookup uses the culture captured when this instance was constructed, not the
			// culture at call time.
			var translation = resmgr.GetString (Text, ci);

			if (translation == null)
			{
				translation = Text; // returns the key, which GETS DISPLAYED TO THE USER
			}

			return translation;
		}
	}
}
