/*
 * Shows up to six programs, switches the active program by sending a device command, and lets the
 * user rename programs. The layout holds six fixed rows. InitProgramLayoutList fills the leading
 * rows from ProgramManager.GetPrograms and picks each name and image by setup type,
 * tinnitus-masker membership and program coding. Index i points to the same program in
 * _programList and the same row in _programLayoutList, and every later method depends on that
 * pairing. Tapping a row sends its absolute-program command and ChangeProgram moves the selection
 * and ActiveProgramNo. The toolbar Edit, Accept and Cancel items switch the rows between text and
 * EditText, then save or discard the names.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using ARC.Core;
using Android.Support.V4.View;
using Android.App;
using Autofac;
using static Common.Core.IoC;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(Label = "ProgramSelectScreenActivity", Theme = "@style/Theme.Default", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ProgramSelectScreenActivity : AppBaseActivity
    {
        private IMenuItem actionItemCancel;
        private IMenuItem actionItemAccept;
        private IMenuItem actionItemEdit;
        private View _toolbarMainView;

        /// <summary>
        /// Programs in stored order. The list is reloaded in UpdateView after saving, and index i
        /// belongs to row i.
        /// </summary>
        private List<HIProgram> _programList;
        /// <summary>
        /// Exactly one row per program, in the same order. Rows hidden with Gone are still included
        /// so the indices stay aligned.
        /// </summary>
        private List<View> _programLayoutList;
        /// <summary>
        /// All six fixed rows from the layout. Only the first _programList.Count are used, so the
        /// program list must hold no more than six.
        /// </summary>
        private List<View> _programLayoutTempList;
        private Context _context;
        CustomDialog _customDialog;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ProgramSelectScreenLayout);
            _toolbarMainView = FindViewById<Android.Views.View>(Resource.Id.toolbarmainview);
            InitializeToolbar(_toolbarMainView, Resource.String.ProgramSelectAppBarLbl, true);
            _context = this;
            ResolveContainerObjects();
            // The cast requires GetPrograms to return a List<HIProgram> at runtime.
            _programList =  (List<HIProgram>) ProgramManager.GetPrograms();
            InitProgramLayoutList();
            InitProgramSelectActions();
            OmnitureTracking.TrackPage("Programs");
           
        }

        void ResolveContainerObjects()
        {
            // The dialog is resolved inside a short-lived scope and kept in a field for later
            // headset alerts.
            using (var scope = IoCContainer.BeginLifetimeScope())
            {
                _customDialog = scope.Resolve<CustomDialog>();
            }

        }


        private void InitProgramLayoutList()
        {
            _programLayoutTempList = new List<View>();
            _programLayoutList = new List<View>();

            _programLayoutTempList.Add(FindViewById<View>(Resource.Id.ListItemProgram1));
            _programLayoutTempList.Add(FindViewById<View>(Resource.Id.ListItemProgram2));
            _programLayoutTempList.Add(FindViewById<View>(Resource.Id.ListItemProgram3));
            _programLayoutTempList.Add(FindViewById<View>(Resource.Id.ListItemProgram4));
            _programLayoutTempList.Add(FindViewById<View>(Resource.Id.ListItemProgram5));
            _programLayoutTempList.Add(FindViewById<View>(Resource.Id.ListItemProgram6));

        

            for (int i = 0; i< _programList.Count; i++)
            {
                HIProgram program = _programList[i];
                View programView = _programLayoutTempList[i];
                programView.Visibility = ViewStates.Visible;

                TextView programName = programView.FindViewById<TextView>(Resource.Id.ProgramSelectTextView);
                programName.Visibility = ViewStates.Visible;
                programName.Typeface = RCFontManager.Body;

                ImageView programImage = programView.FindViewById<ImageView>(Resource.Id.ProgramSelectImageView);
                // Membership is a substring test on the program id text. Example: with "13",
                // programs 1 and 3 count as maskers.
                string nrOfMaskers = ConfigurationManager.Instance.NoOfTinnitusMasker;
                if ((nrOfMaskers != null) && nrOfMaskers.Contains("" + program.ProgramID))
                {
                    // A masker program in manual setup gets the tinnitus text and image. In
                    // automatic setup it is named and pictured from its coding like any other
                    // program.
                    if (ConfigurationManager.Instance.SetupType == SetupType.WithManualSelection)
                    {
                        if (program.IsNameChanged)
                        {
                            programName.Text = program.Name;
                        }
                        else
                        {
                            programName.Text = _context.Resources.GetString(Resource.String.ProgramSelectTinnitusTxt);
                        }

                        programImage.SetImageResource(ImageFactory.GetProgramListImage(ProgramList.PROGRAM_TINNITUS));

                    }
                    else
                    {
                        if (program.IsNameChanged)
                        {
                            programName.Text =  program.Name;
                        }
                        else
                        {
                            int programHPName = ProgramNameFactory.GetProgramName(program.CodingHpNames);
                            programName.Text = _context.Resources.GetString(programHPName);
                        }

                        int resID = (ImageFactory.GetProgramListImage(program.CodingHpNames));

                        // A result of 0 is treated as no image, and the generic program background
                        // is used instead.
                        if (resID == 0)
                        {
                            resID = Resource.Drawable.programsbg_other;
                        }
                        programImage.SetImageResource(resID);
                    }

                    programName.Typeface = RCFontManager.Body;
                }
                else {
                    if (program.IsNameChanged)
                    {
                        programName.Text = program.Name;
                    }
                    else
                    {
                        // An unrenamed program in manual setup shows the label followed by its id,
                        // for example the label and "3" for program 3. In automatic setup it shows
                        // the coding name, and the id is appended only when that name is the
                        // generic program string.
                        if (ConfigurationManager.Instance.SetupType == SetupType.WithManualSelection)
                        {
                            programName.Text = string.Format("{0} {1}", _context.Resources.GetString(Resource.String.ProgramSelectTxt), program.ProgramID);
                        }
                        else
                        {
                            int programHPName = ProgramNameFactory.GetProgramName(program.CodingHpNames);

                            programName.Text = _context.Resources.GetString(programHPName);
                            //handle other case
                            if (programHPName == Resource.String.program)
                            {
                                programName.Append("" + program.ProgramID);
                            }
                        }
                    }
                    programName.Typeface = RCFontManager.Body;


                    if (ConfigurationManager.Instance.SetupType == SetupType.WithManualSelection)
                    {

                        // In manual setup the image comes from casting ProgramID straight to
                        // ProgramList.
                        programImage.SetImageResource(ImageFactory.GetProgramListImage((ProgramList)program.ProgramID));
                    }
                    else
                    {
                            int resID = (ImageFactory.GetProgramListImage(program.CodingHpNames));

                        if (resID == 0)
                        {
                            resID = Resource.Drawable.programsbg_other;
                        }
                        programImage.SetImageResource(resID);

                    }           	

				}
                ImageView programChecked = programView.FindViewById<ImageView>(Resource.Id.programCheckImage);
                programChecked.Visibility = (program.IsSelected ? ViewStates.Visible : ViewStates.Invisible);
                // The accessibility description uses the stored Name, which can differ from the
                // text shown in the row.
                programChecked.ContentDescription = program.Name.ToString();

                ////edit text
                EditText programNameEditText = programView.FindViewById<EditText>(Resource.Id.ProgramSelectEditText);
                programNameEditText.Visibility = ViewStates.Invisible;
                programNameEditText.Typeface = RCFontManager.Body;

                // In automatic setup, programs the user may not select are hidden with Gone but
                // still added to the list below, keeping the indices paired.
                if ((ConfigurationManager.Instance.SetupType == SetupType.WithoutManualSelection) && !program.ProgramSelectableByUser)
                {
                    programView.Visibility = ViewStates.Gone;
                }

                _programLayoutList.Add(programView);
            }
        }

        /// <summary>
        /// The items are added by title text, and OnOptionsItemSelected matches those exact
        /// strings. Cancel and Accept stay hidden until edit mode starts.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            actionItemCancel = menu.Add(new Java.Lang.String("Cancel"));
            actionItemAccept = menu.Add(new Java.Lang.String("Accept"));
            actionItemEdit = menu.Add(new Java.Lang.String("Edit"));

            MenuItemCompat.SetShowAsAction(actionItemCancel, MenuItemCompat.ShowAsActionAlways);
            MenuItemCompat.SetShowAsAction(actionItemAccept, MenuItemCompat.ShowAsActionAlways);
            MenuItemCompat.SetShowAsAction(actionItemEdit, MenuItemCompat.ShowAsActionAlways);

            actionItemCancel.SetIcon(Resource.Drawable.cancel_selector);
            actionItemAccept.SetIcon(Resource.Drawable.confirm_selector);
            actionItemEdit.SetIcon(Resource.Drawable.edit_selector);

            actionItemCancel.SetVisible(false);
            actionItemAccept.SetVisible(false);

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // An item with no formatted title finishes the screen. Titled items are routed by
            // their title text, and every path still calls the base handler.
            if (item.TitleFormatted!=null)
            {
            switch (item.TitleFormatted.ToString())
            {
                case "Cancel":
                    OnCancelButtonClicked();
                    break;
                case "Accept":
                    OnDoneButtonClicked();
                    break;
                case "Edit":
                    OnEditButtonClicked();
                    break;
            }
            }
            else
            {
                this.Finish();
            }

            return base.OnOptionsItemSelected(item);
        }

        private void DisableProgramSelection()
        {
            for (int i = 0; i < _programLayoutList.Count; i++)
            {
               
                // While names are being edited, the rows are marked not clickable so they are not
                // used as program switches.
                _programLayoutList[i].Clickable = false;
            }
        }

        private void EnableProgramSelection()
        {
            for (int i = 0; i < _programLayoutList.Count; i++)
            {
               
                // Detaches the touch handler added in EditModeActive. Removing a handler that is
                // not attached does nothing, so repeated calls are harmless.
                _programLayoutList[i].Touch -= EdittextTouchHandler;
                _programLayoutList[i].Clickable=true;
            }
        }

        public override  bool OnSupportNavigateUp ()
        {
            Finish ();
            return true;

        }


        /// <summary>
        /// Each existing row gets its own handler with a fixed command and index: row i sends
        /// UCT_HP_ABS_0(i+1) and calls ChangeProgram(i). When a headset is connected, the handler
        /// only shows an alert and nothing is sent or changed.
        /// </summary>
        private void InitProgramSelectActions()
        {
            
            if (_programLayoutList.Count>0)
            {
            View view1 = _programLayoutList[0];
            view1.Click += (sender, e) =>
            {
                    if (AppBaseActivity.IsHeadsetConnected()) {
                                                ShowHeadsetAlert();
                                                return;
                                            }
                CommandSender.SendCommand((byte)CommandProgram.UCT_HP_ABS_01);
                // The command is sent to the device before the local selection state is updated.
                ChangeProgram(0);            
            };
            }
            if (_programLayoutList.Count>1)
            {
            View view2= _programLayoutList[1];
            view2.Click += (sender, e) =>
            {
                    if (AppBaseActivity.IsHeadsetConnected()) {
                                    ShowHeadsetAlert();
                                            return;
                                        }
                CommandSender.SendCommand((byte)CommandProgram.UCT_HP_ABS_02);
                ChangeProgram(1);
            };
            }
            if (_programLayoutList.Count > 2)
            {
                View view3 = _programLayoutList[2];
                view3.Click += (sender, e) =>
                {
                        if (AppBaseActivity.IsHeadsetConnected()) {
                                        ShowHeadsetAlert();
                                            return;
                                        }
                    CommandSender.SendCommand((byte)CommandProgram.UCT_HP_ABS_03);
                    ChangeProgram(2);
                };
            }
            if (_programLayoutList.Count > 3)
            {
                View view4 = _programLayoutList[3];
                view4.Click += (sender, e) =>
                {
                        if (AppBaseActivity.IsHeadsetConnected()) {
                                        ShowHeadsetAlert();
                                            return;
                                        }
                    CommandSender.SendCommand((byte)CommandProgram.UCT_HP_ABS_04);
                    ChangeProgram(3);
                };
            }
            if (_programLayoutList.Count > 4)
            {
                View view5 = _programLayoutList[4];
                view5.Click += (sender, e) =>
                {
                    if (AppBaseActivity.IsHeadsetConnected()) {
                                    ShowHeadsetAlert();
                                        return;
                                    }
                    CommandSender.SendCommand((byte)CommandProgram.UCT_HP_ABS_05);
                    ChangeProgram(4);
                };
            }
            if (_programLayoutList.Count > 5)
            {
                View view6 = _programLayoutList[5];
                view6.Click += (sender, e) =>
                {
                        if (AppBaseActivity.IsHeadsetConnected()) {
                                        ShowHeadsetAlert();
                                            return;
                                        }
                    CommandSender.SendCommand((byte)CommandProgram.UCT_HP_ABS_06);
                    ChangeProgram(5);
                };
            }
           
        }

        void ShowHeadsetAlert()
        {
                    _customDialog.ShowHeadsetAlert(this);
        }

        void ChangeProgram(int selectedProgramIndex)
        {
            SpatialConfiguratorActivity.ResetImageReference();

            // ActiveProgramNo is 1-based and selectedProgramIndex is 0-based. Example: with
            // program 1 active, tapping the third row clears index 0, sets ActiveProgramNo to 3
            // and marks index 2.
            int activeProgram = ConfigurationManager.Instance.ActiveProgramNo - 1;

            // The old program is cleared and saved before the new one is set, so tapping the
            // already active row clears it and then selects it again, leaving exactly one
            // selected.
            _programList[activeProgram].IsSelected = false;
            ProgramManager.SaveProgram(_programList[activeProgram]);
           
            //update new active program
            ConfigurationManager.Instance.ActiveProgramNo = selectedProgramIndex + 1;
            _programList[selectedProgramIndex].IsSelected = true;
            ProgramManager.SaveProgram(_programList[selectedProgramIndex]);
            ARCWidgetProvider.SendUpdateWidgetBroadcast(_context);


            //Show Volume control alert
            Dialog alert  = VolumeManager.ShowVolumeDialog(this);
            if (alert!=null)
            {
                Button btn = alert.FindViewById<Button>(Resource.Id.btnSetVolume);
                btn.Click += (sender, e) => {
                    Finish();

                };
            }else{
                if (ConfigurationManager.Instance.IsMuted)
                {
                    ConfigurationManager.Instance.IsMuted = false;
                }
                Finish();
            }			

        }

        /// <summary>
        /// Each name is first reset to the label plus id and then replaced by the EditText content
        /// when that differs. IsNameChanged is only ever set to true here. This relies on
        /// EditModeActive having filled every row's EditText.
        /// </summary>
        void SavePrograms()
        {
            EnableProgramSelection();
            EditText programEditText = null;
            for (int i=0;i< _programList.Count;i++)
            {
                var program = _programList[i];
                program.Name = string.Format("{0} {1}", _context.Resources.GetString(Resource.String.ProgramSelectTxt), program.ProgramID);
                View view = _programLayoutList[i];
                view.Selected = true;
                programEditText = view.FindViewById<EditText>(Resource.Id.ProgramSelectEditText);
                if (program.Name != programEditText.Text){
                    program.Name = programEditText.Text;
                    program.IsNameChanged = true;
                }
                ProgramManager.SaveProgram(program);

            }

            UpdateView();
            actionItemCancel.SetVisible(false);
            actionItemAccept.SetVisible(false);
            actionItemEdit.SetVisible(true);

            // After the loop this holds the last row's EditText. It is used only for its window
            // token to hide the keyboard.
            HideSoftKeyboard(programEditText);
        }

        void UpdateView()
        {
            // Reloading from storage makes the rows show the names exactly as saved. The cast
            // again requires a List at runtime.
            _programList = (List<HIProgram>)ProgramManager.GetPrograms();

            for (int i = 0; i < _programList.Count; i++)
            {
                HIProgram program = _programList[i];

                // Rows with no hearing-program coding keep their previous text in automatic setup;
                // only edit mode is left on them.
                if ((ConfigurationManager.Instance.SetupType == SetupType.WithoutManualSelection) && (program.CodingHpNames == 0))
                {
                    _programLayoutList[i].FindViewById<TextView>(Resource.Id.ProgramSelectTextView).Visibility = ViewStates.Visible;
                    _programLayoutList[i].FindViewById<EditText>(Resource.Id.ProgramSelectEditText).Visibility = ViewStates.Invisible;
                    continue;
                }
                View view = _programLayoutList[i];
                TextView programName = view.FindViewById<TextView>(Resource.Id.ProgramSelectTextView);
                programName.Visibility = ViewStates.Visible;
                programName.Text = program.Name;

                EditText programEditText = view.FindViewById<EditText>(Resource.Id.ProgramSelectEditText);
                programEditText.Visibility = ViewStates.Invisible;
            }

            CheckSelectedProgram();

        }

        /// <summary>
        /// Every row swaps its text for an EditText prefilled with the displayed text, and the
        /// check marks are hidden. A touch handler is attached so that touching a row focuses its
        /// field. The first row then gets focus with the cursor at the end, which requires at least
        /// one row.
        /// </summary>
        void EditModeActive()
        {
            DisableProgramSelection();
            EditText programEditText;

            foreach (View view in _programLayoutList)
            {
                TextView programTextView = view.FindViewById<TextView>(Resource.Id.ProgramSelectTextView);
                programEditText = view.FindViewById<EditText>(Resource.Id.ProgramSelectEditText);
                ImageView checkProgramImageView = view.FindViewById<ImageView>(Resource.Id.programCheckImage);
                programEditText.Visibility = ViewStates.Visible;
                programEditText.Text = programTextView.Text;

                programTextView.Visibility = ViewStates.Invisible;
                checkProgramImageView.Visibility = ViewStates.Invisible;

                view.Touch += EdittextTouchHandler;



            }

	   
            actionItemEdit.SetVisible(false);
            actionItemAccept.SetVisible(true);
            actionItemCancel.SetVisible(true);

            programEditText = _programLayoutList[0].FindViewById<EditText>(Resource.Id.ProgramSelectEditText);
            programEditText.RequestFocus();

            programEditText.SetSelection(programEditText.Text.Length);
            ShowSoftKeyboard(programEditText);
        }


        /// <summary>
        /// The sender is cast to ViewGroup, so each row must be a ViewGroup containing the name
        /// EditText. Every touch event focuses the field and opens the keyboard.
        /// </summary>
        void EdittextTouchHandler (object sender, View.TouchEventArgs e)
        {
                EditText programEditText;
                var view=(ViewGroup) sender;
                programEditText = view.FindViewById<EditText>(Resource.Id.ProgramSelectEditText);
                programEditText.RequestFocus();

                programEditText.SetSelection(programEditText.Text.Length);
                ShowSoftKeyboard(programEditText);

            
        }

        /// <summary>
        /// Edits are discarded only by hiding the EditTexts. Their text stays, but EditModeActive
        /// overwrites it the next time editing starts.
        /// </summary>
        void EditModeCanceled()
        {
            EnableProgramSelection();

            foreach (View view in _programLayoutList)
            {
                TextView programTextView = view.FindViewById<TextView>(Resource.Id.ProgramSelectTextView);
                EditText programEditText = view.FindViewById<EditText>(Resource.Id.ProgramSelectEditText);

                programEditText.Visibility = ViewStates.Invisible;
                programTextView.Visibility = ViewStates.Visible;
            }

            CheckSelectedProgram();

            actionItemCancel.SetVisible(false);
            actionItemAccept.SetVisible(false);
            actionItemEdit.SetVisible(true);

            HideSoftKeyboard(_programLayoutList[0]);
        }

        /// <summary>
        /// Shows the check mark only on the program flagged IsSelected and refreshes each row's
        /// accessibility description from the name.
        /// </summary>
        void CheckSelectedProgram()
        {
            for (int i = 0; i < _programLayoutList.Count; i++)
            {
               
                HIProgram program = _programList[i];
                View view = _programLayoutList[i];
                ImageView programChecked = view.FindViewById<ImageView>(Resource.Id.programCheckImage);

                programChecked.Visibility = (program.IsSelected ? ViewStates.Visible : ViewStates.Invisible);
                programChecked.ContentDescription = _programList[i].Name;
            }
        }

        /// <summary>
        /// Restores the up arrow hidden when editing began, sends the widget update broadcast, then
        /// saves the names and leaves edit mode.
        /// </summary>
        void OnDoneButtonClicked()
        {
            ActionBarShowHomeUp();
			ARCWidgetProvider.SendUpdateWidgetBroadcast(_context);
            SavePrograms();
        }

        void OnEditButtonClicked()
        {
            // The up arrow is hidden while editing, so the screen is left through Accept or
            // Cancel.
            ActionBarHideHomeUp();
            EditModeActive();
        }

        void OnCancelButtonClicked()
        {
            ActionBarShowHomeUp();
            EditModeCanceled();
        }

        void ShowSoftKeyboard(View input)
        {
            InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
            // The Implicit flag asks for the keyboard as a soft request, not a forced one.
            imm.ShowSoftInput(input, ShowFlags.Implicit);
        }

        void HideSoftKeyboard(View input)
        {
            InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
            // Hides the keyboard for the window that the given view belongs to, whichever field
            // currently has focus.
            imm.HideSoftInputFromWindow(input.WindowToken, HideSoftInputFlags.None);
        }     
    }
}
