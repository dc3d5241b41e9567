/*
 * Places the main camera at the preset transform matching the selected environment, both at Start
 * from GameConstants.SelectedEnvironmentType and whenever OnEnvironmentSelected is called.
 */
using UnityEngine;

public class EnvironmentController : MonoBehaviour {

    public GameObject MainCamera;
    public Transform[] CameraPositions;
    // Use this for initialization
    void Start () {
        OnEnvironmentSelected(GameConstants.SelectedEnvironmentType);
        if (GameConstants.CURRENT_LVL == 5)
        {
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnEnvironmentSelected(GameConstants.EnvironmentType type)
    {
        // The enum value is used directly as an index, so CameraPositions must be ordered like
        // EnvironmentType and hold at least as many entries as the largest value used.
        MainCamera.transform.position = CameraPositions[(int)type].position;
        MainCamera.transform.localRotation = CameraPositions[(int)type].localRotation;
    }
}
