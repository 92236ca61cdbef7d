using ARC.Mobile.CustomControls;
using ARC.Mobile.DataClasses;
using ARC.Mobile.DataClasses.Enum;
using ARC.Mobile.GlobalResources;
using ARC.Mobile.Helpers;
using ARC.Mobile.AirdomeDataService;
using Syncfusion.SfChart.XForms;
using ARC.Mobile.Helpers.GraphHelper;
using ARC.Mobile.Pages.Modal;
using Xamarin.Forms;

namespace ARC.Mobile.Pages
{
    public partial class StatusPage : ContentPage, IPageLoader, IPageSynoLintatus
    {
        /// <summary>
        /// Status page that is notified when the controller stops reporting or comes back.
        /// </summary>
        public StatusPage()
        {
            InitializeComponent();
            // Marks the page as not yet loaded.
            isLoaded = false;
        }
    }
}
