using UnityEngine;

/// <summary>Marks a ship; its Collider is kept out of its own cannons' rockets.</summary>
public class ShipController : MonoBehaviour {
}
