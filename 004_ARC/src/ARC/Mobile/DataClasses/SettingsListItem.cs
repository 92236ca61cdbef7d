using Xamarin.Forms;

namespace ARC.Mobile.DataClasses
{
    public class SettingsListItem
    {
        // Attributes for the settings, so they are identifiable for mapping in the code
        public string Title { get; set; }
        public string Min { get; set; }
        public string Max { get; set; }
        /// <summary>
        /// Null when no limit applies; SMinNumber and SMaxNumber then give an empty string.
        /// </summary>
        public double? MinNumber { get; set; }
        public double? MaxNumber { get; set; }

        // Both string versions of the double with comma so it can be viewed
        public string SMaxNumber { get { return this.MaxNumber.ToString(); } }
        public string SMinNumber { get { return this.MinNumber.ToString(); } }

        //Both Stepper and entry are possible so this is better
        public View Element { get; set; }
        public string Identifier { get; set; }
    }
}
