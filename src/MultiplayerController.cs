/*
 * Reports whether this client is the network game's master client.
 */
using UnityEngine;

public class MultiplayerController : MonoBehaviour {

	public bool IsMasterClient() {
		return GameNetwork.IsMasterClient;
	}
}
