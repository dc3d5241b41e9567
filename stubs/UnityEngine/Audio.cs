// Stand-in for the Unity engine's audio (AudioClip, AudioSource); a plain stand-in, not the engine itself: no sound is played.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        // STAND-IN: a blank placeholder clip.
        public AudioClip(string name, float length = 0f) { this.name = name; this.length = length; }
        public float length { get; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        bool playing;
        float startTime;

        public bool isPlaying => playing && clip != null && (loop || Time.time - startTime < clip.length);
        public void Play() { playing = true; startTime = Time.time; }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip oneShot) { }
        public void PlayOneShot(AudioClip oneShot, float volumeScale) { }
    }
}
