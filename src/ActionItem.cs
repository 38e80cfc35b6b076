using UnityEngine;

public class ActionItem : MonoBehaviour {
	public int Key1;
	public int Key2;
	public Main.DanceKeyType Type;
	private float speed;
	private bool run;
	/// <summary>
	/// While running, the item moves left by speed every frame, so speed is a distance per frame
	/// rather than per second.
	/// </summary>
	private void Update () {
		if (run)
			transform.position = new Vector3 (transform.position.x - speed, transform.position.y, transform.position.z);
	}
	public void SetIcon(string path)
	{
		GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> (path);
	}
	public void Run(float _speed)
	{
		speed = _speed;
		run = true;
	}
	public void Stop()
	{
		run = false;
	}
	public void Hide()
	{
		gameObject.SetActive (false);
	}
	/// <summary>
	/// The Animator "status" values are 1 for correct, 2 for wrong and 3 for a coin, and the tests
	/// read these numbers back.
	/// </summary>
	public void CorrectAnimation()
	{
		GetComponent<Animator> ().SetInteger ("status", 1);
	}
	public void WrongAnimation()
	{
		GetComponent<Animator> ().SetInteger ("status", 2);
	}
	public void AddCoinAnimation()
	{
		GetComponent<Animator> ().SetInteger ("status", 3);
	}
}
