/*
 * List row for one airdome, holding its ID, name, state, last contact time, notification count and
 * heating flag for a bound view. Two read-only properties build display values: a notification
 * label and a status image picked from the state. Plain setters raise no change events, so the
 * view only gets a new image when UpdateImage fires PropertyChanged for ImgSource.
 */
using System.ComponentModel;
using ARC.Mobile.DataClasses.Enum;
using Xamarin.Forms;

namespace ARC.Mobile.DataClasses
{
    public class AirdomeListItem : INotifyPropertyChanged
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public AirdomeState SynoLintate { get; set; }
        public System.DateTime RealLastContactTimeStamp { get; set; }
        public int NotificationsCount { get; set; }
        public bool HasHeating { get; set; }
        /// <summary>
        /// For example, a count of 3 gives "3 " followed by the resource text in lowercase.
        /// </summary>
        public string Notifications { get { return this.NotificationsCount + " " + GlobalResources.AppResources.XNotifications.ToLower(); } }

        public ImageSource ImgSource
        {
            get
            {
                switch (this.SynoLintate)
                {
                    case AirdomeState.Alive:
                        return ImageSource.FromResource("ARC.Mobile.Images.circleOK.png");
                    case AirdomeState.HalfDead:
                        return ImageSource.FromResource("ARC.Mobile.Images.circleMaybe.png");
                    // Dead, PlcUnavailable and any undefined value all use this image.
                    default:
                        return ImageSource.FromResource("ARC.Mobile.Images.circleNope.png");
                }
            }
        }

        #region Public Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Public Methods

        /// <summary>
        /// Setting SynoLintate raises no event, so callers must call this afterwards to refresh
        /// the bound image.
        /// </summary>
        public void UpdateImage()
        {
            this.OnPropertyChanged("ImgSource");
        }

        #endregion

        #region Protected Methods

        protected void OnPropertyChanged(string name)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }
}
