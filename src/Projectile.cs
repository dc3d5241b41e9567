using UnityEngine;

/// <summary>The visible body of an arrow, bomb or bolt; knows which side its shot is aimed at.</summary>
public class Projectile : MonoBehaviour {

	public string TargetTag;

	public void setTargetTag(string tag) {
		TargetTag = tag;
	}
}
