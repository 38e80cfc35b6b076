using UnityEngine;

public class TrueZones : MonoBehaviour {
	/// <summary>
	/// True from a dance key's enter until its exit; Main also lowers it.
	/// </summary>
	public bool Stay;
	private void OnTriggerEnter2D (Collider2D col) {
		if (col.GetComponent<ActionItem> () != null)
			Stay = true;
	}
	private void OnTriggerExit2D (Collider2D col) {
		if (col.GetComponent<ActionItem> () != null)
			Stay = false;
	}
	public void Show()
	{
		gameObject.SetActive (true);
	}
	public void Hide()
	{
		Stay = false;
		gameObject.SetActive (false);
	}
}
