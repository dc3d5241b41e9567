using UnityEngine;
using UnityEngine.UI;

public class EpisodePanelData : MonoBehaviour {

	public int EpiNum;
	public Text Title;
	public GameObject ActivePanel, InActivePanel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The title shows the number as given, so 3 gives "EPISODE 3".
	/// </summary>
	public void initialize(int i){
		EpiNum = i;
		Title.text = "EPISODE " + i;
	}

	/// <summary>
	/// Only swaps the panels; nothing here locks an episode again.
	/// </summary>
	public void UnlockEpisode()
	{
		InActivePanel.SetActive(false);
		ActivePanel.SetActive(true);
	}
}
