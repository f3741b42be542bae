// Stand-in for the Android framework: the media player. Not Android's code. Nothing is heard:
// the host reports which clip starts and stops, and Completion comes on the UI thread when the
// clip's length, read from its WAV header, has passed.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using AndroidHost;

namespace Android.Media
{
    public class MediaPlayer : IDisposable
    {
        readonly string name;
        readonly TimeSpan length;
        bool playing, disposed;
        int plays;

        public event EventHandler Completion;

        MediaPlayer(string file)
        {
            name = Path.GetFileNameWithoutExtension(file);
            length = WavLength(file);
        }

        /// <summary>Null when the raw resource is missing, as on Android.</summary>
        public static MediaPlayer Create(Context context, int resid)
        {
            string file = Host.ResourceFile("Raw", resid, false);
            return file == null ? null : new MediaPlayer(file);
        }

        public void Start()
        {
            Check();
            playing = true;
            int play = ++plays;
            Host.Report("sound: " + name);
            Task.Delay(length).ContinueWith(_ => Host.RunOnUiThread(() =>
            {
                if (!playing || play != plays) return;
                playing = false;
                Completion?.Invoke(this, EventArgs.Empty);
            }));
        }

        public void Stop()
        {
            Check();
            if (!playing) return;
            playing = false;
            Host.Report("sound stopped: " + name);
        }

        public void Release() => Stop();

        public void Dispose() => disposed = true;

        void Check()
        {
            if (disposed) throw new ObjectDisposedException(nameof(MediaPlayer));
        }

        /// <summary>The data chunk's size over the byte rate of the fmt chunk.</summary>
        static TimeSpan WavLength(string file)
        {
            byte[] wav = File.ReadAllBytes(file);
            int byteRate = 0, data = 0;
            for (int at = 12; at + 8 <= wav.Length; at += 8 + BitConverter.ToInt32(wav, at + 4))
            {
                string chunk = System.Text.Encoding.ASCII.GetString(wav, at, 4);
                if (chunk == "fmt ") byteRate = BitConverter.ToInt32(wav, at + 16);
                if (chunk == "data") data = BitConverter.ToInt32(wav, at + 4);
            }
            return TimeSpan.FromSeconds(byteRate == 0 ? 0 : (double)data / byteRate);
        }
    }
}
