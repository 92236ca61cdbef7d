/*
 * Extends the Xamarin.Forms picker with two bindable properties; assigning ItemsSource replaces
 * every picker item with the given strings and raises a change notice for Items.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace ARC.Mobile
{
	public class CustomPicker : Xamarin.Forms.Picker
	{
		public static readonly BindableProperty SneakyIDProperty =
			BindableProperty.Create<CustomPicker, int>(p => p.SneakyID, 0, BindingMode.TwoWay);

		public static readonly BindableProperty ItemsSourceProperty =
			BindableProperty.Create<CustomPicker, List<string>>(p => p.ItemsSource, new List<string>(), BindingMode.TwoWay);

		public int SneakyID { get; set; }

		private List<string> itemsSource;

		public List<string> ItemsSource
		{
			get { return itemsSource; }

			set {
				// Clearing first makes a new list replace the current items rather than add to
				// them; the assigned list must be non-null because it is enumerated.
				this.Items.Clear();
				foreach (var item in value) {
					this.Items.Add(item);
				}

				this.OnPropertyChanged("Items");

				itemsSource = value;
			}
		}
	}
}
