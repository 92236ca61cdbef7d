/*
 * Builds the app's dialogs: volume adjustment, sound-balance notice, headset,
 * permission-to-settings, high-frequency warning, missing account, missing email app and
 * rate-the-app. All but the sound-balance dialog are kept in the single _dialog field, so each new
 * one replaces the previous reference. Most builders first call DismissDialogBox to close what
 * that field held. Button handlers write flags or states on ConfigurationManager.Instance, such as
 * blocking later volume or sound-balance alerts or recording the rating choice. They also clear
 * the static dialog references held by VolumeManager and ListRowSoundBalance. The volume and
 * sound-balance builders return their dialog for the caller to show; the other builders show it
 * themselves.
 */
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Content.PM;
using Android.Net;
using Android.App;
using Android.Views;
using ARC.Core;

namespace com.siemens.hearing.arc.androidapp
{
	public class CustomDialog
	{
		/// <summary>
		/// Current general dialog; assigned by every builder except SoundBalanceDialog, and set to
		/// null by DismissDialogBox and by the volume buttons.
		/// </summary>
		Android.App.Dialog _dialog;
		/// <summary>
		/// Kept apart from _dialog, so DismissDialogBox never closes it; only its own buttons
		/// cancel and clear it.
		/// </summary>
		Android.App.Dialog _soundBalanceDialog;

        /// <summary>
        /// The high-frequency alert's OK handler calls Invoke directly, so a subscriber must be
        /// attached before that alert is shown.
        /// </summary>
        public System.EventHandler<System.EventArgs> AplhaWarningOkClick;

		#region private functions
		public CustomDialog()
		{
		}

		/// <summary>
		/// The context is cast to Activity, so it must be one. A null context, or an activity that
		/// is already finishing, leaves _dialog untouched and still set.
		/// </summary>
		public void DismissDialogBox(Context context)
		{
			if (context != null)
			{
				if (!((Activity)context).IsFinishing)
				{					
					if (_dialog != null)
					{						
						_dialog?.Dismiss();
						_dialog = null;
					}
				}
			}

		}

		/// <summary>
		/// Dismisses but keeps the reference, so IsShowingAlertDialog becomes false while
		/// ReturnTheAlertDialog still returns the old dialog.
		/// </summary>
		public void DismissDialog()
		{
			if (_dialog != null)
			{
				_dialog?.Dismiss();
			}
		}
		#endregion

		public Android.App.Dialog ReturnTheAlertDialog()
		{
			return _dialog;
		}

		/// <summary>
		/// Returns false when no dialog is stored.
		/// </summary>
		public bool IsShowingAlertDialog()
		{
			if (_dialog != null)
			{
				return _dialog.IsShowing;
			}
			return false;
		}

		public bool IsShowingSoundBalanceDialog()
		{
			if (_soundBalanceDialog != null)
			{
				return _soundBalanceDialog.IsShowing;
			}
			return false;
		}

		/// <summary>
		/// Builds without showing and without dismissing any earlier dialog; the caller must call
		/// Show. The header and message keep the layout's own text, and the No thanks button is
		/// hidden.
		/// </summary>
		public Android.App.Dialog VolumeLowDialog(Context context)
		{
			_dialog = new Android.App.Dialog(context);
			_dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
			_dialog.SetContentView(Resource.Layout.alert_volume);
			var textViewheader = _dialog.FindViewById<TextView>(Resource.Id.btnSkip);
			textViewheader.Typeface = RCFontManager.BodyBold;
			var textViewMessage = _dialog.FindViewById<TextView>(Resource.Id.txtDescription);
			textViewMessage.Typeface = RCFontManager.Body;
			var seekBarVolume = _dialog.FindViewById<SeekBar>(Resource.Id.seekBarVolume);

			// The bar starts at the current volume; the minus and plus images step it by one and
			// stop at 0 and at Max.
			seekBarVolume.Progress = VolumeManager.GetVolume();
			var decreaseImage = _dialog.FindViewById<ImageView>(Resource.Id.imgVolumeMin);
			decreaseImage.Click += (a, e) =>
			{
				if (seekBarVolume.Progress > 0)
                {
                    seekBarVolume.Progress--;
				}

			};
			var increaseImage = _dialog.FindViewById<ImageView>(Resource.Id.imgVolumeMax);
			increaseImage.Click += (a, e) =>
			{
                if (seekBarVolume.Progress < seekBarVolume.Max)
                {
                    seekBarVolume.Progress++;
				}
			};

			var btnSetVolume = _dialog.FindViewById<Button>(Resource.Id.btnSetVolume);
			btnSetVolume.Typeface = RCFontManager.Body;
			// Clears VolumeManager's dialog reference, applies the chosen level, then cancels and
			// clears _dialog.
			btnSetVolume.Click += (a, e) =>
			{
				VolumeManager.dialog = null;
				ApplyVolume(seekBarVolume.Progress);
				_dialog.Cancel();
				_dialog = null;
			};

			var btnNoThanks = _dialog.FindViewById<Button>(Resource.Id.btnNoThanks);
			btnNoThanks.Visibility = ViewStates.Gone;
			seekBarVolume.BringToFront();
			return _dialog;
		}

		/// <summary>
		/// Returns null once the user has chosen No thanks, so callers must check the result before
		/// showing it.
		/// </summary>
		public Android.App.Dialog VolumeMaxDialog(Context context)
		{
			if (!ConfigurationManager.Instance.IsMaxVolumeAlertBlocked)
			{
				_dialog = new Android.App.Dialog(context);
				_dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
				_dialog.SetContentView(Resource.Layout.alert_volume);
				var textViewHeader = _dialog.FindViewById<TextView>(Resource.Id.btnSkip);
				textViewHeader.Text = context.GetString(Resource.String.customvolume_headline);
				textViewHeader.Typeface = RCFontManager.BodyBold;
				var textViewMessage = _dialog.FindViewById<TextView>(Resource.Id.txtDescription);
				textViewMessage.Text = context.GetString(Resource.String.customvolume_bodytext);
				textViewMessage.Typeface = RCFontManager.Body;
				var seekBarVolume = _dialog.FindViewById<SeekBar>(Resource.Id.seekBarVolume);
				seekBarVolume.Progress = VolumeManager.GetVolume();
				// Set once from the starting volume; later bar moves do not update it.
				SetContentDescriptionSeekbar(seekBarVolume);
				var decreaseImage = _dialog.FindViewById<ImageView>(Resource.Id.imgVolumeMin);
				decreaseImage.Click += (a, e) =>
				{
					if (seekBarVolume.Progress > 0)
                    {
                        seekBarVolume.Progress--;
					}

				};
				var increaseImage = _dialog.FindViewById<ImageView>(Resource.Id.imgVolumeMax);
				increaseImage.Click += (a, e) =>
				{
                    if (seekBarVolume.Progress < seekBarVolume.Max)
                    {
                        seekBarVolume.Progress++;
					}
				};
				var btnSetVolume = _dialog.FindViewById<Button>(Resource.Id.btnSetVolume);
				btnSetVolume.Typeface = RCFontManager.Body;
				btnSetVolume.Click += (a, e) =>
				{
					VolumeManager.dialog = null;
					ApplyVolume(seekBarVolume.Progress);
					_dialog.Cancel();
					_dialog = null;
				};

				var btnNoThanks = _dialog.FindViewById<Button>(Resource.Id.btnNoThanks);
				btnNoThanks.SetText(Resource.String.customvolume_noTanksButton);
				btnNoThanks.Typeface = RCFontManager.Body;
				btnNoThanks.Visibility = ViewStates.Visible;
				btnNoThanks.Click += delegate
				{
					// After this, every later call to VolumeMaxDialog returns null.
					ConfigurationManager.Instance.IsMaxVolumeAlertBlocked = true;
					_dialog.Cancel();
					_dialog = null;
				};
				seekBarVolume.BringToFront();
				return _dialog;
			}
			return null;
		}

        private void SetContentDescriptionSeekbar(SeekBar seekBar)
        {
            // Example: progress 7 gives "0_7_15".
            seekBar.ContentDescription = "0_" + seekBar.Progress + "_15";
        }

		/// <summary>
		/// Closes the general dialog first. The message's first paragraph depends on the brand, and
		/// any other brand keeps the default text set above. Example: WSA gives the WS body1 text,
		/// a blank line, then body2.
		/// </summary>
		public Android.App.Dialog SoundBalanceDialog(Context context)
		{
			DismissDialogBox(context);

			_soundBalanceDialog = new Android.App.Dialog(context);
			_soundBalanceDialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
			_soundBalanceDialog.SetContentView(Resource.Layout.alert_soundBalance);
			var textViewheader = _soundBalanceDialog.FindViewById<TextView>(Resource.Id.textViewTitle);
			textViewheader.Typeface = RCFontManager.Headline;
			textViewheader.SetText(Resource.String.soundbalance_title);

			var textViewMessage = _soundBalanceDialog.FindViewById<TextView>(Resource.Id.txtDescription);
			textViewMessage.Typeface = RCFontManager.Body;
			var messageText = context.GetString(Resource.String.soundbalance_body1) + "\n\n" + context.GetString(Resource.String.soundbalance_body2);

			switch (ConfigurationManager.Instance.ConnexsubBrands)
            {
                case EnumBrandCode.SIE:
					messageText = context.GetString(Resource.String.soundbalance_body1) + "\n\n" + context.GetString(Resource.String.soundbalance_body2);
					break;
				case EnumBrandCode.WSA:
					messageText = context.GetString(Resource.String.soundbalance_WS_body1) + "\n\n" + context.GetString(Resource.String.soundbalance_body2);
					break;
				case EnumBrandCode.UNI:
					messageText = context.GetString(Resource.String.soundbalance_UNI_body1) + "\n\n" + context.GetString(Resource.String.soundbalance_body2);
					break;
            }
			textViewMessage.Text = messageText;

			var btnCancel = _soundBalanceDialog.FindViewById<Button>(Resource.Id.btnCancel);
			btnCancel.Typeface = RCFontManager.Body;
			btnCancel.Click += (a, e) =>
			{
// Clears the row's static reference so that it can build the dialog again.
ListRowSoundBalance._soundBalanceDialog = null;
				_soundBalanceDialog.Cancel();
				_soundBalanceDialog = null;
			};

			var btnOK = _soundBalanceDialog.FindViewById<Button>(Resource.Id.btnOK);
			btnOK.Typeface = RCFontManager.Body;
			btnOK.Click += delegate
			{
				ListRowSoundBalance._soundBalanceDialog = null; 
                // Only OK blocks future sound-balance alerts; Cancel just closes this one.
                ConfigurationManager.Instance.IsSoundBalanceAlertBlocked = true;
				_soundBalanceDialog.Cancel();
				_soundBalanceDialog = null;
			};
			return _soundBalanceDialog;
		}

		void ApplyVolume(int volumeLevel)
		{
			VolumeManager.SetVolume(volumeLevel);
		}
		

		public void ShowHeadsetAlert(Context context)
		{
			DismissDialogBox(context);

			AlertDialog.Builder alert = new AlertDialog.Builder(context)
					.SetPositiveButton(context.GetString(Resource.String.alert_ok), delegate
					{
						DismissDialogBox(context);
					}).SetMessage(context.GetString(Resource.String.settings_hearing_aid)).SetTitle(context.GetString(Resource.String.bluetooth_view_link));
					

			// Replaces the stored reference so a later DismissDialogBox can close this alert.
			_dialog = alert.Create();
			_dialog.Show();
		}

		public void ShowCustomPermissionAlert(Context context, string permissionMessage, int requestAppSettings)
		{
			DismissDialogBox(context);

			AlertDialog.Builder alert = new AlertDialog.Builder(context)
					.SetPositiveButton(context.GetString(Resource.String.alert_settings), delegate
					{
						DismissDialogBox(context);
						// Opens this app's page in system settings. The result comes back to the
						// calling activity's OnActivityResult with requestAppSettings as its
						// request code.
						Intent settingsIntent = new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings, Uri.Parse("package:" + context.PackageName))
						.AddCategory(Intent.CategoryDefault);
						((Activity)context).StartActivityForResult(settingsIntent, requestAppSettings);
					}).SetMessage(permissionMessage).SetTitle(context.GetString(Resource.String.permission_dialogtitle));
			// Not cancelable, so the only way out is the Settings button.
			alert.SetCancelable(false);

			_dialog = alert.Create();
			_dialog.Show();
		}

		//Function to show an alert for the user to go to the application settings and change the permission manually.
		public void ShowCustomMigrationPermissionAlert(Context context, string permissionMessage, int requestAppSettings)
		{
			DismissDialogBox(context);

			AlertDialog.Builder alert = new AlertDialog.Builder(context)
					.SetPositiveButton(context.GetString(Resource.String.alert_settings), delegate
					{
						DismissDialogBox(context);
						// Reaches the same settings page by building the action and a package Uri
						// from parts, without adding the default category.
						Intent settingsIntent = new Intent();
						settingsIntent.SetAction("android.settings.APPLICATION_DETAILS_SETTINGS");
						Uri uri = Uri.FromParts("package",
						context.PackageName, null);
						settingsIntent.SetData(uri);

						((Activity)context).StartActivityForResult(settingsIntent, requestAppSettings);
					}).SetMessage(permissionMessage).SetTitle(context.GetString(Resource.String.permission_dialogtitle));
			alert.SetCancelable(false);

			_dialog = alert.Create();
			_dialog.Show();
		}

		public void ShowAlphaAlert(Context context)
		{
			DismissDialogBox(context);

			AlertDialog.Builder alert = new AlertDialog.Builder(context)
			.SetPositiveButton(context.GetString(Resource.String.alert_ok), delegate (object sender, DialogClickEventArgs args)
			{
				// Passes the click through to the subscriber and does not dismiss the dialog here.
				AplhaWarningOkClick.Invoke(sender, args);
			}).SetMessage(context.GetString(Resource.String.alpww_highfrenq_body)).SetTitle((context.GetString(Resource.String.alpww_highfrenq_headline)));
			alert.SetCancelable(false);

			_dialog = alert.Create();
			_dialog.Show();
		}

		public void ShowNoAccountsConfiguredAlert(Context context)
		{
			DismissDialogBox(context);
			AlertDialog.Builder alert = new AlertDialog.Builder(context);
			alert.SetTitle(context.GetString(Resource.String.title_no_accounts));
			alert.SetMessage(context.GetString(Resource.String.no_accounts));
			alert.SetPositiveButton(context.GetString(Resource.String.alert_ok), delegate
			{
				DismissDialogBox(context);
				// Closes the alert, then opens the system add-account screen.
				context.StartActivity(new Intent(Android.Provider.Settings.ActionAddAccountSettings));
			});
			alert.SetCancelable(true);
			_dialog = alert.Create();
			_dialog.Show();
		}

		public void ShowNoEmailClientInstalledAlert(Context context)
		{

			DismissDialogBox(context);
			AlertDialog.Builder alert = new AlertDialog.Builder(context);
			alert.SetPositiveButton(context.Resources.GetString(Resource.String.alert_ok), delegate
			{
				DismissDialogBox(context);
			});
			alert.SetMessage(context.Resources.GetString(Resource.String.app_not_found));
			alert.SetTitle(context.Resources.GetString(Resource.String.title_no_app));
			// Cancelable, so back or an outside tap closes it as well as OK.
			alert.SetCancelable(true);
			_dialog = alert.Create();
			_dialog.Show();



		}

		public void RateTheAppPopup(Context context)
		{
			DismissDialogBox(context);
			// From API 21 the dialog is built with a theme resource id; older versions use the
			// default theme.
			if ((int)Android.OS.Build.VERSION.SdkInt >= 21 /* Build.VERSION_CODES.Lollipop */ )
				_dialog = new Android.App.Dialog(context, 16974394);
			else
            _dialog = new Android.App.Dialog(context);
			_dialog.SetContentView(Resource.Layout.alert_RateApp);
			// The title view is taken from the platform's title id; SetSingleLine(false) lets a
			// long headline wrap.
			var textViewheader = (TextView)_dialog.FindViewById(Android.Resource.Id.Title);
			textViewheader.Typeface = RCFontManager.Body;
			textViewheader.SetSingleLine(false);
			_dialog.SetTitle(Resource.String.alert_rateapp_Headline);
			var textViewMessage = _dialog.FindViewById<TextView>(Resource.Id.txtDescription);
			var btnOk = _dialog.FindViewById<Button>(Resource.Id.btnYes);
			var btnNotNow = _dialog.FindViewById<Button>(Resource.Id.btnNotNow);
			var btnNoThanks = _dialog.FindViewById<Button>(Resource.Id.btnNoThanks);
			textViewMessage.Typeface = RCFontManager.Body;
			btnOk.Typeface = RCFontManager.Body;
			btnNotNow.Typeface = RCFontManager.Body;
			btnNoThanks.Typeface = RCFontManager.Body;
			textViewMessage.SetText(Resource.String.alert_rateapp_Body);
			btnNoThanks.SetText(Resource.String.alert_rateapp_NoThanks);
			btnOk.SetText(Resource.String.alert_rateapp_Yes);
			btnNotNow.SetText(Resource.String.alert_rateapp_NotNow);
			btnNoThanks.Click += delegate
			{
				// No thanks records the state and tracks it but, unlike the other two buttons,
				// does not continue the permission flow.
				ConfigurationManager.Instance.RateTheAppState = RateTheAppState.NoThanks;
				_dialog.Cancel();
				OmnitureTracking.TrackRateApp();
			};

			btnOk.Click += delegate
			{
				RateApplicationManager.LaunchMarket((Activity)context);
				ConfigurationManager.Instance.RateTheAppState = RateTheAppState.RateTheApp;
				// Yes also marks the not-now rating flag on the app instance before continuing the
				// permission flow.
				ARCApp.AppInstance.NotNowRatingSelected = true;
				_dialog.Cancel();
                RateApplicationManager.ProceedWithAppPermissionFlow();
			};

			btnNotNow.Click += delegate
			{
				ConfigurationManager.Instance.RateTheAppState = RateTheAppState.NotNow;
				_dialog.Cancel();
				RateApplicationManager.ProceedWithAppPermissionFlow();
			};
			_dialog.Show();
		}
	}
}
