/*
 * Runs the character selection scene. Start builds two index-aligned lists, characters and coin
 * prices, and paints each button locked or enabled from Profile. It records the result in
 * arrCharacterDanceStatus, which later clicks consult. Clicking an unlocked character sets
 * Main.CHARACTER and opens the dance pack picker. Clicking a locked one unlocks it by coins, by an
 * in-app purchase (Character5) or by a countdown of watched ads (Character9 and Character10),
 * whose remaining count is stored encrypted in PlayerPrefs. Picking an allowed dance pack sets
 * Main.DANCEPACK and loads the game scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectCharacter : MonoBehaviour
{
    public Text txtCharacter9Counter;
    public Text txtCharacter10Counter;
    public Image imgSelectDancePack;
    /// <summary>
    /// Indexed 0 to 11 in the same order as lstCharacters, so button i shows character i+1.
    /// </summary>
    public Image[] btnCharacter = new Image[12];
    public Image imgLoading;

    /// <summary>
    /// Only the first four dance pack states are drawn, although Profile returns ten.
    /// </summary>
    public Image[] arrBtnCharacterDance = new Image[4];

    public CoinPanel coinPanel;
    public LikePanel likePanel;

    /// <summary>
    /// Dance pack states for the clicked character: 0 locked, 1 enabled, 2 selected. Each unlocked
    /// character click replaces it with the ten-element array from Profile.
    /// </summary>
    int[] arrButtonDanceStatus = new int[9];
    /// <summary>
    /// Per-character unlock flag, 1 unlocked and 0 locked, indexed like lstCharacters. Every unlock
    /// path sets it to 1, so the next click opens the picker instead of buying.
    /// </summary>
    int[] arrCharacterDanceStatus = new int[12];

    List<CharacterName> lstCharacters = new List<CharacterName>();
    List<int> lstCharacterPrice = new List<int>();

    /// <summary>
    /// Number of ads still to watch before Character9 and Character10 unlock. Start loads these
    /// values, and each watched ad saves the new value.
    /// </summary>
    int character9VideoCounter;
    int Character10VideoCounter;
    // Use this for initialization
    void Start()
    {

        // KidMode comes from the persistent Profile and is set by the menu button that loaded this
        // scene.
        if (Profile.Instance.KidMode)
        {                   
            coinPanel.gameObject.SetActive(false);
            likePanel.gameObject.SetActive(false);
        }
       

        // Prices follow list position: position 0 is Character1 and position 11 is Character12.
        // The zero entries belong to characters unlocked without coins: Character1 is always
        // enabled, Character5 is bought in-app, and Character9 and Character10 are unlocked by
        // ads.
        lstCharacterPrice.Add(0);
        lstCharacterPrice.Add(20000);
        lstCharacterPrice.Add(100000);
        lstCharacterPrice.Add(50000);
        lstCharacterPrice.Add(0);
        lstCharacterPrice.Add(70000);
        lstCharacterPrice.Add(40000);
        lstCharacterPrice.Add(80000);
        lstCharacterPrice.Add(0);
        lstCharacterPrice.Add(0);

        lstCharacterPrice.Add(50000);
        lstCharacterPrice.Add(100000);


        lstCharacters.Add(CharacterName.Character1);
        lstCharacters.Add(CharacterName.Character2);
        lstCharacters.Add(CharacterName.Character3);
        lstCharacters.Add(CharacterName.Character4);
        lstCharacters.Add(CharacterName.Character5);
        lstCharacters.Add(CharacterName.Character6);
        lstCharacters.Add(CharacterName.Character7);
        lstCharacters.Add(CharacterName.Character8);
        lstCharacters.Add(CharacterName.Character9);
        lstCharacters.Add(CharacterName.Character10);
        lstCharacters.Add(CharacterName.Character11);
        lstCharacters.Add(CharacterName.Character12);       
        

        //----------Set character status-------
        for (int i = 1; i <= lstCharacters.Count; i++)
        {
            // i starts at 1 so it can go straight into sprite names, e.g. i = 3 loads
            // SelectCharacter/btnCharacter3Lock, while i - 1 indexes the arrays.
            switch (Profile.Instance.GetCharacterStatus(lstCharacters[i - 1]))
            {

                case CharacterStatus.Enable:
                    btnCharacter[i - 1].sprite = Resources.Load<Sprite>("SelectCharacter/btnCharacter" + i + "Enable");
                    arrCharacterDanceStatus[i - 1] = 1;
                    break;
                case CharacterStatus.Loack:
                    btnCharacter[i - 1].sprite = Resources.Load<Sprite>("SelectCharacter/btnCharacter" + i + "Lock");
                    arrCharacterDanceStatus[i - 1] = 0;
                    break;
                default:
                    break;
            }
        }

        // These calls also activate each counter label while ads remain.
        character9VideoCounter = GetCharacterVideoCount(CharacterName.Character9);
        Character10VideoCounter = GetCharacterVideoCount(CharacterName.Character10);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Return()
    {
        SceneManager.LoadScene("Menu");
    }

    /// <summary>
    /// id is the zero-based button index and must be 0 to 11, because it indexes
    /// arrCharacterDanceStatus and lstCharacters directly. The switch only converts it to a
    /// CharacterName.
    /// </summary>
    public void SelectCharacterButton(int id)
    {
        CharacterName player = CharacterName.Character1;
        switch (id)
        {
            case 0:
                player = CharacterName.Character1;
                break;
            case 1:
                player = CharacterName.Character2;
                break;
            case 2:
                player = CharacterName.Character3;
                break;
            case 3:
                player = CharacterName.Character4;
                break;
            case 4:
                player = CharacterName.Character5;
                break;
            case 5:
                player = CharacterName.Character6;
                break;
            case 6:
                player = CharacterName.Character7;
                break;
            case 7:
                player = CharacterName.Character8;
                break;
            case 8:
                player = CharacterName.Character9;
                break;
            case 9:
                player = CharacterName.Character10;
                break;
            case 10:
                player = CharacterName.Character11;
                break;
            case 11:
                player = CharacterName.Character12;
                break;
            default:
                break;
        }

        // Unlocked path: of the four shown buttons, one in state 2 is drawn as selected and also
        // sets Main.DANCEPACK to its 1-based number. This presets the stored selection before any
        // pack is clicked.
        if (arrCharacterDanceStatus[id] == 1)//Play
        {

            Main.CHARACTER = lstCharacters[id];
            //Dance packageButtons
            arrButtonDanceStatus = Profile.Instance.GetDancePackStatus(player);

            for (int i = 0; i <= 3; i++)
            {

                switch (arrButtonDanceStatus[i])
                {
                    case 0: //Lock
                        arrBtnCharacterDance[i].sprite = Resources.Load<Sprite>("SelectDancePack/btnDance" + (i + 1) + "Lock");
                        break;
                    case 1:
                        arrBtnCharacterDance[i].sprite = Resources.Load<Sprite>("SelectDancePack/btnDance" + (i + 1) + "Enable");
                        break;
                    case 2:
                        arrBtnCharacterDance[i].sprite = Resources.Load<Sprite>("SelectDancePack/btnDance" + (i + 1) + "Select");
                        Main.DANCEPACK = i + 1;
                        break;
                    default:
                        break;
                }
            }

            imgSelectDancePack.gameObject.SetActive(true);
        }

        else//buy
        {
            // Character9 requests an ad only while watches remain, so with a counter of 0 the
            // click does nothing. Both ad branches return, so they never reach the coin purchase
            // below.
            if (player == CharacterName.Character9)
            {
                if (character9VideoCounter > 0)
                {
                    TaplighHelper.Instance.LoadAd("YOUR_CHARACTER9_AD_ZONE_ID", DoneVideoCharacter9, FailedVideo);
                }
                return;
            }

            if (player == CharacterName.Character10)
            {
                TaplighHelper.Instance.LoadAd("YOUR_CHARACTER10_AD_ZONE_ID", DoneVideoCharacter10, FailedVideo);
                return;
            }



            if (player == CharacterName.Character5)
            {
                // Character5 is bought as in-app product 0. The unlock is persisted and drawn only
                // when the callback reports success, and nothing happens otherwise.
                InAppPurchases.Instance.Buy(0, (int index, bool successfull, string token) =>
                {
                    if (successfull)
                    {

                        Profile.Instance.SetCharacterEnable(CharacterName.Character5);
                        btnCharacter[id].sprite = Resources.Load<Sprite>("SelectCharacter/btnCharacter" + (id + 1) + "Enable");
                        arrCharacterDanceStatus[id] = 1;

                    }
                });
            }
            else if (coinPanel.GetCoin() >= lstCharacterPrice[id])
            {
                // Coin purchase example: id 2 (Character3) costs 100000, so with 120000 coins,
                // 100000 is deducted, the button turns enabled and the unlock is persisted. With
                // fewer coins, the buy-coin panel opens instead.
                coinPanel.DecCoin(lstCharacterPrice[id]);
                btnCharacter[id].sprite = Resources.Load<Sprite>("SelectCharacter/btnCharacter" + (id + 1) + "Enable");
                arrCharacterDanceStatus[id] = 1;

                // Persists the unlock so that Profile reports the character as enabled in later
                // scenes.
                switch (player)
                {
                    case CharacterName.Character2:
                        Profile.Instance.SetCharacterEnable(CharacterName.Character2);
                        break;
                    case CharacterName.Character3:
                        Profile.Instance.SetCharacterEnable(CharacterName.Character3);
                        break;
                    case CharacterName.Character4:
                        Profile.Instance.SetCharacterEnable(CharacterName.Character4);
                        break;
                    case CharacterName.Character5:
                        Profile.Instance.SetCharacterEnable(CharacterName.Character5);
                        break;
                    case CharacterName.Character6:
                        Profile.Instance.SetCharacterEnable(CharacterName.Character6);
                        break;
                    case CharacterName.Character7:
                        Profile.Instance.SetCharacterEnable(CharacterName.Character7);
                        break;
                    case CharacterName.Character8:
                        Profile.Instance.SetCharacterEnable(CharacterName.Character8);
                        break;
                    case CharacterName.Character9:
                        Profile.Instance.SetCharacterEnable(CharacterName.Character9);
                        break;
                    case CharacterName.Character11:
                        Profile.Instance.SetCharacterEnable(CharacterName.Character11);
                        break;
                    case CharacterName.Character12:
                        Profile.Instance.SetCharacterEnable(CharacterName.Character12);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                coinPanel.BuyCoinPanelShow();            
            }
        }
    }


    void FailedVideo()
    {
        
    }

    /// <summary>
    /// Runs after each completed ad. The counter drops by one and is saved every time, so progress
    /// survives leaving the scene. Starting from the default of 10, the tenth ad brings it to 0.
    /// That hides the counter, unlocks the character in memory and in Profile, and switches the
    /// button sprite.
    /// </summary>
    void DoneVideoCharacter9()
    {
        character9VideoCounter--;
        txtCharacter9Counter.text = character9VideoCounter.ToString();

        if (character9VideoCounter == 0)
        {
            txtCharacter9Counter.gameObject.SetActive(false);
            arrCharacterDanceStatus[8] = 1;
            Profile.Instance.SetCharacterEnable(CharacterName.Character9);
            btnCharacter[8].sprite = Resources.Load<Sprite>("SelectCharacter/btnCharacter9Enable");
        }

        SetCharacterVideoCount(CharacterName.Character9, character9VideoCounter);
    }


    /// <summary>
    /// The same countdown as Character9, applied to Character10 with array index 9 and the hk10
    /// key.
    /// </summary>
    void DoneVideoCharacter10()
    {
        Character10VideoCounter--;
        txtCharacter10Counter.text = Character10VideoCounter.ToString();

        if (Character10VideoCounter == 0)
        {
            txtCharacter10Counter.gameObject.SetActive(false);
            arrCharacterDanceStatus[9] = 1;
            Profile.Instance.SetCharacterEnable(CharacterName.Character10);
            btnCharacter[9].sprite = Resources.Load<Sprite>("SelectCharacter/btnCharacter10Enable");
        }
        SetCharacterVideoCount(CharacterName.Character10, Character10VideoCounter);
    }



    /// <summary>
    /// Returns the remaining ad count for Character9 or Character10 and sets up its label. A stored
    /// value is decrypted and parsed, and the label is activated only when that value is nonzero.
    /// With no stored value the count starts at 10 and the label shows 10. Other characters return
    /// -1.
    /// </summary>
    int GetCharacterVideoCount(CharacterName name)
    {
        switch (name)
        {
            case CharacterName.Character9:

	            if (PlayerPrefs.HasKey("hk9"))	
					{
						string value1 = Hashing.Decrypt(PlayerPrefs.GetString("hk9"));
						int cnt1=int.Parse(value1);
						if(cnt1!=0)
						{
							txtCharacter9Counter.gameObject.SetActive(true);						    
							txtCharacter9Counter.text=cnt1.ToString();
						}
						return int.Parse(value1);
					}
					else
					{
						txtCharacter9Counter.gameObject.SetActive(true);						    
					    txtCharacter9Counter.text="10";
						return 10;
					}
	            

            case CharacterName.Character10:

                if (PlayerPrefs.HasKey("hk10"))
                {
                    string value = Hashing.Decrypt(PlayerPrefs.GetString("hk10"));
                    int cnt=int.Parse(value);
				if(cnt!=0)
			    {
                    txtCharacter10Counter.gameObject.SetActive(true);
	                  txtCharacter10Counter.text=cnt.ToString();
			    }
                    return int.Parse(value);
                }
                else
                {
					txtCharacter10Counter.gameObject.SetActive(true);
	                txtCharacter10Counter.text="10";
                    return 10;
                }
	            

            default:
                break;
        }
        return -1;
    }


    /// <summary>
    /// Stores the count encrypted under the same keys GetCharacterVideoCount reads; any other
    /// character is ignored.
    /// </summary>
    void SetCharacterVideoCount(CharacterName name, int value)
    {
        switch (name)
        {
            case CharacterName.Character9:
                PlayerPrefs.SetString("hk9", Hashing.Encrypt(value.ToString()));
                break;
            case CharacterName.Character10:

                PlayerPrefs.SetString("hk10", Hashing.Encrypt(value.ToString()));
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// index is 1-based, from 1 to 4. Only an enabled (1) or selected (2) pack reacts. All four
    /// buttons are redrawn as enabled or locked, then the clicked one is drawn as selected and
    /// marked 2 in the local array only, without writing to Profile. Finally the game scene loads.
    /// </summary>
    public void ButtonDancePackClick(int index)
    {
        if (arrButtonDanceStatus[index - 1] == 1 || arrButtonDanceStatus[index - 1] == 2)
        {
            Main.DANCEPACK = index;

            for (int i = 0; i < arrBtnCharacterDance.Length; i++)
            {
                if (arrButtonDanceStatus[i] == 1 || arrButtonDanceStatus[i] == 2)
                {
                    arrBtnCharacterDance[i].sprite = Resources.Load<Sprite>("SelectDancePack/btnDance" + (i + 1) + "Enable");
                }
                else
                {
                    arrBtnCharacterDance[i].sprite = Resources.Load<Sprite>("SelectDancePack/btnDance" + (i + 1) + "Lock");
                }
            }

            arrBtnCharacterDance[index - 1].sprite = Resources.Load<Sprite>("SelectDancePack/btnDance" + index + "Select");

            arrButtonDanceStatus[index - 1] = 2;
            StartGame();
        }
    }

    public void StartGame()
    {
        // The loading image is activated before the scene load call.
        imgLoading.gameObject.SetActive(true);
        //----Start Run game
        SceneManager.LoadScene("Main");
    }

    public void CloseSelectDance()
    {
        imgSelectDancePack.gameObject.SetActive(false);
    }




    /// <summary>
    /// Opens a store page through a native Android intent: it sets ACTION_EDIT, a store deep-link
    /// URI and a target package, then starts the intent from the current Unity activity.
    /// AndroidJavaClass relies on the Android Java bridge, so this path works only in Android
    /// builds.
    /// </summary>
    public void Vote()
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_EDIT"));
        intentObject.Call<AndroidJavaObject>("setData", uriClass.CallStatic<AndroidJavaObject>("parse", "bazaar://details?id=com.StudioQuaralia.beraghsa"));
        intentObject.Call<AndroidJavaObject>("setPackage", "com.farsitel.bazaar");

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
}
