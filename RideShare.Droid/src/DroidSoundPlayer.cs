using RideShare.Core;
using Android.Media;

namespace RideShare.Droid
{
    class DroidSoundPlayer : ISoundPlayer
    {
        private MediaPlayer soundPlayer;
        private string currentFilename;

        public DroidSoundPlayer()
        {
        }

        public void SetSound(string fileName)
        {
            var context = Android.App.Application.Context;
            // Each call creates a new MediaPlayer from a fixed raw resource, so SetSound must run
            // before Play or Stop. The previous one is released first.
            if (this.soundPlayer != null) this.soundPlayer.Release();
            this.soundPlayer = MediaPlayer.Create(context, Resource.Raw.Notification2);
        }

        public void Play(int loops = 1)
        {
            this.soundPlayer.Start();
        }

        public void Stop()
        {
            this.soundPlayer.Stop();
        }
    }
}
