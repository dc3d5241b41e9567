// Stand-in for the Unity engine's audio (AudioClip, AudioSource); a plain stand-in, not the engine itself: no sound is played.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        // STAND-IN: a blank placeholder clip.
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play() { }
        public void Stop() { }
        public void PlayOneShot(AudioClip oneShot) { }
    }
}
