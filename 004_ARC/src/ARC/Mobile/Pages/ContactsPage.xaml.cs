/*
 * Shows three fixed phone numbers in grouped form and lets the user call each one after
 * confirming. The constructor formats each field through Numberify into its label and wires each
 * button to CallHandler with the matching field, so each number is edited in one place.
 */
using System;
using System.Text;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ARC.Mobile.Helpers;
using ARC.Mobile.GlobalResources;

namespace ARC.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactsPage : ContentPage, IPageLoader
    {
        string firstNumber = "+420000000001";
        string secondNumber = "+420000000002";
        string thirdNumber = "+420000000003";

        public ContactsPage()
        {
            InitializeComponent();

            this.FirstLabel.Text = Numberify(this.firstNumber);
            this.SecondLabel.Text = Numberify(this.secondNumber);
            this.ThirdLabel.Text = Numberify(this.thirdNumber);

            this.CallFirst.Clicked += async (sender, args) => await CallHandler(sender, args, this.firstNumber);
            this.CallSecond.Clicked += async (sender, args) => await CallHandler(sender, args, this.secondNumber);
            this.CallThird.Clicked += async (sender, args) => await CallHandler(sender, args, this.thirdNumber);
        }

        public async Task Load()
        {
        }

        async Task CallHandler(object sender, EventArgs e, string number)
        {
            var okay = await Application.Current.MainPage.DisplayAlert(AppResources.Confirm, String.Format(AppResources.ReallyCallNumber, number), AppResources.Yes, AppResources.No);
            if (okay)
            {
                Device.OpenUri(new System.Uri(string.Format("tel://{0}", number.Replace("+", "00"))));
            }
        }

        string Numberify(string number)
        {
            var toReturn = new StringBuilder();

            // Walks back from the end in steps of three, prepending space-led groups until 12
            // characters are built, then the first four characters; +420000000001 becomes +420 000
            // 000 001.
            for (int subInd = number.Length - 3; subInd > 0; subInd -= 3)
            {
                if (toReturn.Length < 12)
                {
                    toReturn.Insert(0, String.Format(" {0}", number.Substring(subInd, 3)));
                }
                else
                {
                    toReturn.Insert(0, number.Substring(0, 4));
                }
            }

            return toReturn.ToString();
        }
    }
}
