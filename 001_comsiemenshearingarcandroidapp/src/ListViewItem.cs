/*
 * Holds the data for one row of the app's list screens: display text, optional right-hand text, an
 * image resource id or a numeric tag, a row type, a selection flag and a long id. Each constructor
 * fills only the subset it takes, and the rest keep C# defaults: null strings, 0 and false.
 */
namespace com.siemens.hearing.arc.androidapp
{
    public class ListViewItem
    {
        /// <summary>
        /// The selectable forms store the int as Tag, not ImageId, so ImageId stays 0 and RightText
        /// stays null.
        /// </summary>
        public ListViewItem(string itemText, int tag, ListViewItemType type, bool isSelected)
        {
            ItemText = itemText;
            IsSelected = isSelected;
            Type = type;
            Tag = tag;
        }
        public ListViewItem(string itemText, int tag, ListViewItemType type, bool isSelected, long id)
        {
            ItemText = itemText;
            IsSelected = isSelected;
            Type = type;
            Tag = tag;
            Id = id;
        }

        /// <summary>
        /// Here the int in second position becomes ImageId, while the forms that take a bool put it
        /// in Tag, so the overload chosen decides where the number lands; ("x", 5, type) gives
        /// ImageId 5 and Tag 0.
        /// </summary>
        public ListViewItem(string itemText, int imageId, ListViewItemType type)
        {
            ItemText = itemText;
            ImageId = imageId;
            Type = type;
        }

        public ListViewItem(string itemText, int imageId, ListViewItemType type, long id)
        {
            ItemText = itemText;
            ImageId = imageId;
            Type = type;
            Id = id;
        }

        /// <summary>
        /// The two-string forms add RightText, a second value shown on the row, which the
        /// more-screen version row uses.
        /// </summary>
        public ListViewItem(string itemText, string rightText, int imageId, ListViewItemType type)
        {
            ItemText = itemText;
            ImageId = imageId;
            RightText = rightText;
            Type = type;
        }

        public ListViewItem(string itemText, string rightText, int imageId, ListViewItemType type, long id)
        {
            ItemText = itemText;
            ImageId = imageId;
            RightText = rightText;
            Type = type;
            Id = id;
        }

        public string ItemText { get; set; }
        public string RightText { get; set; }
        public int ImageId { get; set; }
        public ListViewItemType Type { get; set; }
        public bool IsSelected { get; set; }
        public int Tag { get; set; }
        public long Id { get; set; }
    }
}
