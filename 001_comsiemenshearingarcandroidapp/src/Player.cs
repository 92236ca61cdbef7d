using System;

using Common.Core;
using ARC.Core;
using Common.Core.AppCenter;
using Autofac;

namespace com.siemens.hearing.arc.androidapp
{
    /// <summary>
    /// Plays one encoded PCM tone per call and raises the tone events when half of its frames have
    /// played.
    /// </summary>
    public sealed class Player : IPlayer
    {
        public delegate void TonePlayedHandler();
        public static event TonePlayedHandler TonePlayed;
        public delegate void WidgetTonePlayedHandler();
        public static event WidgetTonePlayedHandler WidgetTonePlayed;
        private Android.Media.Stream _audioStream = Android.Media.Stream.Music;
        private Android.Media.AudioTrack _audioTrack = null;

        private static int playCount;
        private static int releaseCount;
        private static IAppCenterTracker _appCenterTracker;

        public Player()
        {
        }
        /// <summary>
        /// To remove the java.lang.NullPointerException, when TonePlayed is used as AudioTracker Tone completed
        /// this customly written event is used as while we closed the App, this event will be used in inappropriately.
        /// Hence making it null and only using it inthe Test cases of Player.cs.
        /// </summary>
        public static void ClearTonePlayerHandlers()
        {
            TonePlayed = null;
        }
        private void ResolveContainerObjects()
        {
            using (var scope = IoC.IoCContainer.BeginLifetimeScope())
            {
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
            }
        }

        /// <summary>
        /// The tone must be 16-bit mono PCM at the configured sample rate; its byte length is also
        /// used as the buffer size.
        /// </summary>
        public void PlayTone(byte[] tone)
        {
            ResolveContainerObjects();
            try
            {
                _audioTrack = new Android.Media.AudioTrack(_audioStream, ToneGenerationParameters.Instance.SampleRate, Android.Media.ChannelConfiguration.Mono, Android.Media.Encoding.Pcm16bit, tone.Length, Android.Media.AudioTrackMode.Stream);
                // The marker is measured in frames, and one 16-bit mono frame is 2 bytes, so
                // Length / 2 marks the end of the tone. For example, 8000 bytes gives frame 4000.
                _audioTrack.SetNotificationMarkerPosition(tone.Length / 2);
                // The track is released inside its own callback, so the handlers run after the
                // native resources are freed.
                _audioTrack.MarkerReached += (sender, e) =>
                {
                    e.Track.Release();
                    e.Track.Dispose();
                    releaseCount++;
                    if (TonePlayed != null)
                    {
                        TonePlayed();
                    }
                    if (WidgetTonePlayed != null)
                    {
                        WidgetTonePlayed();
                    }
                };

                // In Stream mode the whole buffer is written before Play is called.
                _audioTrack.Write(tone, 0, tone.Length);
                // An uninitialized track is never played and its marker never fires, so it is
                // released here.
                if (_audioTrack.State != Android.Media.AudioTrackState.Uninitialized)
                {
                    _audioTrack.Play();
                    playCount++;
                }
                else
                {
                    _audioTrack.Release();
                    _audioTrack.Dispose();
                }
                _appCenterTracker.TrackEvents("play : " + playCount + " - release : " + releaseCount);
            }

            catch (Exception e)
            {
                _appCenterTracker.TrackException(e);
                throw e;
            }
        }
    }
}
