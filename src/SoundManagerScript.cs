using UnityEngine;

/// <summary>
/// Plays the menu sounds and the troop sounds. The clips are given by the scene.
/// </summary>
public class SoundManagerScript : MonoBehaviour {

	public enum MiscellaneousSound { Next, Back, ButtonOpen, buy, Hammer, ButtonBack }

	/// <summary>
	/// One category's troop clips, each array indexed by troop index (troop_type - 1).
	/// </summary>
	[System.Serializable]
	public class TroopClips {
		public AudioClip[] Walk, Attack, HitImpact, Death;
	}

	// Indexed by MiscellaneousSound.
	public AudioClip[] MiscellaneousClips;
	// Indexed by category - 1.
	public TroopClips[] CategoryClips;

	// Plays on this object's own AudioSource.
	public void playSound(MiscellaneousSound sound) {
		AudioSource source = GetComponent<AudioSource>();
		source.clip = MiscellaneousClips[(int)sound];
		source.Play();
	}

	public void playSound(MiscellaneousSound sound, AudioSource audioSource) {
		audioSource.PlayOneShot(MiscellaneousClips[(int)sound]);
	}

	public void playSound(GameConstants.TroopCategoryType category, int troopIndex, GameConstants.TroopSoundType type, AudioSource audioSource) {
		TroopClips clips = CategoryClips[(int)category - 1];
		AudioClip[] list = type == GameConstants.TroopSoundType.Walk ? clips.Walk : type == GameConstants.TroopSoundType.Attack ? clips.Attack : type == GameConstants.TroopSoundType.HitImpact ? clips.HitImpact : clips.Death;
		audioSource.PlayOneShot(list[troopIndex]);
	}

	public void setLoop(bool loop) {
		GetComponent<AudioSource>().loop = loop;
	}
}
