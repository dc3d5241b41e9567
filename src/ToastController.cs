using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a message in its Text for a short or long time.
/// </summary>
public class ToastController : MonoBehaviour {

	public enum TIME { ShortDuration, LongDuration }

	public Text Message;

	public void ShowToast(string message, TIME time) {
		Message.text = message;
		Message.gameObject.SetActive(true);
		CancelInvoke("HideToast");
		Invoke("HideToast", time == TIME.ShortDuration ? 2f : 3.5f);
	}

	void HideToast() {
		Message.gameObject.SetActive(false);
	}
}
