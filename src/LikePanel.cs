/*
 * Shows and saves the best like count under PlayerPrefs key "g9". Values are encrypted through
 * Hashing when written and decrypted when read, and the panel's animator states are driven here.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LikePanel : MonoBehaviour {
	public Text txtLike;
	private Animator anim;
	private int like;
	private void Start () {
		anim = GetComponent<Animator> ();
		if (PlayerPrefs.HasKey ("g9"))
			like = GetLike ();
		else
			like = 0;
		txtLike.text = like.ToString ();
	}
	private void Update () {
		
	}
	public void AddLike(int _like)
	{
		// AddLike raises the count, animates it and saves it at once; SetLike only overwrites the
		// saved value and the text.
		like += _like;
		txtLike.text = like.ToString ();
		anim.SetInteger ("status", 1);
		PlayerPrefs.SetString ("g9", Hashing.Encrypt (like.ToString (), true));
	}
	public void SetLike(int _like)
	{
		PlayerPrefs.SetString ("g9", Hashing.Encrypt (_like.ToString (), true));
		txtLike.text = _like.ToString ();
	}
	public int GetLike()
	{
		int iValue = 0;
		if (PlayerPrefs.HasKey ("g9")) {
			string ivalueString = Hashing.Decrypt (PlayerPrefs.GetString ("g9"), true);
			// A stored value that fails to parse leaves iValue at 0, so GetLike returns 0.
			int.TryParse (ivalueString, out iValue); 
			return iValue;
		} else
			return iValue;
	}
	public void GotoIdle()
	{
		anim.SetInteger ("status", 2);
	}
}
