using UnityEngine;
using UnityEngine.UI;

public class CoinPanel : MonoBehaviour {
	public Text txtCoin;
	public Image buyCoinPanel;
	private int coin;
	private int shownCoin;
	private void Start () {
		coin = GetCoin ();
		shownCoin = coin;
		txtCoin.text = coin.ToString ();
	}
	private void Update () {
		// The shown number counts up to the balance.
		if (shownCoin < coin) {
			// Each frame closes a tenth of the gap, at least 1, so counting from 0 to 100 shows
			// 10, 19, 27 and so on.
			shownCoin += System.Math.Max (1, (coin - shownCoin) / 10);
			txtCoin.text = shownCoin.ToString ();
		}
	}
	public int GetCoin()
	{
		int iValue = 0;
		// A missing key or text that does not parse gives 0.
		if (PlayerPrefs.HasKey ("tvl16"))
			int.TryParse (Hashing.Decrypt (PlayerPrefs.GetString ("tvl16"), true), out iValue);
		return iValue;
	}
	public void SetCoin(int _coin)
	{
		PlayerPrefs.SetString ("tvl16", Hashing.Encrypt (_coin.ToString (), true));
		coin = _coin;
		shownCoin = _coin;
		txtCoin.text = _coin.ToString ();
	}
	public void DecCoin(int _coin)
	{
		SetCoin (GetCoin () - _coin);
	}
	/// <summary>
	/// The new balance is saved at once, but coin is left above shownCoin so Update counts up to
	/// it.
	/// </summary>
	public void StartCounterAnimation(int _coin)
	{
		shownCoin = GetCoin ();
		coin = shownCoin + _coin;
		PlayerPrefs.SetString ("tvl16", Hashing.Encrypt (coin.ToString (), true));
	}
	public void BuyCoinPanelShow()
	{
		buyCoinPanel.gameObject.SetActive (true);
	}
}
