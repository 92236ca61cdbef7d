/*
 * List row for one program entry. Each call inflates a fresh row showing the item's name and icon,
 * plus a check mark and selected background when the item is selected. While ARCApp's program-name
 * edit mode is on, the label is swapped for an editable name field. Text changes in that field are
 * logged through a tracker resolved from the IoC container when the row is constructed.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using ARC.Core;
using Common.Core;
using Common.Core.App;
using Common.Core.AppCenter;
using Autofac;
using Android.Text;

namespace com.siemens.hearing.arc.androidapp
{
    /// <summary>
    /// Click for select program
    /// </summary>
    public class ListRowProgramSelect : IListRow
    {
        readonly ListViewItem _listItem;
        readonly Activity _context;
        ImageView _imgProgramIcon;
        TextView _txtProgramName;
        ImageView _imgProgramCheck;
        EditText _editTextProgramName;
        /// <summary>
        /// Static, so all rows share one tracker, and each new row replaces it with a fresh
        /// resolution.
        /// </summary>
        static IAppCenterTracker _appCenterTracker;

        public ListRowProgramSelect(Activity context, ListViewItem listItem) {
            _context = context;
            _listItem = listItem;
            ResolveContainerObjects();
        }


        private void ResolveContainerObjects()
        {
            // Create a lifetime scope for the resolution.
            using (ILifetimeScope scope = IoC.IoCContainer.BeginLifetimeScope())
            {
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
            }
        }

        /// <summary>
        /// Get the view to draw
        /// </summary>
        /// <param name="convertView"></param>
        /// <returns></returns>
        public View GetView(View convertView)
        {

            // convertView is ignored and a new view is inflated on every call. No recycled state
            // carries over, and the TextChanged handler below attaches only to this new view.
            var view = _context.LayoutInflater.Inflate(Resource.Layout.ListRowProgram, null);
            var relativelayout = view.FindViewById<RelativeLayout>(Resource.Id.relativelayout_programlistrow);

            // The item's tag is copied to the view so code that receives the view can read it.
            view.Tag = _listItem.Tag;

            _txtProgramName = view.FindViewById<TextView>(Resource.Id.textview_program_name);
            _txtProgramName.Typeface = RCFontManager.Body;
            _imgProgramIcon = view.FindViewById<ImageView>(Resource.Id.image_program_icon);
            _imgProgramCheck = view.FindViewById<ImageView>(Resource.Id.image_active_check);
            _editTextProgramName = view.FindViewById<EditText>(Resource.Id.editText_program_name);
            _editTextProgramName.Typeface = RCFontManager.Body;

            _txtProgramName.Text = _listItem.ItemText;
            _editTextProgramName.Text = _listItem.ItemText;
            _txtProgramName.InputType = InputTypes.Null;

            _imgProgramIcon.SetImageResource(_listItem.ImageId);
            _editTextProgramName.TextChanged += (a, e) =>
            {
                // Logs the field's full current text on every change.
                _appCenterTracker.TrackEvents("Log : _editTextProgramName.Text " + _editTextProgramName.Text);
            };

            _imgProgramCheck.Visibility = _listItem.IsSelected ? ViewStates.Visible : ViewStates.Invisible;

            relativelayout.Selected = _listItem.IsSelected ? true : false;

            // In edit mode the check mark is hidden even for the selected program, overriding the
            // visibility set above. The selected background is kept.
            if (ARCApp.AppInstance.IsProgramNameEditting)
            {
                _editTextProgramName.Visibility = ViewStates.Visible;
                _txtProgramName.Visibility = ViewStates.Gone;
                _imgProgramCheck.Visibility = ViewStates.Invisible;
            }
            else
            {
                _editTextProgramName.Visibility = ViewStates.Gone;
                _txtProgramName.Visibility = ViewStates.Visible;
            }
            return view;
        }

        /// <summary>
        /// Get the view type
        /// </summary>
        /// <returns></returns>
        public int GetViewType()
        {
            return ListViewItemsType.Program;
        }

        /// <summary>
        /// Get the item id
        /// </summary>
        /// <returns></returns>
        public long GetId()
        {
            // A fixed id, the same for every program row.
            return 3;
        }

    }
}
