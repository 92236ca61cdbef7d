/*
 * Numeric text entry that checks its text whenever focus changes. The constructor subscribes to
 * the entry's own PropertyChanged event. On an IsFocused change, the text is parsed, clamped to
 * the optional bounds and stored in Value; otherwise the previous Value is written back and an
 * alert is shown.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using ARC.Mobile.Pages;
using Xamarin.Forms;

namespace ARC.Mobile
{
	public class SettingsEntry : Entry
	{
		public double? MinNumber { get; set; }
		public double? MaxNumber { get; set; }
		public double Value { get; set; }
		public string Identifier { get; set; }

		public SettingsEntry()
		{
			this.PropertyChanged += this.PropertyChangedCallback;
		}

		private void PropertyChangedCallback(object sender, PropertyChangedEventArgs e)
		{
			if (!string.IsNullOrEmpty (e.PropertyName) && e.PropertyName == "IsFocused") {
				double val;
				// Commas become dots, so "2,5" parses as 2.5 under invariant culture.
				if (double.TryParse(this.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out val))
				{
					// With MaxNumber 30, an input of 35 becomes 30; a null bound skips that side.
					if(this.MaxNumber != null && val > (double)this.MaxNumber) val = (double)this.MaxNumber;
					if(this.MinNumber != null && val < (double)this.MinNumber) val = (double)this.MinNumber;

					this.Value = val;
					this.Text = val.ToString(CultureInfo.InvariantCulture);
				}
				else
				{
					this.Text = this.Value.ToString();
					((MasterPage)Xamarin.Forms.Application.Current.MainPage).Detail.DisplayAlert(GlobalResources.AppResources.Error, GlobalResources.AppResources.InvalidCharacter, GlobalResources.AppResources.OK);
				}
			}
		}
	}
}
