using UnityEngine;

/// <summary>Marks a unit's state-effects child.</summary>
public class ModelStateEffects : MonoBehaviour {
}
