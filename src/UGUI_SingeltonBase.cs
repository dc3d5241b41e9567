using UnityEngine;

/// <summary>
/// SingeltonBase for scripts on UI panels.
/// </summary>
public class UGUI_SingeltonBase<T> : SingeltonBase<T> where T : MonoBehaviour {
}
