/*
 * Shows the privacy policy by having Load fetch its HTML from the REST service and display it in
 * the page's web view.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ARC.Mobile.Helpers;

namespace ARC.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrivacyPolicyPage : ContentPage, IPageLoader
    {
        public PrivacyPolicyPage()
        {
            // Builds the XAML-defined controls, including webView, which Load then fills.
            InitializeComponent();
        }

        public async Task Load()
        {
            webView.Source = new HtmlWebViewSource { Html = await ARCRestService.Instance.GetPrivacyPolicy() };
        }
    }
}
