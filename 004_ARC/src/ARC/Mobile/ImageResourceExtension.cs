/*
 * Lets XAML load an embedded image by prefixing Source with ARC.Mobile. and resolving it as a
 * resource; a null Source gives null.
 */
using System;
using ARC.Mobile.GlobalResources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ARC.Mobile
{
	[ContentProperty("Source")]
	public class ImageResourceExtension : IMarkupExtension
	{
		public string Source { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider)
		{
			if (Source == null)	return null;

			Source = "ARC.Mobile." + Source;

			return ImageSource.FromResource(Source);
		}
	}
}
