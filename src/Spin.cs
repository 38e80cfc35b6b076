/*
 * Runs the prize wheel scene. Holding a click or touch on the collider named Dj_Button0 starts one
 * spin per scene load at a random negative speed, and Update eases that speed toward zero while
 * rotating the wheel each frame. When it stops, GiftTimer starts the spin cooldown, and two
 * seconds later the reward held in COUNT, set by SpinHead's trigger, is shown. While the cooldown
 * runs, Update blocks input and shows the remaining time. A one-time watched ad clears the
 * cooldown and reloads the scene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Spin : MonoBehaviour
{
    public RewardMessage rewardMessage;
    public Transform spinTransform;
    public Image imgWin;
    public Image imgShowVideoOffer;
    public Image imgLimit;
    public Text txtGiftTimer;
    public CoinPanel coinPanel;
  
    float timerStep;
    float timer;

    /// <summary>
    /// Degrees of rotation per frame around the z axis; it stays negative while spinning, and the
    /// spin ends once it reaches zero.
    /// </summary>
    float rotateSpeed = -20;

    

    bool startSpin;
    bool spinStop;
    bool hasSpin = true;

    bool disableSpin;

    /// <summary>
    /// Prize amount parsed from the name of the last collider SpinHead touched; ShowReward uses
    /// whatever value it holds at that moment.
    /// </summary>
    public static int COUNT;
    void  Start()
    {

    }


    // Update is called once per frame
    void Update()
    {
        
        if(GiftTimer.Instance.SpinLimited && !spinStop)
        {
            disableSpin=true;
            imgLimit.gameObject.SetActive(true);
            TimeSpan spin= GiftTimer.Instance.SpinTimer;
            txtGiftTimer.text = string.Format("{0:00}:{1:00}:{2:00}", spin.Hours, spin.Minutes,spin.Seconds);
        }
        else
        {
            disableSpin=false;
            txtGiftTimer.text = string.Empty;
            imgLimit.gameObject.SetActive(false); 
        }
       
        if (startSpin)
        {
            timer += Time.deltaTime;
            // Each 0.15 s of accumulated time adds 1 to the speed, so a start speed of -30 takes
            // about 30 × 0.15 = 4.5 s to stop.
            if (timer >= 0.15f)
            {
                timer = 0;
                rotateSpeed+= 1f;                
            }

            if (rotateSpeed < 0)
            {              
                spinTransform.Rotate(0, 0, rotateSpeed);
            }
            else if(!spinStop)
            {
                // spinStop makes this stop branch run only once. It also sends the cooldown check
                // above to its else branch, so the limit overlay stays hidden until the scene
                // reloads.
                spinStop = true;
                GiftTimer.Instance.SetSpinLimited();
                Invoke("ShowReward", 2f);
                return;
            }
        }

        if (Input.GetMouseButton(0) && !disableSpin)
        {
            StartSpin();
        }
    }


    void ShowReward()
    {
        //Win panel
        imgWin.gameObject.SetActive(true);
        rewardMessage.ShowRewardMessage(COUNT);

        coinPanel.StartCounterAnimation(COUNT);
    }

    public void Return()
    {
        SceneManager.LoadScene("Menu");       
    }


    public void ShowOffer()
    {
        // The video offer appears only until DoneSpinAd writes shd; after that, this method just
        // returns to the menu.
        if (!PlayerPrefs.HasKey("shd"))
        {
            imgShowVideoOffer.gameObject.SetActive(true);
        }
        else
        {
            Return();
        }
    }

    public void ShowVideo()
    {
        TaplighHelper.Instance.LoadAd("YOUR_SPIN_AD_ZONE_ID", DoneSpinAd, FailedSpinAd);
    }

    void DoneSpinAd()
    {
        //play spin       
        GiftTimer.Instance.SpinLimited = false;
        PlayerPrefs.SetString("shd", Hashing.Encrypt("fgh$"));
        PlayerPrefs.DeleteKey("S1");
        SceneManager.LoadScene("Spin");
    }

    void FailedSpinAd()
    {
        SceneManager.LoadScene("Menu");
    }

    public void StartSpin()
    {        
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Vector2 touchPosition = new Vector2(mousePos.x, mousePos.y);
        RaycastHit2D hit = Physics2D.Raycast(touchPosition, Vector2.zero);

        // A zero-length raycast at the pointer's world position finds the collider under it.
        // hasSpin allows one spin per scene load, even though a held button calls this method
        // every frame.
        if (hit.collider != null && hit.collider.name=="Dj_Button0")
        {
            if (!hasSpin)
            {
                return;
            }
            hasSpin = false;
            startSpin = true;
            rotateSpeed = UnityEngine.Random.Range(-10, -50);
            timerStep = UnityEngine.Random.Range(0.01f, 0.3f);
        }
    }
}
