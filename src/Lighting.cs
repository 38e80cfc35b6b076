/*
 * Switches a light object on with a random animator state, or sets state 100 and switches it off.
 */
using UnityEngine;

public class Lighting : MonoBehaviour {
	public Animator lightAnimator;
	private void Start () {
		
	}
	private void Update () {
		
	}
	public void HideLight()
	{
		lightAnimator.SetInteger ("status", 100);
		gameObject.SetActive (false);
	}
	public void ShowLight()
	{
		gameObject.SetActive (true);
		System.Random iSelect = new System.Random ();
		// The upper bound is exclusive, so states run 1 to 8.
		int rNumber = iSelect.Next (1, 9);
		lightAnimator.SetInteger ("status", rNumber);
	}
}
