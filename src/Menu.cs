/*
 * Drives the main menu scene: its buttons show or hide overlay panels, load other scenes and run
 * the reward flows. Two one-time gifts, a rewarded video and an external profile link, are
 * remembered by marker strings in PlayerPrefs. Start reads those markers back to restore the
 * claimed state and the button sprites. A repeatable menu video gift is throttled by GiftTimer,
 * and Update prints its remaining time every frame. Rewards reach the player through ad callbacks
 * that call RewardMessage and CoinPanel.
 */
using System;
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{   
    public CoinPanel coinPanel;
    public RewardMessage rewardMessage;

    public Image aboutPanel;
    public Image giftPanel;
    public Image BuyCoinPanel;
    public Image exitPanel;

    //-----Gift panel
    public Image imgFreeCoinVideo;
    public Image imgFreeCoinInsta;

    public Text txtGiftTimer;

    public Text txtDebug;
    int counter;



    /// <summary>
    /// In-memory claim flags for the two one-time gifts. Start seeds them from PlayerPrefs, and the
    /// claim paths set them so a second tap returns early.
    /// </summary>
    bool videoGift=false, instaGift = false;
    private void Start()
    {
        

        if (PlayerPrefs.GetString("r16") == "(*")
        {
            videoGift = true;
            imgFreeCoinVideo.sprite = Resources.Load<Sprite>("GiftPanel/btnRewardVideoTrue");
        }

        if (PlayerPrefs.GetString("r15") == "*)")
        {
            instaGift = true;
            imgFreeCoinInsta.sprite = Resources.Load<Sprite>("GiftPanel/btnRewardInstagramFalse");
        }
        
    }

    // Update is called once per frame
    void Update()
    {

        // While the menu gift is on cooldown, the label shows the remaining time, e.g. 1 h 5 min 9
        // s reads 01:05:09; otherwise it is blanked. TimeSpan.Hours leaves out whole days.
        if (GiftTimer.Instance.MenuGiftLimited)
        {
            TimeSpan timeLeft = GiftTimer.Instance.MenuGiftTimer;
            txtGiftTimer.text = string.Format("{0:00}:{1:00}:{2:00}", timeLeft.Hours, timeLeft.Minutes,timeLeft.Seconds);
        }
        else
        {
            txtGiftTimer.text = string.Empty;
        }
    }

    public  void StartGame()
    {
        // KidMode lives on the persistent Profile so SelectCharacter, loaded next, can read it.
        // KidMode() sets it to true before the same scene load.
        Profile.Instance.KidMode = false;
        SceneManager.LoadScene("SelectCharacter");
    }

    public void About()
    {
        aboutPanel.gameObject.SetActive(true);
    }


    //Close panels
    public void CloseAbout()
    {
        aboutPanel.gameObject.SetActive(false);
    }
    public void CloseGift()
    {
        giftPanel.gameObject.SetActive(false);
    }

    public  void Store()
    {
        SceneManager.LoadScene("Store");
    }

    public void Leaderboard()
    {
        SceneManager.LoadScene("Leaderboard");
    }




    public void KidMode()
    {
        Profile.Instance.KidMode = true;
        SceneManager.LoadScene("SelectCharacter");
    }

    public void Spin()
    {
        SceneManager.LoadScene("Spin");
    }


    public void BuyCoin()
    {
        BuyCoinPanel.gameObject.SetActive(true);
    }

    public  void Gift()
    {
        giftPanel.gameObject.SetActive(true);

    }


    public  void  Exit()
    {
        exitPanel.gameObject.SetActive(true);
    }

    public void ExitConfirm()
    {
        Application.Quit();
    }
    public void ExitReject()
    {
        exitPanel.gameObject.SetActive(false);
    }


    public void ShowGiftVideo()
    {
        // The ad is requested only while the menu gift is off cooldown. DoneMenuAd then restarts
        // the cooldown and passes 100 to the reward message and the coin counter animation.
        if (!GiftTimer.Instance.MenuGiftLimited)
        {
            TaplighHelper.Instance.LoadAd("YOUR_MENU_AD_ZONE_ID", DoneMenuAd, FailedMenuAd);
        }   
    }

    void DoneMenuAd()
    {
        GiftTimer.Instance.SetMenuGiftLimit();
        rewardMessage.ShowRewardMessage(100);
        coinPanel.StartCounterAnimation(100);
    }

    void FailedMenuAd()
    {
       
    }


    public void InstaGift()
    {
        // The in-memory flag blocks repeats in this session, and the PlayerPrefs marker written
        // below restores the claimed state on the next Start.
        if (instaGift)
        {
            return;
        }

        instaGift = true;
        Application.OpenURL("instagram://user?username=studioquaralia");
        PlayerPrefs.SetString("r15","*)" );
        giftPanel.gameObject.SetActive(false);
        rewardMessage.ShowRewardMessage(50);
        coinPanel.StartCounterAnimation(50);
        imgFreeCoinInsta.sprite = Resources.Load<Sprite>("GiftPanel/btnRewardInstagramFalse");
        
    }


    public void VideoGift()
    {
        if (videoGift)
        {
            return;
        }

        // Unlike InstaGift, nothing is recorded until the ad succeeds; DoneGiftAd sets the flag
        // and the marker only then.
        TaplighHelper.Instance.LoadAd("YOUR_GIFT_AD_ZONE_ID", DoneGiftAd, FailedGiftAd);
    }

    void DoneGiftAd()
    {
        giftPanel.gameObject.SetActive(false);
        rewardMessage.ShowRewardMessage(50);
        coinPanel.StartCounterAnimation(50);
        PlayerPrefs.SetString("r16", "(*");
        videoGift = true;
        imgFreeCoinVideo.sprite = Resources.Load<Sprite>("GiftPanel/btnRewardVideoTrue");
    }

    void FailedGiftAd()
    {
        videoGift = false;
    }
}
