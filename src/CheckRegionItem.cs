using UnityEngine;

public class CheckRegionItem : MonoBehaviour {
	/// <summary>
	/// True while a dance key is inside the press region. ExitItem is raised when a key leaves it;
	/// Main lowers it.
	/// </summary>
	public bool EnterItem;
	public bool ExitItem;
	private void OnTriggerEnter2D (Collider2D col) {
		if (col.GetComponent<ActionItem> () != null)
			EnterItem = true;
	}
	private void OnTriggerExit2D (Collider2D col) {
		if (col.GetComponent<ActionItem> () != null) {
			EnterItem = false;
			ExitItem = true;
		}
	}
}
