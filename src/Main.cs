/*
 * Runs one round of a rhythm game: action items spawn on a timer, move at a speed set by how many
 * have spawned, and are answered with one or two matching dance buttons while inside the check
 * region. Pending items sit in lstActionItem oldest first, so index 0 is the one being judged. A
 * correct press scores, plays a dance and removes the item, while a wrong press or a miss costs a
 * life. Static flags let other objects request pause, unpause, end of tutorial or the coin
 * display, and Update acts on each once. On the first run a scripted tutorial replaces the timer,
 * and when lives run out a rewarded video can restore one life before the result screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

using System;
public class Main : MonoBehaviour {
	/// <summary>
	/// Selected dance pack, from 1; it picks the single-key icon set and, for packs 2 to 4, the
	/// coin bonus in Lose and the particle shown on SHOWCOIN.
	/// </summary>
	public static int DANCEPACK = 1;
	/// <summary>
	/// Static request flags; Update clears each one as it acts on it, so a request runs once.
	/// </summary>
	public static bool PAUSE;
	public static bool UNPAUSE;
	public static bool HELPFINISH;
	public static bool SHOWCOIN;
	public Image[] btnDance = new Image[6];
	public Image[] arrResultDetail = new Image[8];
	public Text[] arrResultDetailText = new Text[3];
	public Image[] arrResultKidModeDetail = new Image[2];
	public Image[] percentParticle = new Image[3];
	public Image[] imgHelp = new Image[8];
	/// <summary>
	/// Zones whose Stay marks the coin area; LoadZones shows or hides each one from a 0/1 pattern.
	/// </summary>
	public TrueZones[] trueZones = new TrueZones[14];
	public Animator[] arrLifeAnimation = new Animator[3];
	public AudioSource audio;
	public Bonus bonus;
	public Lighting light;
	public static CharacterName CHARACTER;
	public TrueZones helpZone1;
	public TrueZones helpZone2;
	public TrueZones helpZone3;
	public TrueZones helpZone4;
	public CameraShake cameraShake;
	public Image levelResult;
	public Image resultButton;
	public Text txtMove;
	public Text txtCoinCount;
	public Text txtScoreCount;
	public Text txtHighScore;
	public Text txtCoinPercent;
	public Image pauseMenu;
	public Image imgAddLifeVideo;
	public SpriteRenderer background;
	public CoinPanel coinPanel;
	public LikePanel likePanel;
	public Image coinAddAnimation;
	public Image starGlow;
	public Progress progress;

	public ActionItem actionItem;
	public CheckRegionItem region;
	private ZoneMap zoneMap = new ZoneMap ();
	/// <summary>
	/// Speed passed to each new item's Run and to UnPause; GamePlayDesign raises it as itemCounter
	/// grows.
	/// </summary>
	private float speed = 0.1f;
	/// <summary>
	/// Seconds between spawns outside the tutorial; the first spawn comes after 2 s.
	/// </summary>
	private float generateDuration = 2f;
	private float actionItemTimer;
	public Text txtVideoTimer;
	private float videoTimer;
	/// <summary>
	/// Seconds left on the add-life offer; Update counts it down once per second and calls Lose at
	/// 0.
	/// </summary>
	private int videoCountdownTimer=10;
	private bool hasVideoOffer;
	/// <summary>
	/// Limits the add-life offer to one per loaded scene.
	/// </summary>
	private int showVideoOfferCount=0;
	private DanceKeyType danceKeyType;
	private GenerateDanceType generateDanceType;
	private bool gameOver;
	/// <summary>
	/// True once the head item has been answered; further presses on it are ignored, and a miss is
	/// judged only when this is false at exit.
	/// </summary>
	private bool doTouch ;
	/// <summary>
	/// Three lives, matching arrLifeAnimation; LifeLose animates the icon at the new count.
	/// </summary>
	private int life = 3;
	private int step = 1;
	private bool showStarGlow;
	private bool disableClick;
	private bool kidMode;
	private float dancerPositionX;
	private float dancerPositionY;
	private List<ActionItem> lstActionItem = new List<ActionItem>();
	private ActionItem currentActionItem;
	/// <summary>
	/// Moves scored this round; highLike is the stored best read at start.
	/// </summary>
	private int like;
	private int highLike;
	private int coin;
	/// <summary>
	/// Correct answers since the last bonus or lost life; five in a row trigger a bonus.
	/// </summary>
	private int correctClick;
	private int coinClick;
	/// <summary>
	/// Items spawned this round; GamePlayDesign reads it.
	/// </summary>
	private int itemCounter;
	private GameObject dancer1;
	private GameObject dancer2;
	private bool HelpMode=false;
	/// <summary>
	/// Tutorial step from 1 to 9; it selects the help image, the zone pattern and the forced keys.
	/// </summary>
	private int helpStep=1;
	/// <summary>
	/// Buttons pressed so far for a double item; 0 means not yet pressed, which works because keys
	/// run from 1.
	/// </summary>
	private int key1;
	private int key2;
	/// <summary>
	/// Press counter for a double item; it is reset to 2 after each item, so the next press wraps
	/// to 1 and starts a fresh pair.
	/// </summary>
	private int touchCount;

	//Enums
	public enum DanceKeyType
	{
		Single , Double
	}
	public enum GenerateDanceType
	{
		Single,Double,Random
	}
	/// <summary>
	/// Reads kid mode and first-run state, then loads the scene's look and zones. In the tutorial,
	/// clicks stay disabled until the first help zone pauses play, and ShowHelp spawns the first
	/// item after 2 s.
	/// </summary>
	private void Start () {
		kidMode = Profile.Instance.KidMode;
		// A run count of 0 means first launch, so the tutorial starts.
		if (Profile.Instance.GetRunGameNumber () == 0)
			HelpMode = true;
		if (kidMode) {
			likePanel.gameObject.SetActive (false);
			coinPanel.gameObject.SetActive (false);
		} else
			highLike = likePanel.GetLike ();
		if (HelpMode)
			disableClick = true;
		Invoke ("ShowHelp", 2f);
		txtMove.text = "0";
		dancerPositionX = 0f;
		dancerPositionY = -2.5f;
		LoadUserProfile ();
		LoadDancePack ();
		LoadZones ();	
		ShowDance ("idle");

	}
	/// <summary>
	/// Spawns the first tutorial item with help zone 1 visible; outside the tutorial it does
	/// nothing and leaves spawning to Update.
	/// </summary>
	private void ShowHelp()
	{
		if (HelpMode) {
			helpZone1.gameObject.SetActive (true);
			generateDanceType = GenerateDanceType.Single;
			GenerateDanceItem (generateDanceType);
		}
	}
	/// <summary>
	/// In the user setting list, index 0 picks the background sprite and index 1 the music clip
	/// under Resources/Store.
	/// </summary>
	private void LoadUserProfile()
	{
		List<int> ilst = Profile.Instance.GetUserSetting ();
		background.sprite = Resources.Load<Sprite> ("Store/Location/Location" + ilst[0].ToString ());
		audio.clip = Resources.Load<AudioClip> ("Store/Music/" + ilst[1]);
		audio.Play ();
	}
	/// <summary>
	/// Replaces the dancer with the prefab at Resources path CHARACTER/CHARACTER+v, e.g. Character9
	/// with "p2-4" loads "Character9/Character9p2-4"; any move other than idle also flashes the
	/// lights.
	/// </summary>
	private void ShowDance(string v)
	{
		if (v != "idle")
			light.ShowLight ();
		Destroy (dancer1);
		string path = CHARACTER.ToString () + "/" + CHARACTER + v;
		dancer1 = Instantiate (Resources.Load<GameObject> (path.Trim ()));
		dancer1.SetActive (true);
		// Some characters need their own vertical offset, and the new value stays for later calls.
		if (CHARACTER == CharacterName.Character10 || CHARACTER == CharacterName.Character9) {
			dancerPositionY = -1f;
		}
		if (CHARACTER == CharacterName.Character11 || CHARACTER == CharacterName.Character12) {
			dancerPositionY = -2.9f;
		}
		dancer1.transform.position = new Vector3 (dancerPositionX, dancerPositionY, 0f);
	}
	/// <summary>
	/// Clears doTouch for the next item and applies a new 0/1 zone pattern, using the scripted
	/// pattern for the current step in the tutorial.
	/// </summary>
	private void LoadZones()
	{
		doTouch = false;
		int [] zones=null;
		if (HelpMode)
			zones = zoneMap.GetHelpZone (helpStep);
		else
			zones = zoneMap.GetZone ();
		for (int i = 0; i < zones.Length; i++) {
			if (zones [i] == 1)
				trueZones [i].Show ();
			else
				trueZones [i].Hide ();
		}
	}
	private void Update () {
		if(HELPFINISH)
		{
			HELPFINISH = false;
			FinishHelp();
		}
		// While an item sits in a help zone, items stop and clicks are re-enabled so the player
		// can answer; HelpManager clears Stay to release this.
		if (HelpMode) {
			if (helpZone1.Stay) {
				PauseGame (false);
				imgHelp [helpStep - 1].gameObject.SetActive (true);
			}
			if (helpZone2.Stay) {
				PauseGame (false);
				imgHelp [helpStep - 1].gameObject.SetActive (true);
			}
			if (helpZone3.Stay) {
				PauseGame (false);
				imgHelp [helpStep - 1].gameObject.SetActive (true);
			}
		}
		// A pause request stops everything else for this frame.
		if (PAUSE) {
			PAUSE = false;
			PauseGame (true);
			return;
		} else if (UNPAUSE) {
			UNPAUSE = false;
			UnPause ();
		}
		if (SHOWCOIN) {
			SHOWCOIN = false;
			// Packs 2 to 4 map to percentParticle entries 0 to 2.
			if (DANCEPACK >= 2 && !kidMode) {
				percentParticle[DANCEPACK - 2].gameObject.SetActive (true);
			}
			if (coin > 0)
				coinAddAnimation.gameObject.SetActive (true);
		}
		// During the add-life offer the round is frozen: there is no spawning or judging, only the
		// 10 s countdown.
		if (hasVideoOffer) {
			
			if (videoCountdownTimer == 0) {
				imgAddLifeVideo.gameObject.SetActive (false);
				hasVideoOffer = false;
				Lose ();
			} else {
				videoTimer += Time.deltaTime;
				if (videoTimer >= 1) {
					videoTimer = 0;
					videoCountdownTimer--;
				}
				txtVideoTimer.text = videoCountdownTimer.ToString ();
			}
			return;
		}
		if (gameOver)
			return;
		actionItemTimer += Time.deltaTime;
		// In the tutorial, items come only from HelpZoneChecker, when the previous item leaves.
		if (actionItemTimer >= generateDuration && !HelpMode) {
			generateDanceType = GenerateDanceType.Random;
			if (kidMode)
				generateDanceType = GenerateDanceType.Single;
			GenerateDanceItem (generateDanceType);
			actionItemTimer = 0f;
		}
		// The progress bar shows only while the item in the region overlaps a coin zone.
		if (region.EnterItem) {
			if (CheckInCoinZone ())
				progress.Show (); else
				progress.Hide ();
		}
		// The head item left the region, so the double-key state is reset; if it was never
		// answered it is removed and costs a life, and then new zones load.
		if (region.ExitItem) {
			// In the tutorial the next item spawns here, and since helpStep only advances on a
			// correct press, a missed item comes back with the same keys.
			if (HelpMode)
				HelpZoneChecker ();
			key1 = 0;
			key2 = 0;
			touchCount = 2;
			region.ExitItem = false;
			progress.Hide ();
			if (!doTouch) {
				
				lstActionItem.RemoveAt (0);
				LifeLose ();
			}
			LoadZones ();
		}
	}
	#region "-Touch-"
	/// <summary>
	/// Judges a press against lstActionItem[0], only while an item is in the region, unanswered,
	/// and clicks are enabled; in the tutorial a wrong press is ignored.
	/// </summary>
	private void GetTouchedButton(int id)
	{
		if (!region.EnterItem || doTouch || disableClick)
			return;
		if (lstActionItem [0].Type == DanceKeyType.Single) {//Single Key
			if (lstActionItem [0].Key1 == id) {
				if (HelpMode)
					HelpManager ();
				CalculateScore ();
				ShowDance ("p" + DANCEPACK  + "-" + lstActionItem [0].Key1);
				doTouch = true;
				lstActionItem.RemoveAt (0);
			} else if (!HelpMode) {
				lstActionItem [0].WrongAnimation ();
				doTouch = true;
				lstActionItem.RemoveAt (0);
				LifeLose ();
			}
		} else//Double key
		{
			// Presses fill key1 and then key2, and a third press starts a new pair; e.g. for an
			// item 2+5, pressing 5 then 2 matches, since either order counts.
			touchCount++;
			if (touchCount == 3) {
				key1 = 0;
				key2 = 0;
				touchCount = 1;
			}
			switch (touchCount) {
			case 1:
				key1 = id;
				break;
			case 2:
				key2 = id;
				break;
			}
			if (key1 != 0 && key2 != 0) {
				if ((key1 == lstActionItem [0].Key1 && key2 == lstActionItem [0].Key2) ||
				    (key1 == lstActionItem [0].Key2 && key2 == lstActionItem [0].Key1)) {
					if (HelpMode)
						HelpManager ();
					CalculateScore ();
					// Double-key dances use pack 1 names, e.g. "p1-25".
					ShowDance ("p1-" + lstActionItem [0].Key1 + lstActionItem [0].Key2.ToString ());
					lstActionItem.RemoveAt (0);
					doTouch = true;
					key1 = 0;
					key2 = 0;
					touchCount = 2;
				} else if (!HelpMode) {
					lstActionItem [0].WrongAnimation ();
					lstActionItem.RemoveAt (0);
					LifeLose ();
					doTouch = true;
					key1 = 0;
					key2 = 0;
					touchCount = 2;
				}
			}

		}
	}
	#endregion
	#region "-Help-"
	private void HelpManager()
	{
		// Each correct tutorial press moves one step; after step 8 play stays paused on the last
		// help image until HELPFINISH is raised.
		helpStep++;
		disableClick = true;
		for (int i = 0; i < imgHelp.Length; i++) {
			imgHelp [i].gameObject.SetActive (false);
		}

		// Clearing Stay keeps Update from pausing again on the same zone.
		helpZone1.Stay = false;
		helpZone2.Stay = false;
		helpZone3.Stay = false;
		helpZone4.Stay = false;
		if (helpStep == 9) {
			PauseGame (false);
			imgHelp [7].gameObject.SetActive (true);
			helpZone3.gameObject.SetActive (false);
		} else {
			UnPause ();
		}
	}
	/// <summary>
	/// Ends the tutorial and raises the run count so the next launch skips it; from then on
	/// Update's spawn timer takes over.
	/// </summary>
	private void FinishHelp()
	{
		doTouch = false;
		HelpMode = false;
		Profile.Instance.SetRunGameNumber ();
		imgHelp [7].gameObject.SetActive (false);
	}
	/// <summary>
	/// Picks the next tutorial item by step: steps 1-2 single, 3-4 double, 5-6 single at help zone
	/// 2, 7-8 double at zone 3; then it spawns that item.
	/// </summary>
	private void HelpZoneChecker()
	{
		if (helpStep > 2 && helpStep <= 4)
			generateDanceType = GenerateDanceType.Double;
		if (helpStep > 4 && helpStep <= 6) {
			generateDanceType = GenerateDanceType.Single;
			helpZone1.gameObject.SetActive (false);
			helpZone2.gameObject.SetActive (true);
		}
		if (helpStep > 6 && helpStep <= 8) {
			generateDanceType = GenerateDanceType.Double;
			helpZone1.gameObject.SetActive (false);
			helpZone2.gameObject.SetActive (false);
			helpZone3.gameObject.SetActive (true);
		}
		GenerateDanceItem (generateDanceType);
	}
	#endregion
	/// <summary>
	/// UI entry point; index is compared with the head item's Key1 and Key2.
	/// </summary>
	public void ButtonClick(int index)
	{
		if(region.EnterItem)
		GetTouchedButton (index);
	}
	/// <summary>
	/// Has no effect in the tutorial; each loss shakes the camera, animates one life icon and
	/// resets the bonus streak.
	/// </summary>
	private void LifeLose()
	{
		if (HelpMode)
			return;
		cameraShake.shakeDuration = 0.5f;
		life--;
		arrLifeAnimation [life].SetInteger ("status", 1);
		coinClick = 0;
		correctClick = 0;
		// At zero lives the video is offered only when GiftTimer's lose time is even and no offer
		// was shown this round, otherwise the round ends; pending items are destroyed so a
		// restored life starts with an empty list.
		if (life == 0) {
			GiftTimer.Instance.SetLoseTime ();
			int timer = GiftTimer.Instance.GetLoseTime ();
			if (timer%2==0&&showVideoOfferCount==0) {
				showVideoOfferCount++;
				imgAddLifeVideo.gameObject.SetActive (true);
				for (int i = lstActionItem.Count - 1; i >= 0; i--) {
					if (lstActionItem [i] != null) {
						Destroy (lstActionItem[i].gameObject);
						lstActionItem.RemoveAt (i);
					}
				}
				hasVideoOffer = true;
			} else {
				
				Lose ();
			}
		}
	}
	/// <summary>
	/// Ends the round: shows the score and best, saves a new best through SetLike, swaps in the
	/// kid-mode result details, applies the pack coin bonus and passes the coins to
	/// LevelResultController.
	/// </summary>
	private void Lose()
	{
		gameOver = true;
		txtCoinCount.text = coin.ToString ();
		txtScoreCount.text = like.ToString ();
		
		if (!kidMode) {
			if (like > highLike) {
				likePanel.SetLike (like);
				txtHighScore.text = like.ToString ();
			} else
				txtHighScore.text = highLike.ToString ();
		}
		levelResult.gameObject.SetActive (true);
		resultButton.gameObject.SetActive (true);
		// Kid mode earns no coins.
		if (kidMode) {
			for (int i=0; i<arrResultDetail.Length; i++) {
				arrResultDetail [i].gameObject.SetActive (false);
			}
			for (int i=0; i<ArrResultDetailText.Length; i++) {
				arrResultDetailText [i].gameObject.SetActive (false);
			}
			for (int i = 0; i < arrResultKidModeDetail.Length; i++) {
				arrResultKidModeDetail [i].gameObject.SetActive (true);
			}
			coin = 0;
		}
		LevelResultController result = levelResult.GetComponent<LevelResultController> ();
		//Calculate percent
		int percentCount = 0; 
		// Pack 2 adds 10%, pack 3 adds 15% and pack 4 adds 20%, rounded by Math.Round, which
		// rounds halves to even; e.g. 25 coins in pack 3 gives 3.75, rounded to 4, for 29, and in
		// pack 2 gives 2.5, rounded to 2, for 27.
		switch(DANCEPACK)
		{
		case 1:
			txtCoinPercent.text = coin.ToString().faConvert();
			break;
		case 2:
			percentCount = (int)System.Math.Round (coin * 10 / 100d);
			if (percentCount < 0)
				percentCount = 1;
			coin = coin + percentCount;
			txtCoinPercent.text = coin.ToString ().faConvert();
			break;
		case 3:
			percentCount = (int)System.Math.Round (coin * 15 / 100d);
			if (percentCount < 0)
				percentCount = 1;
			coin = coin + percentCount;
			txtCoinPercent.text = coin.ToString ().faConvert();
			break;
		case 4:
			percentCount = (int)System.Math.Round (coin * 20 / 100d);
			if (percentCount < 0)
				percentCount = 1;
			coin = coin + percentCount;
			txtCoinPercent.text = coin.ToString ().faConvert();
			break;
		}
		for (int i = 0; i < lstActionItem.Count; i++) {
			if (lstActionItem [i] != null)
				lstActionItem [i].Hide ();
		}
		// The coins with the pack bonus are handed over.
		result.Coin = coin;
	}
	/// <summary>
	/// Scores one correct answer for the head item, which must still be in lstActionItem, so
	/// callers run it before RemoveAt.
	/// </summary>
	private void CalculateScore()
	{
		
		like++;
		correctClick++;
		txtMove.text = like.ToString ();
		// Every five correct answers not broken by a lost life show a bonus.
		if (correctClick >= 5) {
			correctClick = 0;
			bonus.ShowBonus ();
		}
		// Once past the stored best, each move adds one to the saved like count, and the star glow
		// appears once.
		if (like > highLike) {
			if (!showStarGlow&& !kidMode) {
				starGlow.gameObject.SetActive (true);
				showStarGlow = true;
			}
			if(!kidMode)
			likePanel.AddLike (1);
		}
		// An answer while any coin zone is occupied earns a coin and plays the coin animation.
		if (CheckInCoinZone ()) {
			coin++;
				coinClick++;
			lstActionItem [0].AddCoinAnimation ();

		} else {
			lstActionItem [0].CorrectAnimation ();
			coinClick = 0;
		}
		
	}
	#region "-Get/Set-"
	public Text[] ArrResultDetailText {
		get {
			return arrResultDetailText;
		}
		set {
			arrResultDetailText = value;
		}
	}
	#endregion
	#region "-Method-"
	/// <summary>
	/// True when any entry of trueZones reports Stay.
	/// </summary>
	private bool CheckInCoinZone()
	{
		int count = 0;
		for (int i = 0; i < trueZones.Length; i++) {
			if (trueZones [i].Stay)
				count++;
		}
		if (count >= 1)
			return true;
		else
			return false;
	}
	/// <summary>
	/// Spawns one action item: Single forces rSet to 5 and Double to 11, while Random draws 1 to
	/// 19, so 1 to 9 give a single key and 10 to 19 a double.
	/// </summary>
	private void GenerateDanceItem(GenerateDanceType type)
	{
		ActionItem item = Instantiate (actionItem);
		System.Random iSelect = new System.Random();
		int rSet = 0;
		switch (type) {
		case GenerateDanceType.Single:
			rSet = 5;
			break;
		case GenerateDanceType.Double:
			rSet = 11;
			break;
		case GenerateDanceType.Random:
			iSelect = new System.Random ();
			rSet = iSelect.Next (1, 20);
			break;
		}
		if (rSet < 10) {
			danceKeyType = DanceKeyType.Single;
			// A single key is 1 to 6; the tutorial forces a fixed key per step.
			int i = iSelect.Next (1, 7);
			if (HelpMode) {
				switch (helpStep) {
				case 1:
					i = 2;
					break;
				case 2:
					i = 4;
					break;
				case 5:
					i = 6;
					break;
				case 6:
					i = 3;
					break;
				}
			}
			item.Key1 = i;
			item.Type = DanceKeyType.Single;
			item.SetIcon ("DanceKey/p" + DANCEPACK + "-" + i.ToString ());
		} else {
			danceKeyType = DanceKeyType.Double;
			// Double keys take one from 1-3 and one from 4-6, so a pair never repeats a key.
			int i = iSelect.Next (1, 4);
			int j = iSelect.Next (4, 7);
			if (HelpMode) {
				switch (helpStep) {
				case 3:
					i = 2;
					j = 5;
					break;
				case 4:
					i = 3;
					j = 4;
					break;
				case 7:
					i = 3;
					j = 6;
					break;
				case 8:
					i = 2;
					j = 4;
					break;
				}
			}
			item.Key1 = i;
			item.Key2 = j;
			item.Type = DanceKeyType.Double;
			item.SetIcon ("DanceKey/p1-" + i.ToString () + j.ToString ());
		}
		// GamePlayDesign runs after the count is raised, so the first item counts as 1 and this
		// item already moves at the new speed.
		itemCounter++;
		GamePlayDesign ();
		item.Run (speed);
		lstActionItem.Add (item);
	}
	/// <summary>
	/// Stops all items; with show it also freezes time and opens the pause menu, otherwise it only
	/// re-enables clicks for the tutorial.
	/// </summary>
	public void PauseGame(bool show)
	{
		cameraShake.shakeDuration = 0f;
		for (int i = 0; i < lstActionItem.Count; i++) {
			if (lstActionItem [i] != null)
				lstActionItem [i].Stop ();
		}
		if (show) {
			Time.timeScale = 0f;
			pauseMenu.gameObject.SetActive (true);
		} else
			disableClick = false;
	}
	#endregion

	/// <summary>
	/// Resumes time and restarts every pending item at the current speed.
	/// </summary>
	public void UnPause()
	{
		Time.timeScale = 1f;
		for (int i = 0; i < lstActionItem.Count; i++) {
			if (lstActionItem [i] != null)
				lstActionItem [i].Run (speed);
		}
		pauseMenu.gameObject.SetActive (false);
	}
	/// <summary>
	/// Requests a rewarded ad; success restores a life, and failure ends the round.
	/// </summary>
	public void ShowVideo()
	{
		TaplighHelper.Instance.LoadAd ("YOUR_AD_ZONE_ID",DoneGameoverAd,FailedGameoverAd);
	}
	/// <summary>
	/// Life returns to one and icon 0 is restored; gameOver was never set, so spawning resumes on
	/// the next frame.
	/// </summary>
	private void DoneGameoverAd()
	{
		imgAddLifeVideo.gameObject.SetActive (false);
		hasVideoOffer = false;
		life++;
		arrLifeAnimation [0].SetInteger ("status", 2);
	}
	private void FailedGameoverAd()
	{
		imgAddLifeVideo.gameObject.SetActive (false);
		hasVideoOffer = false;
		Lose ();
	}
	public void CancelVideo()
	{
		imgAddLifeVideo.gameObject.SetActive (false);
		hasVideoOffer = false;
		Lose ();
	}
	/// <summary>
	/// timeScale is global and survives a scene load, so it is reset here in case the game was
	/// paused.
	/// </summary>
	public void Menu()
	{
		Time.timeScale = 1f;
		SceneManager.LoadScene ("Menu");
	}
	public void Store()
	{
		Time.timeScale = 1f;
		SceneManager.LoadScene ("Store");
	}
	public void Replay()
	{
		SceneManager.LoadScene ("Main");
	}
	/// <summary>
	/// Difficulty curve keyed on itemCounter, where each band sets item speed and spawn interval;
	/// e.g. item 20 gives 0.11 and 3 s, and item 60 gives 0.12 and 2 s, while kid mode keeps 0.07
	/// and 3 s.
	/// </summary>
	private void GamePlayDesign()
	{
		if (kidMode) {
			speed = 0.07f;
			generateDuration = 3f;
			return;
		}
		if (itemCounter >= 1 && itemCounter <= 2) {
			speed = 0.06f;
			generateDuration = 3.2f;
			generateDanceType = GenerateDanceType.Single;
		}
		if (itemCounter > 2 && itemCounter <= 3) {
			speed = 0.07f;
			generateDuration = 3.2f;
			generateDanceType = GenerateDanceType.Random;
		}
		if (itemCounter > 3 && itemCounter <= 4) {
			speed = 0.08f;
			generateDuration = 3.2f;
		}
		if (itemCounter > 4 && itemCounter <= 5) {
			speed = 0.09f;
			generateDuration = 3.2f;
		}
		if (itemCounter > 5 && itemCounter <= 15) {
			speed = 0.1f;
			generateDuration = 3.2f;
		}
		if (itemCounter > 15 && itemCounter <= 35) {
			speed = 0.11f;
			generateDuration = 3f;
		}
		if (itemCounter > 35 && itemCounter <= 50) {
			speed = 0.12f;
			generateDuration = 2.4f;
		}
		if (itemCounter > 50 && itemCounter <= 80) {
			speed = 0.12f;
			generateDuration = 2f;
		}
		if (itemCounter > 80 && itemCounter <= 140) {
			speed = 0.13f;
			generateDuration = 2.2f;
		}
		if (itemCounter > 140 && itemCounter <= 160) {
			speed = 0.15f;
			generateDuration = 2.1f;
		}
		if (itemCounter > 160 && itemCounter <= 180) {
			speed = 0.16f;
			generateDuration = 2.1f;
		}
		if (itemCounter > 180 && itemCounter <= 200) {
			speed = 0.17f;
			generateDuration = 2.1f;
		}
		if (itemCounter > 200 && itemCounter <= 220) {
			speed = 0.18f;
			generateDuration = 2f;
		}
		if (itemCounter > 220 && itemCounter <= 230) {
			speed = 0.19f;
			generateDuration = 2f;
		}
		if (itemCounter > 230) {
			speed = 0.2f;
			generateDuration = 2f;
		}

	}
	/// <summary>
	/// Loads one sprite per dance button, DanceKey/p{pack}-1 onward.
	/// </summary>
	private void LoadDancePack()
	{
		for (int i = 0; i < btnDance.Length; i++) {
			btnDance [i].sprite = Resources.Load<Sprite>("DanceKey/p" + DANCEPACK + "-"+(i+1));
		}
	}
	/// <summary>
	/// Curve with wider bands in the same form as GamePlayDesign, e.g. item 45 gives speed 0.1 and
	/// a 2.5 s interval.
	/// </summary>
	private void GamePlayDesignOriginal()
	{
		if (kidMode) {
			speed = 0.07f;
			generateDuration = 3f;
			return;
		}
		if (itemCounter >= 1 && itemCounter <= 10) {
			speed = 0.06f;
			generateDuration = 3.2f;
			generateDanceType = GenerateDanceType.Single;
		}
		if (itemCounter > 10 && itemCounter <= 20) {
			speed = 0.07f;
			generateDuration = 3.2f;
			generateDanceType = GenerateDanceType.Random;
		}
		if (itemCounter > 20 && itemCounter <= 30) {
			speed = 0.08f;
			generateDuration = 3.1f;
		}
		if (itemCounter > 30 && itemCounter <= 40) {
			speed = 0.09f;
			generateDuration = 3f;
		}
		if (itemCounter > 40 && itemCounter <= 50) {
			speed = 0.1f;
			generateDuration = 2.5f;
		}
		if (itemCounter > 50 && itemCounter <= 80) {
			speed = 0.11f;
			generateDuration = 2.5f;
		}
		if (itemCounter > 80 && itemCounter <= 100) {
			speed = 0.12f;
			generateDuration = 2.4f;
		}
		if (itemCounter > 100 && itemCounter <= 120) {
			speed = 0.13f;
			generateDuration = 2.3f;
		}
		if (itemCounter > 120 && itemCounter <= 140) {
			speed = 0.14f;
			generateDuration = 2.2f;
		}
		if (itemCounter > 140 && itemCounter <= 160) {
			speed = 0.15f;
			generateDuration = 2.1f;
		}
		if (itemCounter > 160 && itemCounter <= 180) {
			speed = 0.16f;
			generateDuration = 2.1f;
		}
		if (itemCounter > 180 && itemCounter <= 200) {
			speed = 0.17f;
			generateDuration = 2.1f;
		}
		if (itemCounter > 200 && itemCounter <= 220) {
			speed = 0.18f;
			generateDuration = 2f;
		}
		if (itemCounter > 220 && itemCounter <= 230) {
			speed = 0.19f;
			generateDuration = 2f;
		}
		if (itemCounter > 220 && itemCounter <= 200) {
			speed = 0.2f;
			generateDuration = 2f;
		}
	
	}

}
