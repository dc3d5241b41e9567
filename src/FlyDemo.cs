/*
 * Swings the object along local z with the cosine of elapsed time. Speed stretches the period to
 * 2π·Speed seconds, Height sets the amplitude, and x and y stay pinned at zero.
 */
using UnityEngine;

public class FlyDemo : MonoBehaviour
{
    Transform t;
    float time;
    public float Speed = 1f;
    public float Height = 1f;

    void Start()
    {
        t = transform;
    }
    void Update()
    {

        time += Time.deltaTime;
        float y = Mathf.Cos(time / Speed);
        t.localPosition = new Vector3(0, 0, y * Height);
    }
}
