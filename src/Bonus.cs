using UnityEngine;

public class Bonus : MonoBehaviour {
	public void ShowBonus()
	{
		gameObject.SetActive (true);
		// Invoke finds HideBonus by its name, so renaming the method stops the one-second hide.
		Invoke ("HideBonus", 1f);
	}
	private void HideBonus()
	{
		gameObject.SetActive (false);
	}
}
