/*
 * Tracks three cooldowns as a scene-persistent singleton: a one-hour menu gift, and a
 * coin-purchase gift and a spin of twelve hours each. A Set method marks a cooldown active,
 * records its start time and saves it to PlayerPrefs under G1, B1 or S1; the spin time is saved
 * through Hashing.Encrypt. Start reloads those saved times so a cooldown survives restarts. Update
 * then recomputes the remaining time every frame, clearing the flag and deleting the key once it
 * runs out. A separate encrypted counter under RG1 is kept by SetLoseTime and read by GetLoseTime.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GiftTimer : MonoBehaviour
{
    /// <summary>
    /// Fixed cooldown lengths; remaining time is computed as a limit minus the time elapsed since a
    /// start time.
    /// </summary>
    TimeSpan menuTimeLimit = TimeSpan.Parse("01:00:00");
    TimeSpan buyCoinTimeLimit = TimeSpan.Parse("12:00:00");
    TimeSpan spinTimeLimit = TimeSpan.Parse("12:00:00");

    /// <summary>
    /// True while a cooldown is running; the public setters change only these flags, not the saved
    /// start times.
    /// </summary>
    bool menuGiftLimited;
    bool buyCoinGiftLimited;
    bool spinLimited;

    /// <summary>
    /// Remaining time, refreshed each frame while the matching flag is set; a menu gift started 40
    /// minutes ago shows 00:20:00.
    /// </summary>
    TimeSpan menuGiftTimer;
    TimeSpan buyCoinGiftTimer;
    TimeSpan spinTimer;

    DateTime menuStartTime;
    DateTime buyCoinStartTime;
    DateTime spinStartTime;


    /// <summary>
    /// Assigned in Awake, so Instance is null until a GiftTimer has awoken, and a later instance
    /// replaces the earlier reference.
    /// </summary>
    static GiftTimer _instance;
    public static GiftTimer Instance
    {
        get
        {
            return _instance;
        }
    }
    public bool MenuGiftLimited
    {
        get
        {
            return menuGiftLimited;
        }
        set
        {
            menuGiftLimited = value;
        }
    }
    public bool BuyCoinGiftLimited
    {
        get
        {
            return buyCoinGiftLimited;
        }
        set
        {
            buyCoinGiftLimited = value;
        }
    } 
    public bool SpinLimited
    {
        get
        {
            return spinLimited;
        }
        set
        {
            spinLimited = value;
        }
    }
   public TimeSpan MenuGiftTimer 
    {
        get
        {
            return menuGiftTimer;
        }
        set
        {
            menuGiftTimer = value;
        }
    }
    public TimeSpan BuyCoinGiftTimer
    {
        get
        {
            return buyCoinGiftTimer;
        }
        set
        {
            buyCoinGiftTimer = value;
        }
    }
    public TimeSpan SpinTimer
    {
        get
        {
            return spinTimer;
        }
        set
        {
            spinTimer = value;
        }
    }

    void Awake()
    {
        _instance = this; 
    }

    /// <summary>
    /// The start time is written with DateTime.ToString and read back in Start with DateTime.Parse,
    /// both in the current culture.
    /// </summary>
    public void SetMenuGiftLimit()
    {
        menuGiftLimited = true;
        menuStartTime = DateTime.Now;
        PlayerPrefs.SetString("G1", DateTime.Now.ToString()); 
    }
    public void SetBuyCoinGiftLimit()
    {
        buyCoinGiftLimited = true;
        buyCoinStartTime = DateTime.Now;
        PlayerPrefs.SetString("B1", DateTime.Now.ToString());
    }
    public void SetSpinLimited()
    {
        spinLimited = true;
        spinStartTime = DateTime.Now;
        // The spin start time is encrypted before saving, so Start decrypts it before parsing.
        PlayerPrefs.SetString("S1", Hashing.Encrypt(DateTime.Now.ToString(),true));
    }
     void Start()
    {
        // Keeps the timers running across scene loads.
        DontDestroyOnLoad(this.gameObject);

        // A saved key means a cooldown was running when the game closed. The remaining time is
        // rebuilt from the saved start: saved 30 minutes ago leaves 00:30:00, while saved 2 hours
        // ago gives a negative value and the key is deleted.
        if (PlayerPrefs.HasKey("G1"))
        {
            menuStartTime = DateTime.Parse(PlayerPrefs.GetString("G1"));
            TimeSpan menuTime = DateTime.Now - menuStartTime;
            menuGiftTimer = menuTimeLimit - menuTime;

            if (menuGiftTimer.TotalSeconds > 0)
            {
                menuGiftLimited = true;
            }
            else
            { 
                menuGiftLimited = false; 
                PlayerPrefs.DeleteKey("G1");
            }
        }
        
        if (PlayerPrefs.HasKey("B1"))
        {
            buyCoinStartTime = DateTime.Parse(PlayerPrefs.GetString("B1"));
            TimeSpan buyCoinTime = DateTime.Now - buyCoinStartTime;
            buyCoinGiftTimer = buyCoinTimeLimit - buyCoinTime;
            if (buyCoinGiftTimer.TotalSeconds > 0)
            {
                buyCoinGiftLimited = true;
            }
            else
            {
                buyCoinGiftLimited = false;
                PlayerPrefs.DeleteKey("B1");
            }
        }
        if (PlayerPrefs.HasKey("S1"))
        {
            spinStartTime = DateTime.Parse(Hashing.Decrypt(PlayerPrefs.GetString("S1"),true));
            TimeSpan spinTime = DateTime.Now - spinStartTime;
            SpinTimer = buyCoinTimeLimit - spinTime;
            if (SpinTimer.TotalSeconds > 0)
            {
                spinLimited = true;
            }
            else
            {
                spinLimited = false;
                PlayerPrefs.DeleteKey("S1");
            }
        }
       
    }

    /// <summary>
    /// Only active timers are updated; when one reaches zero or less, its flag drops and its key is
    /// deleted, so a restart does not revive it.
    /// </summary>
    void Update()
    {
        if (menuGiftLimited)
        {
            
            TimeSpan time = DateTime.Now - menuStartTime;
            menuGiftTimer = menuTimeLimit - time;
            if (menuGiftTimer.TotalSeconds <= 0)
            {
                menuGiftLimited = false;
                PlayerPrefs.DeleteKey("G1");
            }
        }
        if (BuyCoinGiftLimited)
        {
            TimeSpan time = DateTime.Now - buyCoinStartTime;
            BuyCoinGiftTimer = buyCoinTimeLimit - time;
            if (BuyCoinGiftTimer.TotalSeconds <= 0)
            {
                buyCoinGiftLimited = false;
                PlayerPrefs.DeleteKey("B1");
            }
        }
        if(spinLimited)
        {
            TimeSpan time = DateTime.Now - spinStartTime;
            SpinTimer = spinTimeLimit - time;
            if (SpinTimer.TotalSeconds <= 0)
            {
                spinLimited = false;
                PlayerPrefs.DeleteKey("S1");
                // Spin expiry also removes the "shd" key.
                PlayerPrefs.DeleteKey("shd"); 
            }
        }
    }

    /// <summary>
    /// The first call stores 0; each later call decrypts, increments and re-encrypts the count.
    /// int.Parse throws if the stored text does not decrypt to an integer.
    /// </summary>
    public void SetLoseTime()
    {
        if (PlayerPrefs.HasKey("RG1") == false)
        {
            PlayerPrefs.SetString("RG1", Hashing.Encrypt("0", true));
        }
        else
        {
            int newTime = int.Parse(Hashing.Decrypt(PlayerPrefs.GetString("RG1"), true));
            newTime++;
            PlayerPrefs.SetString("RG1", Hashing.Encrypt(newTime.ToString(), true)); 
        }
    }
    /// <summary>
    /// Returns 1 when no counter is saved, otherwise the stored value; after three SetLoseTime
    /// calls this is 2.
    /// </summary>
    public int GetLoseTime()
    {
        string loseTime = "0";

        if (PlayerPrefs.HasKey("RG1") == false)
        { 
            loseTime = "1";
        }
        else
        {
            loseTime = Hashing.Decrypt(PlayerPrefs.GetString("RG1"), true); 
        }
        return int.Parse(loseTime);
    }
}
