/*
 * Builds a two-column grid that pairs an icon image with a LoginEntry text field on a partly
 * transparent dark background. Icon, IsPassword, Hint and Text pass straight through to the image
 * or the entry, so the entry holds the real state. Only the Icon and Text setters raise change
 * notices.
 */
using Xamarin.Forms;

namespace ARC.Mobile
{
	public class FloatingEntry : Grid
	{
		private readonly Image image;
		private readonly LoginEntry entry;

		private FileImageSource icon;

		public FileImageSource Icon
		{
			get
			{
				return icon;
			}

			set
			{
				icon = value;
				image.Source = value;
				// With no argument, OnPropertyChanged reports the calling member's name, here
				// Icon.
				OnPropertyChanged ();
			}
		}

		public bool IsPassword
		{
			get
			{
				return entry.IsPassword ;
			}

			set
			{
				 entry.IsPassword = value;
			}
		}

		public string Hint
		{
			get
			{
				return entry.Placeholder;
			}

			set
			{
				entry.Placeholder = value;
			}
		}

		private string text;

		/// <summary>
		/// Setting Text pushes it into the entry; reading it gives what the entry holds, typed
		/// input included.
		/// </summary>
		public string Text {
			get
			{
				return entry.Text;
			}

			set
			{
				text = value;
				entry.Text = value;
				OnPropertyChanged ();
			}
		}

		public FloatingEntry ()
		{
			// The entry sits in column 1, five times as wide as the image's column 0.
			ColumnDefinitions = new ColumnDefinitionCollection {
				new ColumnDefinition (),
				new ColumnDefinition{Width = new GridLength(5, GridUnitType.Star) }
			};


			image = new Image  {
				Margin = new Thickness (15, 2, 5, 2),
				VerticalOptions = LayoutOptions.Fill,
				HorizontalOptions = LayoutOptions.Fill,
				Aspect = Aspect.AspectFit
			};

			// A zero margin, together with ColumnSpacing 0, places the entry flush against the
			// image column.
			entry = new LoginEntry  {
				Margin = new Thickness (0),
				VerticalOptions = LayoutOptions.Fill,
				HorizontalOptions = LayoutOptions.Fill,
			};

			// The image stays in the default column 0, so only the entry needs an explicit column.
			Grid.SetColumn (entry, 1);

			ColumnSpacing = 0;
			// This is ARGB hex: the leading bb alpha makes the black background partly
			// see-through.
			BackgroundColor = Color.FromHex ("#bb000000");

			Children.Add (image);
			Children.Add (entry);

			HorizontalOptions = LayoutOptions.CenterAndExpand;
			VerticalOptions = LayoutOptions.Start;
			WidthRequest = 200;
		}
	}
}
