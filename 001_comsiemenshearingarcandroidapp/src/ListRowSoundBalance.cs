/*
 * List row with a seek bar for the active program's sound balance. GetView binds the bar to the
 * stored value of the program at ActiveProgramNo. Releasing the bar either warns about a connected
 * headset, or saves the value to the program, sends the matching command and shows the volume
 * dialog, possibly after a sound balance alert. The row listens to the player's TonePlayed event
 * and resends the latest value when it differs from the one last sent.
 */
using Android.App;
using Android.Widget;
using Android.Views;
using Common.Core;
using Common.Core.App;
using System;
using ARC.Core;
using Autofac;

namespace com.siemens.hearing.arc.androidapp
{
    [Activity(Label = "ListRowSoundBalance")]
    public class ListRowSoundBalance : IListRow
    {
        readonly Activity _context;

        SeekBar _seekBarSoundBalance;
        /// <summary>
        /// waitingVolumeValue is the last value the user set, and playedVolumeValue is the last
        /// value sent. HandleTonePlayed compares the two.
        /// </summary>
        int waitingVolumeValue;
        int playedVolumeValue;
        HIProgram selectedProgram;

        /// <summary>
        /// Static and shared across rows. It is created on first need in the stop-touch handler and
        /// reused after that.
        /// </summary>
        public static Android.App.Dialog _soundBalanceDialog;

        CustomDialog _customDialog;
        /// <summary>
        /// Clears every existing tone-played handler before adding its own, so only the most
        /// recently built balance row receives TonePlayed. The shared dialog of an earlier row is
        /// dropped, as it belongs to an earlier screen.
        /// </summary>
        public ListRowSoundBalance(Activity context)
        {
            _context = context;
            _soundBalanceDialog = null;

            ResolveContainerObjects();

            Player.ClearTonePlayerHandlers();
            Player.TonePlayed += HandleTonePlayed;
        }

        private void ResolveContainerObjects()
        {
            // Create a lifetime scope for the resolution.
            using (ILifetimeScope scope = IoC.IoCContainer.BeginLifetimeScope())
            {
                _customDialog = scope.Resolve<CustomDialog>();
            }
        }

        public View GetView(View convertView)
        {
            View view;
            view = convertView ?? _context.LayoutInflater.Inflate(Resource.Layout.ListRowSoundBalance, null);

            var programs = ProgramManager.GetPrograms();
            // ActiveProgramNo is 1-based: program number 1 reads index 0.
            selectedProgram = programs[ConfigurationManager.Instance.ActiveProgramNo - 1];

            // The seek bar is bound on every view given. The unsubscribe before subscribing
            // keeps the handler from being added twice.
            _seekBarSoundBalance = view.FindViewById<SeekBar>(Resource.Id.seekbar_soundbalance);
            _seekBarSoundBalance.StopTrackingTouch -= SeekBarSoundBalanceStopTrackingTouch;
            _seekBarSoundBalance.StopTrackingTouch += SeekBarSoundBalanceStopTrackingTouch;
            TextView _textViewSoundBalanceLeftText = view.FindViewById<TextView>(Resource.Id.textview_leftTitle);
            _textViewSoundBalanceLeftText.Text = _context.Resources.GetString(Resource.String.NewSoundBalanceLState);
            _textViewSoundBalanceLeftText.Typeface = RCFontManager.Body;

            TextView _textViewSoundBalanceRightText = view.FindViewById<TextView>(Resource.Id.textview_rightTitile);
            _textViewSoundBalanceRightText.Text = _context.Resources.GetString(Resource.String.NewSoundBalanceRState);
            _textViewSoundBalanceRightText.Typeface = RCFontManager.Body;
            _seekBarSoundBalance.Progress = selectedProgram.SBValue;
            SetContentDescriptionSeekbar();
            return view;
        }

        void SeekBarSoundBalanceStopTrackingTouch(object sender, SeekBar.StopTrackingTouchEventArgs e)
        {
            // With a headset connected, only the alert is shown. The value is neither saved nor
            // sent, though the bar keeps its new position.
            if (AppBaseActivity.IsHeadsetConnected()) {
                _customDialog.ShowHeadsetAlert(_context);
            } else {
                // The alert is skipped when configuration blocks it or when the performance level
                // is PLXP or PLPSL3.
                if (!ConfigurationManager.Instance.IsSoundBalanceAlertBlocked && ConfigurationManager.Instance.PerformanceLevelSelected != PerformanceLevelType.PLXP && ConfigurationManager.Instance.PerformanceLevelSelected != PerformanceLevelType.PLPSL3) {
                    if (_soundBalanceDialog == null) {
                        _soundBalanceDialog = _customDialog.SoundBalanceDialog(_context);
                    }
                    _soundBalanceDialog.SetCanceledOnTouchOutside(false);
                    _soundBalanceDialog.Show();
                }
                // Saved to the program before sending, so the next GetView reads the value the bar
                // shows.
                var value = _seekBarSoundBalance.Progress;
                selectedProgram.SBValue = value;

                ProgramManager.SaveProgram(selectedProgram);
                waitingVolumeValue = value;
                SendSBValue(value);
            }
            SetContentDescriptionSeekbar();
        }

        void SetContentDescriptionSeekbar()
        {
            // Encodes the range ends and the current value. For example, progress 7 gives
            // "0_7_15".
            _seekBarSoundBalance.ContentDescription = "0_" + _seekBarSoundBalance.Progress + "_15";
        }

        public int GetViewType()
        {
            return ListViewItemsType.SoundBalance;
        }

        public long GetId()
        {
            return ListViewItemsId.MoreScreen.SounBalance;
        }

        void HandleTonePlayed()
        {

            // Only a value that has not been sent yet is resent.
            if (waitingVolumeValue != playedVolumeValue)
            {
                SendSBValue(waitingVolumeValue);
            }
        }
        void SendSBValue(int value)
        {
            playedVolumeValue = value;
            // The progress value indexes the command list, so it must stay within that list's
            // length. The entry is cast to a byte before sending.
            CommandSender.SendCommand((byte)CommandEnumList.GetSoundBalanceVolumeLevelCommandEnumList()[value]);

            VolumeManager.ShowVolumeDialog(_context);

        }
    }
}
