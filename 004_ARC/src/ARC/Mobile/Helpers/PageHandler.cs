/*
 * Creates the app's pages on demand and carries the root MasterPage. Instance has no lazy
 * creation, so a PageHandler must be built with its root and assigned to Instance before any menu
 * factory or settings builder reads it.
 */
using ARC.Mobile.GlobalResources;
using ARC.Mobile.Pages;
using Xamarin.Forms;
using ARC.Mobile.DataClasses.Enum;
using ARC.Mobile.DataClasses;

namespace ARC.Mobile.Helpers {
    public class PageHandler {
        public MasterPage Root {
            get;
            set;
        }

        public NavigationPage navigator {
            get;
            set;
        }
        
        public PageHandler (MasterPage root) {
            this.Root = root;
        }

        /// <summary>
        /// Each of these page getters constructs a new page on every read, so no page state carries
        /// over between navigations.
        /// </summary>
        public ConsumptionPage ConsumptionPage {
            get { return new ConsumptionPage (); }
        }

        public ContactsPage ContactsPage {
            get { return new ContactsPage (); }
        }

        public StatusPage StatusPage {
            get { return new StatusPage (); }
        }

        public SettingsPage SettingsPage {
            get { return new SettingsPage (); }
        }
        
        public NotificationsPage NotificationsPage {
            get { return new NotificationsPage(); }
        }

        public LightingPage LightingPage {
            get { return new LightingPage (); }
        }
        public PrivacyPolicyPage PrivacyPolicyPage {
            get { return new PrivacyPolicyPage (); }
        }

        /// <summary>
        /// Reading Instance before it has been assigned throws an exception rather than returning
        /// null.
        /// </summary>
        public static PageHandler Instance {
            get {
                if (instance == null)
                    throw new System.Exception ("Can't access uninitialized PageHandler");
                return instance;
            }
            set { instance = value; }
        }
        private static PageHandler instance;
    }
}
