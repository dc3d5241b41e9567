using UnityEngine;

public class destroyAfter : MonoBehaviour
{
    public float secondsToDestroy;

    //use this for initialization
    void Start()
    {
        // The whole object is destroyed once secondsToDestroy seconds have passed after Start;
        // zero destroys it at the end of this frame.
        Destroy(gameObject, secondsToDestroy);
    }

    //update is called once per frame
    void Update()
    {
    }
}
