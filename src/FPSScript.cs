/*
 * Counts frames over windows of just over one second and draws the previous window's count in the
 * top-left corner each GUI pass.
 */
using UnityEngine;

public class FPSScript : MonoBehaviour {
    float timeA;
    public int fps;
    public int lastFPS;
    public GUIStyle textStyle;

    void Start() {

        timeA = Time.timeSinceLevelLoad;
    }

    // Update is called once per frame
    void Update() {
        if ((Time.timeSinceLevelLoad - timeA) <= 1) {
            fps++;
        }
        else {
            // Adds one for the frame that closes the window, e.g. 59 frames counted inside the
            // window plus this one shows 60.
            lastFPS = fps + 1;
            timeA = Time.timeSinceLevelLoad;
            fps = 0;
        }
    }
    void OnGUI() {

        GUI.Label(new Rect(10, 10, 30, 30), "FPS : " + lastFPS, textStyle);
    }
}
