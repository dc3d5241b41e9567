using System.Collections.Generic;
using UnityEngine;

public class GunsUnlockData : MonoBehaviour {

    public static int maxKeys = 10;

    /// <summary>
    /// Keys are unlock keys mapped to an unlock state; a value of 1 marks the gun as unlocked from
    /// the start.
    /// </summary>
    public static Dictionary<int, int> _GunsUnlockData = new Dictionary<int, int>
    {
        { 1, 1 }, { 2, 1 }, { 3, 1 }, { 4, 1 }, { 13, 1 }, { 14, 1 }, { 15, 1 }, { 16, 1 }, { 26, 1 }, { 27, 1 }, { 28, 1 }, { 29, 1 }
    };

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
