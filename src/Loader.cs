/*
 * Loads the Menu scene once two seconds of scaled time have passed; the other calls clear all
 * PlayerPrefs, clear one key, or pass 100000 to CoinPanel.SetCoin.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loader : MonoBehaviour {
	public CoinPanel coinPanel;
	private float timer;
	void Start () {
	}
	void Update () {
		timer += Time.deltaTime;
		if (timer >= 2)
			SceneManager.LoadScene ("Menu");
	}
	public void DeleteAll()
	{
		PlayerPrefs.DeleteAll ();
	}
	public void CoinUp()
	{
		coinPanel.SetCoin (100000);
	}
	public void CoinDelete()
	{
		PlayerPrefs.DeleteKey ("tvl16");
	}
}
