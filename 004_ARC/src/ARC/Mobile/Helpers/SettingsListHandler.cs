/*
 * Turns a SettingsWithRestrictions object into an ordered list of SettingsListItem rows. Numeric
 * rows use a numeric SettingsEntry with optional min and max bounds. Mode rows use a CustomPicker.
 * The three temperature rows appear only when the root page reports heating, so the list has
 * either three or six items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ARC.Mobile.DataClasses;
using ARC.Mobile.GlobalResources;
using Xamarin.Forms;

namespace ARC.Mobile.Helpers {
	public class SettingsListHandler {
		public static SettingsListHandler Instance {
			get{ return instance ?? (instance = new SettingsListHandler ()); }
		}

		/// <summary>
		/// The bound labels come from nullable ToString, which returns an empty string for null. So
		/// a missing bound shows "  ∞\r\nmin", while a minimum of 5 shows "5\r\nmin". The bounds
		/// are copied onto both the entry and the list item.
		/// </summary>
		private SettingsListItem CreateItem(string title, double value, double? minNumber, double? maxNumber, string identifier) {
			var element = new SettingsEntry{ Keyboard = Keyboard.Numeric, Text = value.ToString(), Value = value, MinNumber = minNumber, MaxNumber = maxNumber, Identifier = identifier };
			return new SettingsListItem {
				Element = element,
				Title = title,
				MinNumber = minNumber,
				MaxNumber = maxNumber,
				Min = (String.IsNullOrEmpty (minNumber.ToString ()) ? "  ∞" : minNumber.ToString ()) + "\r\nmin",
				Max = (String.IsNullOrEmpty (maxNumber.ToString ()) ? "  ∞" : maxNumber.ToString ()) + "\r\nmax",
				Identifier = identifier
			};
		}

		/// <summary>
		/// selectedItem becomes the picker's SelectedIndex into the given items, which are copied
		/// into a list.
		/// </summary>
		private SettingsListItem CreateItem(string title, int selectedItem, IEnumerable<string> items, string identifier) {
			return new SettingsListItem {
				Element = new CustomPicker { ItemsSource = items.ToList (), SelectedIndex = selectedItem },
				Title = title,
				Identifier = identifier
			};
		}
			
		public List<SettingsListItem> CreateSettings(SettingsWithRestrictions settings) {
			var settingsItems = new List<SettingsListItem>();

			// This reads PageHandler.Instance, which throws if it has not been assigned.
			if (PageHandler.Instance.Root.HasHeating) {
				settingsItems.Add(CreateItem(string.Format("{0} ({1})", AppResources.SelectTempNormal, AppResources.Celsius), settings.TemperatureComfort, settings.NormalTemperatureMin, settings.NormalTemperatureMax, "TemperatureComfort"));
				settingsItems.Add(CreateItem(string.Format("{0} ({1})", AppResources.SelectTempCutback, AppResources.Celsius), settings.TemperatureCutback, settings.CutbackTemperatureMin, settings.CutbackTemperatureMax, "TemperatureCutback"));
				// TemperatureMode is shifted down by one to make a zero-based index. A mode of 1
				// selects Comfort, 2 selects Auto and 3 selects Cutback.
				settingsItems.Add(CreateItem(AppResources.SelectTemperatureMode, settings.TemperatureMode - 1, new[] { AppResources.TempComfort, AppResources.TempAuto, AppResources.TempCutback }, "TemperatureMode"));
			}
			settingsItems.Add(CreateItem(string.Format("{0} ({1})", AppResources.SelectPressureNormal, AppResources.Pascal), settings.PressureNormal, settings.NormalPressureMin, settings.NormalPressureMax, "PressureNormal"));
			settingsItems.Add(CreateItem(string.Format("{0} ({1})", AppResources.SelectPressureMax, AppResources.Pascal), settings.PressureMax, settings.MaxPressureMin, settings.MaxPressureMax, "PressureMax"));
			// PressureMode is used directly as the index: 0 selects Normal and 1 selects Max.
			settingsItems.Add(CreateItem(AppResources.SelectPressureMode, settings.PressureMode, new[] { AppResources.PressNormal, AppResources.PressMax }, "PressureMode"));

			return settingsItems;
		}

		private static SettingsListHandler instance;
	}
}
