/*
 * Developer screen that lists tone settings and lets a tap open a single-choice dialog. Pressing
 * OK writes the chosen array entry to both ConfigurationManager and ToneGenerationParameters,
 * recalculates the tone parameters on a pool thread and rebuilds the list. _activeDialog records
 * which dialog was opened, which tells OkClicked which setting to change, so it must be set before
 * ShowDialog. The list is rebuilt from DeveloperScreenListSource on each resume and after each OK.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using System.Threading.Tasks;
using Android.Content.PM;
using Common.Core;
using ARC.Core;

namespace com.siemens.hearing.arc.androidapp
{
	[Activity (Label = "DeveloperScreenActivity", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation)]			
	public class DeveloperScreenActivity : Activity
	{
		/// <summary>
		/// Ids passed to ShowDialog and switched on in OnCreateDialog and OkClicked. Each id maps
		/// to one setting, one resource string array and one Constants array.
		/// </summary>
		const int FrequencySelectListDialog = 1;
        const int BandSpaceSelectListDialog = 2;
        const int BitLengthSelectListDialog = 3;
        const int ModulationShapeSelectListDialog = 4;
        const int GainSelectListDialog = 5;

        /// <summary>
        /// Id of the dialog last opened from the list. OkClicked reads it because the dialog itself
        /// carries no id.
        /// </summary>
        int _activeDialog;
        ListView _listView;

		protected override void  OnCreate(Bundle bundle)
		{
            base.OnCreate(bundle);
			SetContentView (Resource.Layout.DeveloperScreenLayout);

            _listView = FindViewById<ListView>(Resource.Id.list_view_info);
            _listView.ItemClick += (sender, e) => {
                int position = e.Position;
                              // Only the first row opens a dialog, the gain list. Taps on other
                              // rows do nothing.
                              if(position==0)
                                 {
                                    _activeDialog = GainSelectListDialog;
                                     ShowDialog(GainSelectListDialog);
                                 }
			};
		}	

		protected override void OnResume()
		{
			base.OnResume ();

            UpdateUI ();
		}
        
        void UpdateUI ()
		{
			// A new source and adapter are built each time, so the rows show the current
			// configuration values.
			var listSource = new DeveloperScreenListSource(this);

            var listAdapter = new ListViewItemAdapter(this);
            listAdapter.AddSectionList(listSource.ListSection1);

            _listView.Adapter = listAdapter;
        }


        /// <summary>
        /// With ShowDialog(int), Android calls this once per id and reuses the dialog afterwards.
        /// The checked item therefore stays at the user's last choice rather than returning to the
        /// first entry.
        /// </summary>
        protected override Dialog OnCreateDialog (int id, Bundle args)
        {
            switch (id) {
            case FrequencySelectListDialog:
                var frequencyDialog = new AlertDialog.Builder (this);
                frequencyDialog.SetTitle ("Frequency");
                // Item 0 starts checked, so OK always finds a checked position.
                frequencyDialog.SetSingleChoiceItems (Resource.Array.Frequency, 0, ListClicked);
                frequencyDialog.SetPositiveButton ("OK", OkClicked);
                frequencyDialog.SetNegativeButton ("Cancel", CancelClicked);
                return frequencyDialog.Create ();
            case BandSpaceSelectListDialog:
                var bandSpaceDialog = new AlertDialog.Builder (this);
                bandSpaceDialog.SetTitle ("Band Space");
                bandSpaceDialog.SetSingleChoiceItems (Resource.Array.BandSpace, 0, ListClicked);
                bandSpaceDialog.SetPositiveButton ("OK", OkClicked);
                bandSpaceDialog.SetNegativeButton ("Cancel", CancelClicked);
                return bandSpaceDialog.Create ();
            case BitLengthSelectListDialog:
                var bitLengthDialog = new AlertDialog.Builder (this);
                bitLengthDialog.SetTitle ("Bit Length");
                bitLengthDialog.SetSingleChoiceItems (Resource.Array.BitLength, 0, ListClicked);
                bitLengthDialog.SetPositiveButton ("OK", OkClicked);
                bitLengthDialog.SetNegativeButton ("Cancel", CancelClicked);
                return bitLengthDialog.Create ();
            case ModulationShapeSelectListDialog:
                var modulationShapeDialog = new AlertDialog.Builder (this);
                modulationShapeDialog.SetTitle ("Modulation Shape");
                modulationShapeDialog.SetSingleChoiceItems (Resource.Array.ModulationShape, 0, ListClicked);
                modulationShapeDialog.SetPositiveButton ("OK", OkClicked);
                modulationShapeDialog.SetNegativeButton ("Cancel", CancelClicked);
                return modulationShapeDialog.Create ();
            case GainSelectListDialog:
                var gainDialog = new AlertDialog.Builder (this);
                gainDialog.SetTitle ("Gain");
                gainDialog.SetSingleChoiceItems (Resource.Array.Gain, 0, ListClicked);
                gainDialog.SetPositiveButton ("OK", OkClicked);
                gainDialog.SetNegativeButton ("Cancel", CancelClicked);
                return gainDialog.Create ();
            }

            return base.OnCreateDialog (id, args);
        }

        void OkClicked (object sender, DialogClickEventArgs args)
        {
            // The checked position indexes the matching Constants array. For example, choosing the
            // third gain entry gives index 2 and writes Constants.GainArray[2]. Each resource
            // array and its Constants array must line up entry for entry.
            var dialog = sender as AlertDialog;
            var listview = dialog.ListView;
            var index = listview.CheckedItemPosition;

            switch (_activeDialog) {
            case FrequencySelectListDialog:
                ConfigurationManager.Instance.BaseFrequency = Constants.FrequencyArray [index];
                    ToneGenerationParameters.Instance.BaseFrequency = Constants.FrequencyArray [index];
                    break;
            case BitLengthSelectListDialog:
                ConfigurationManager.Instance.BitLength = Constants.BitLengthArray [index];
                    ToneGenerationParameters.Instance.BitLength = Constants.BitLengthArray [index];
                    break;
            case BandSpaceSelectListDialog:
                ConfigurationManager.Instance.FrequencyBandSpace = Constants.BandSpaceArray [index];
                    ToneGenerationParameters.Instance.FrequencyBandSpace = Constants.BandSpaceArray [index];
                    break;
            case ModulationShapeSelectListDialog:
                // Here the index is cast straight to ShaperType, so the resource list order must
                // follow the enum order.
                ConfigurationManager.Instance.ModulationShaperType = (ShaperType)index;
                    ToneGenerationParameters.Instance.ShaperType = (ShaperType)index;
                    break;
                case GainSelectListDialog:
                    ConfigurationManager.Instance.Gain = Constants.GainArray[index];
                    ToneGenerationParameters.Instance.Gain = Constants.GainArray[index];
                    break;
            }
            // Started without waiting, so UpdateUI rebuilds the list while the recalculation may
            // still be running.
            RecalculateInitialParamenters ();
            UpdateUI ();
        }

        void CancelClicked (object sender, DialogClickEventArgs args)
        {
            //Nothing here
        }

        void ListClicked (object sender, DialogClickEventArgs args)
        {
            //Nothing here
        }

        /// <summary>
        /// As async void it cannot be awaited by its caller. Task.Run moves Recalculate off the UI
        /// thread.
        /// </summary>
        async void RecalculateInitialParamenters ()
        {
            await Task.Run (() => Recalculate ());
        }

        void Recalculate ()
        {
            ToneGenerationParameters.Instance.Recalculate ();
        }
	}
}
