/*
 * Keeps a persistent singleton that stores player progress in PlayerPrefs, passing values through
 * Hashing.Encrypt on write and Hashing.Decrypt on read. Character unlocks are written by
 * SetCharacterEnable and checked by GetCharacterStatus, which compare the decrypted entry against
 * the same per-character string, so each pair must stay identical. It also decodes two setting
 * positions and per-character dance pack states from digit strings, and keeps a run counter.
 * Instance is set only once Awake has run, and DontDestroyOnLoad keeps the object alive across
 * scene loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Profile : MonoBehaviour
{
    /// <summary>
    /// Instance returns whichever Profile ran Awake most recently, and it is null before any Awake.
    /// </summary>
    private static Profile _instance;

    /// <summary>
    /// The menu sets this before loading character selection, and SelectCharacter reads it to hide
    /// the coin and like panels.
    /// </summary>
    public bool KidMode;

    public static Profile Instance
    {
        get
        {
            return _instance;
        }
    }

    // Use this for initialization
    void Awake()
    {
        _instance = this;

    }

    private void Start()
    {
        // Keeps this object, and with it KidMode and Instance, alive when other scenes load.
        DontDestroyOnLoad(this.gameObject);
    }
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Returns true only when the key exists and its decrypted content equals value exactly. A
    /// missing key or any mismatch returns false.
    /// </summary>
    bool CheckCharacterStatus(string key,string value)
    {
        if (PlayerPrefs.HasKey(key))
        {
            if (Hashing.Decrypt(PlayerPrefs.GetString(key)) == value)
            {
                return true;
            }
        }
        else
        {
            return false;
        }

        return false;       
    }

    /// <summary>
    /// Writes the encrypted unlock marker that GetCharacterStatus expects for the given character.
    /// Character1 falls to default and writes nothing, since GetCharacterStatus always reports it
    /// enabled. Each string here must match its counterpart in GetCharacterStatus, or the unlock
    /// reads back as locked.
    /// </summary>
    public void SetCharacterEnable(CharacterName name)
    {
        switch (name)
        {
            case CharacterName.Character2:
                PlayerPrefs.SetString("cbl2", Hashing.Encrypt("%^GH#FD"));
                break;
            case CharacterName.Character3:
                PlayerPrefs.SetString("cbl3", Hashing.Encrypt("l%^GH#FD"));
                break;
            case CharacterName.Character4:
                PlayerPrefs.SetString("cbl4", Hashing.Encrypt("t$^GhgtD"));
                break;
            case CharacterName.Character5:
                PlayerPrefs.SetString("cbl5", Hashing.Encrypt("fF^^$df"));
                break;
            case CharacterName.Character6:
                PlayerPrefs.SetString("cbl6", Hashing.Encrypt("!@GH^Gfh"));
                break;
            case CharacterName.Character7:
                PlayerPrefs.SetString("cbl7", Hashing.Encrypt("DU*&$%G#"));
                break;
            case CharacterName.Character8:
                PlayerPrefs.SetString("cbl8", Hashing.Encrypt("()%GHE$%#"));
                break;
            case CharacterName.Character9:
                PlayerPrefs.SetString("cbl9", Hashing.Encrypt("(H&GBJ(^&"));
                break;
            case CharacterName.Character10:
                PlayerPrefs.SetString("cbl10", Hashing.Encrypt("($RFJKUG"));
                break;
            case CharacterName.Character11:
                PlayerPrefs.SetString("cbl11", Hashing.Encrypt("($R6y;=G"));
                break;
            case CharacterName.Character12:
                PlayerPrefs.SetString("cbl12", Hashing.Encrypt("($Rb5%=G"));
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Character1 is enabled unconditionally. Every other character is Enable only if its stored
    /// entry decrypts to the string SetCharacterEnable wrote, and Loack otherwise. Values outside
    /// the twelve cases also return Loack.
    /// </summary>
    public CharacterStatus GetCharacterStatus(CharacterName name)
    {
        switch (name)
        {
            case CharacterName.Character1:
                return CharacterStatus.Enable;
            case CharacterName.Character2:
                if (CheckCharacterStatus("cbl2","%^GH#FD"))
                {
                    return CharacterStatus.Enable;
                }
                else
                {
                    return CharacterStatus.Loack;
                }
            case CharacterName.Character3:
                if (CheckCharacterStatus("cbl3", "l%^GH#FD"))
                {
                    return CharacterStatus.Enable;
                }
                else
                {
                    return CharacterStatus.Loack;
                }
            case CharacterName.Character4:
                if (CheckCharacterStatus("cbl4", "t$^GhgtD"))
                {
                    return CharacterStatus.Enable;
                }
                else
                {
                    return CharacterStatus.Loack;
                }
            case CharacterName.Character5:
                if (CheckCharacterStatus("cbl5", "fF^^$df"))
                {
                    return CharacterStatus.Enable;      
                }
                else
                {
                    return CharacterStatus.Loack;
                }      
            case CharacterName.Character6:
                if (CheckCharacterStatus("cbl6", "!@GH^Gfh"))
                {
                    return CharacterStatus.Enable;
                }
                else
                {
                    return CharacterStatus.Loack;
                }
            case CharacterName.Character7:
                if (CheckCharacterStatus("cbl7", "DU*&$%G#"))
                {
                    return CharacterStatus.Enable;
                }
                else
                {
                    return CharacterStatus.Loack;
                }
            case CharacterName.Character8:
                if (CheckCharacterStatus("cbl8", "()%GHE$%#"))
                {
                    return CharacterStatus.Enable;
                }
                else
                {
                    return CharacterStatus.Loack;
                }
            case CharacterName.Character9:       
                if (CheckCharacterStatus("cbl9", "(H&GBJ(^&"))
                {
                    return CharacterStatus.Enable;
                }
                else
                {
                    return CharacterStatus.Loack;
                }                                   
            case CharacterName.Character10:
                if (CheckCharacterStatus("cbl10", "($RFJKUG"))
                {
                    return CharacterStatus.Enable;
                }
                else
                {
                    return CharacterStatus.Loack;
                }
            case CharacterName.Character11:
                if (CheckCharacterStatus("cbl11", "($R6y;=G"))
                {
                    return CharacterStatus.Enable;
                }
                else
                {
                    return CharacterStatus.Loack;
                }
            case CharacterName.Character12:
                if (CheckCharacterStatus("cbl12", "($Rb5%=G"))
                {
                    return CharacterStatus.Enable;
                }
                else
                {
                    return CharacterStatus.Loack;
                }

                
            default:
                break;
        }

        return CharacterStatus.Loack;
    }



    /// <summary>
    /// Returns two 1-based positions: the first '2' within characters 0 to 9 (soundstring) and
    /// within characters 10 to 19 (musicstring). With no stored value the default gives [1, 1]. A
    /// block with no '2' gives 0, because IndexOf returns -1. The decrypted string must be at least
    /// 20 characters long, or Substring throws.
    /// </summary>
    public List<int> GetUserSetting()
    {
        
        List<int> lst = new List<int>();
        string decValue="";

        if (PlayerPrefs.HasKey("sd"))
        {
            decValue = Hashing.Decrypt(PlayerPrefs.GetString("sd"));
        }
        else
        {
            decValue = "20000000002000000000";
        }

        string soundstring = decValue.Substring(0, 10);
        string musicstring = decValue.Substring(10, 10);

        int index = soundstring.IndexOf("2", 0);
        lst.Add(index+1);

        index = musicstring.IndexOf("2", 0);
        lst.Add(index + 1);

        return lst;
    }



    /// <summary>
    /// Maps the character to its PlayerPrefs key, then turns the first ten characters of the
    /// decrypted value into digits, one per dance pack. SelectCharacter treats 0 as locked, 1 as
    /// enabled and 2 as selected. The default string yields [2,0,0,0,0,0,0,0,0,0], so pack 1 is
    /// selected and the rest are locked. The stored value must contain at least ten digit
    /// characters, otherwise indexing or int.Parse throws.
    /// </summary>
    public int[] GetDancePackStatus(CharacterName name)
    {
        string key = string.Empty;

        switch (name)
        {
            case CharacterName.Character1:
                key = "c1";
                break;
            case CharacterName.Character2:
                key = "c2";
                break;
            case CharacterName.Character3:
                key = "c3";
                break;
            case CharacterName.Character4:
                key = "c4";
                break;
            case CharacterName.Character5:
                key = "c5";
                break;
            case CharacterName.Character6:
                key = "c6";
                break;
            case CharacterName.Character7:
                key = "c7";
                break;
            case CharacterName.Character8:
                key = "c8";
                break;
            case CharacterName.Character9:
                key = "c9";
                break;
            case CharacterName.Character10:
                key = "c10";
                break;
            case CharacterName.Character11:
                key = "c11";
                break;
            case CharacterName.Character12:
                key = "c12";
                break;
            default:
                break;
        }

        string decValue;
        char[] arr = new char[10];
        int[] iLstBtn = new int[10];

        if (PlayerPrefs.HasKey(key))
        {
            decValue = Hashing.Decrypt(PlayerPrefs.GetString(key));
        }
        else
        {
            decValue = "20000000000";
        }



        arr = decValue.ToCharArray();
        for (int i = 0; i <= 9; i++)
        {
            iLstBtn[i] = int.Parse(arr[i].ToString());
        }

        return iLstBtn;

    }


    /// <summary>
    /// Reads the encrypted run counter and returns 0 when it has never been written.
    /// </summary>
    public int GetRunGameNumber()
    {

        if (PlayerPrefs.HasKey("RG"))
        {
            return int.Parse(Hashing.Decrypt(PlayerPrefs.GetString("RG")));
        }

        return 0;
    }

    /// <summary>
    /// Increments the stored counter and writes it back encrypted, starting at 1 on the first call;
    /// for example, a stored 3 becomes 4.
    /// </summary>
    public void SetRunGameNumber()
    {
        int i;
        if (PlayerPrefs.HasKey("RG"))
        {
            i = int.Parse(Hashing.Decrypt(PlayerPrefs.GetString("RG")));
            i++;
        }
        else
        {
            i = 1;
        }

        PlayerPrefs.SetString("RG", Hashing.Encrypt(i.ToString()));
    }
}
