/*
 * Per-environment settings set in the inspector; Start copies the saved current level for EnvType,
 * indexing PLAYER_DATA.CurrentLevels by the enum value.
 */
using UnityEngine;

public class EpisodeInfo : MonoBehaviour {
    public GameConstants.EnvironmentType EnvType;
    public GameConstants.EpisodeUnlockType UnlockType;
    public bool IsLocked;
    public float UnlockPrice;
    public int CurrentLevel;
    public int TotalLevel = 5;
	
	// Use this for initialization
	void Start () {
        CurrentLevel = GameConstants.PLAYER_DATA.CurrentLevels[(int)EnvType];
    }

    void OnEnable()
    {
    }
}
