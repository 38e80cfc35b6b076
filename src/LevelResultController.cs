using UnityEngine;

public class LevelResultController : MonoBehaviour {
	public int Coin;
	public CoinPanel coinPanel;
	/// <summary>
	/// Runs when the result panel first shows: the round's coins go to the balance.
	/// </summary>
	private void Start () {
		coinPanel.StartCounterAnimation (Coin);
		Main.SHOWCOIN = true;
	}
}
