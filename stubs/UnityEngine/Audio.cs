// Stand-in of the Unity engine, written for BBQ Dad from the scripts' calls (not Unity's code):
// sound. There is no speaker here: an AudioSource prints what it plays, when, and at what volume.
using System.Globalization;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        bool playing;
        double scheduledTime = -1;

        public void Play()
        {
            Report(clip, AudioSettings.dspTime);
            playing = true;
        }

        public void Stop()
        {
            if (playing)
                Engine.Log(At(AudioSettings.dspTime) + gameObject.name + " stops " + clip.name);
            playing = false;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Report(oneShot, AudioSettings.dspTime);
        }

        // the clip starts when AudioSettings.dspTime reaches time
        public void PlayScheduled(double time)
        {
            scheduledTime = time;
        }

        internal void Tick()
        {
            if (scheduledTime >= 0 && AudioSettings.dspTime >= scheduledTime)
            {
                Report(clip, scheduledTime);
                playing = true;
                scheduledTime = -1;
            }
        }

        void Report(AudioClip played, double time)
        {
            Engine.Log(At(time) + gameObject.name + " plays " + played.name + " (volume " + volume.ToString(CultureInfo.InvariantCulture) + ")");
        }

        static string At(double time)
        {
            return "[audio " + time.ToString("0.00", CultureInfo.InvariantCulture) + "] ";
        }
    }

    public static class AudioSettings
    {
        // moves on with the frames
        public static double dspTime { get; internal set; }
    }
}
