/*
 * Checks that Hashing round-trips and how it fails, Profile's character locks, and how GiftTimer
 * restores a spin time saved as S1.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;
using Xunit;

public class RulesTests
{
    [Fact]
    public void HashingGivesBackWhatItWasGivenAndThrowsOnDamagedText()
    {
        string cipher = Hashing.Encrypt("100000");
        Assert.NotEqual("100000", cipher);
        Assert.Equal("100000", Hashing.Decrypt(cipher));
        Assert.Throws<FormatException>(() => Hashing.Decrypt("not base64!"));
        byte[] cut = new byte[6];
        // The first six bytes of a real cipher, turned back into base64, pass decoding but fail
        // decryption with some CryptographicException.
        Array.Copy(Convert.FromBase64String(cipher), cut, 6);
        Assert.ThrowsAny<CryptographicException>(() => Hashing.Decrypt(Convert.ToBase64String(cut)));
    }

    [Fact]
    public void ProfileAnswersLockedUntilACharacterIsEnabled()
    {
        Game.New();
        Game.Play("wait 0.1");
        // Character1 starts enabled and Character7 locked; enabling one leaves the next one
        // locked.
        Assert.Equal(CharacterStatus.Enable, Profile.Instance.GetCharacterStatus(CharacterName.Character1));
        Assert.Equal(CharacterStatus.Loack, Profile.Instance.GetCharacterStatus(CharacterName.Character7));
        Profile.Instance.SetCharacterEnable(CharacterName.Character7);
        Assert.Equal(CharacterStatus.Enable, Profile.Instance.GetCharacterStatus(CharacterName.Character7));
        Assert.Equal(CharacterStatus.Loack, Profile.Instance.GetCharacterStatus(CharacterName.Character8));
    }

    [Fact]
    public void GiftTimerRestoresASavedSpinCooldownAndDropsItOncePast()
    {
        // A spin saved two hours ago leaves 9.9 to 10 hours, so the cooldown runs twelve hours
        // from the saved time. At thirteen hours it has passed and S1 is deleted.
        Game.New("S1", DateTime.Now.AddHours(-2).ToString());
        Game.Play("wait 0.1");
        Assert.True(GiftTimer.Instance.SpinLimited);
        Assert.InRange(GiftTimer.Instance.SpinTimer.TotalHours, 9.9, 10);

        Game.New("S1", DateTime.Now.AddHours(-13).ToString());
        Game.Play("wait 0.1");
        Assert.False(GiftTimer.Instance.SpinLimited);
        Assert.False(PlayerPrefs.HasKey("S1"));
    }
}
