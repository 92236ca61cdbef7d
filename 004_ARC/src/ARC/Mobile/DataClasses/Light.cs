/*
 * Light stores a light's ID, name, mode and calendar-on flag, and LightListItem makes it bindable.
 * UIState shifts LightState down by one into LightStateUI. StateSelection exposes that value as an
 * int index for a control bound to an index. Icon shows the lit bulb when the light is ON, or when
 * it is in calendar mode while IsOnWhenCalendar is set.
 */
using System.ComponentModel;
using ARC.Mobile.DataClasses.Enum;
using Xamarin.Forms;

namespace ARC.Mobile.DataClasses
{
    public class Light
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public LightState State { get; set; }
        public bool IsOnWhenCalendar { get; set; }
    }

    // Inotifypropertychanged for the icon being changed.
    public class LightListItem : Light, INotifyPropertyChanged
    {
        #region Public Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        public bool IsVisible { get; set; } = true;

        #region Protected Methods

        protected void OnPropertyChanged(string name)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion

        public LightStateUI UIState
        {
            // AUTO (1) gives Calendar (0), OFF (2) gives Off (1), and ON (3) gives On (2).
            get { return (LightStateUI)State - 1; }
            set { State = (LightState)value + 1; }
        }

        public int StateSelection
        {
            get { return (int)UIState; }
            set
            {
                // If the selection already matches, the state is not changed and no events are
                // raised.
                if ((LightStateUI)State - 1 != (LightStateUI)value)
                {
                    UIState = (LightStateUI)value;
                    this.OnPropertyChanged("Icon");
                    this.OnPropertyChanged("State");
                    this.OnPropertyChanged("UIState");
                }
            }
        }

        public void UpdateImage()
        {
            this.OnPropertyChanged("Icon");
        }

        public ImageSource Icon
        {
            get
            {
                if (this.IsOnWhenCalendar && (this.UIState == LightStateUI.Calendar) || this.UIState == LightStateUI.On)
                {
                    return ImageSource.FromResource("ARC.Mobile.Images.lightbulb_on.png");
                }
                return ImageSource.FromResource("ARC.Mobile.Images.lightbulb_off.png");
            }
        }
    }
}
