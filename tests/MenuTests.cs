/*
 * Walks the menus through the Game helpers and reads the printed load scene lines, panel
 * visibility, the coin save and Profile. Restart drops what PlayerPrefs had read, so the checks
 * after it prove which values were written to its file.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void LoaderOpensTheMenuAfterTwoSecondsAndItsButtonsSetTheCoins()
    {
        Game.New();
        // The Loader waits about two seconds: nothing loads by 1.8 s, and the Menu has loaded by
        // 2.1 s. CoinUp sets the coins to 100000, and both CoinDelete and DeleteAll bring them to
        // 0.
        Assert.DoesNotContain("load scene Menu", Game.Play("click Loader.CoinUp", "wait 1.8"));
        Assert.Equal(100000, Game.Coins());
        Game.Play("click Loader.CoinDelete");
        Assert.Equal(0, Game.Coins());
        Game.Play("click Loader.CoinUp", "click Loader.DeleteAll");
        Assert.Equal(0, Game.Coins());
        Assert.Contains("load scene Menu", Game.Play("wait 0.3"));
    }

    [Fact]
    public void MenuOpensItsPanelsAndScenes()
    {
        Game.New();
        Game.Play("wait 2.1");
        foreach (string panel in new[] { "About", "Gift", "BuyCoin", "Exit" })
        {
            // Each Menu button opens its panel and each panel's own close command hides it; the
            // buy panel is closed by setting it inactive.
            string name = panel == "About" ? "aboutPanel" : panel == "Gift" ? "giftPanel" : panel == "Exit" ? "exitPanel" : "BuyCoinPanel";
            Game.Play("click Menu." + panel);
            Assert.True(Game.Shown(name));
            Game.Play(panel == "About" ? "click Menu.CloseAbout" : panel == "Gift" ? "click Menu.CloseGift" : panel == "Exit" ? "click Menu.ExitReject" : "click BuyCoinPanel.SetActive false");
            Assert.False(Game.Shown(name));
        }
        // KidMode and StartGame both lead to SelectCharacter, the first setting Profile's KidMode
        // and the second clearing it.
        Assert.Contains("load scene SelectCharacter", Game.Play("click Menu.KidMode"));
        Assert.True(Profile.Instance.KidMode);
        Game.Play("click SelectCharacter.Return", "click Menu.StartGame");
        Assert.False(Profile.Instance.KidMode);
        Assert.Contains("load scene Spin", Game.Play("click SelectCharacter.Return", "click Menu.Spin"));
        Assert.Contains("load scene Store", Game.Play("click Spin.Return", "click Menu.Store"));
        // After a restart the game starts at the Loader again, so reaching the Menu takes the 2.1
        // s wait.
        Game.Restart();
        Assert.Contains("quit", Game.Play("wait 2.1", "click Menu.Exit", "click Menu.ExitConfirm"));
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void HourlyGiftGivesCoinsOnceAnHour()
    {
        Game.New();
        // The hourly gift pays 100 coins and starts a timer just under an hour; a second click
        // inside that hour pays nothing.
        Game.Play("wait 2.1", "click Menu.ShowGiftVideo", "wait 0.5");
        Assert.Equal(100, Game.Coins());
        Assert.Equal("100", Game.Text("txtReward"));
        Assert.StartsWith("00:59:", Game.Text("txtGiftTimer"));
        Game.Play("click Menu.ShowGiftVideo");
        Assert.Equal(100, Game.Coins());
    }

    [Fact]
    public void OneTimeGiftsAreGivenOnceAndRemembered()
    {
        Game.New();
        Assert.Contains("open url instagram://", Game.Play("wait 2.1", "click Menu.VideoGift", "click Menu.InstaGift"));
        Assert.Equal(100, Game.Coins());
        Game.Restart();
        // After the restart neither gift pays again or opens a link, and the show command prints
        // each gift button's sprite from the saved state.
        Assert.DoesNotContain("open url", Game.Play("wait 2.1", "click Menu.Gift", "click Menu.VideoGift", "click Menu.InstaGift"));
        Assert.Equal(100, Game.Coins());
        Assert.Contains("imgFreeCoinVideo sprite=GiftPanel/btnRewardVideoTrue", Game.Play("show"));
        Assert.Contains("imgFreeCoinInsta sprite=GiftPanel/btnRewardInstagramFalse", Game.Play("show"));
    }

    [Fact]
    public void SelectCharacterUnlocksByCoinsAdsAndPurchaseAndStartsAPack()
    {
        Game.New();
        Game.Play("click Loader.CoinUp", "wait 2.1", "click Menu.StartGame");
        // From 100000 coins, the second character costs 20000, leaving 80000, and its button turns
        // enabled. The third one opens the buy coin panel and takes nothing.
        Game.Play("click SelectCharacter.SelectCharacterButton 1");
        Assert.Equal(80000, Game.Coins());
        Assert.Contains("btnCharacter[1] sprite=SelectCharacter/btnCharacter2Enable", Game.Play("show"));
        Game.Play("click SelectCharacter.SelectCharacterButton 2");
        Assert.True(Game.Shown("buyCoinPanel"));
        Assert.Equal(80000, Game.Coins());
        // The fifth character goes through a purchase that ends unpaid, and it stays locked.
        Assert.Contains("purchase 0: unpaid", Game.Play("click SelectCharacter.SelectCharacterButton 4"));
        Assert.Equal(CharacterStatus.Loack, Profile.Instance.GetCharacterStatus(CharacterName.Character5));
        // Two clicks on the ninth character leave its counter and the encrypted hk9 save at 8.
        Game.Play("click SelectCharacter.SelectCharacterButton 8", "click SelectCharacter.SelectCharacterButton 8");
        Assert.Equal("8", Game.Text("txtCharacter9Counter"));
        Assert.Equal("8", Hashing.Decrypt(PlayerPrefs.GetString("hk9")));
        Assert.Contains("android com.unity3d.player.UnityPlayer.currentActivity.startActivity(", Game.Play("click SelectCharacter.Vote"));

        Game.Play("click SelectCharacter.SelectCharacterButton 1");
        Assert.True(Game.Shown("imgSelectDancePack"));
        Game.Play("click SelectCharacter.CloseSelectDance");
        Assert.False(Game.Shown("imgSelectDancePack"));
        Game.Play("click SelectCharacter.SelectCharacterButton 1");
        // Pack 3 of the second character loads no scene; pack 1 loads Main with the character and
        // pack set in Main's statics.
        Assert.DoesNotContain("load scene", Game.Play("click SelectCharacter.ButtonDancePackClick 3"));
        Assert.Contains("load scene Main", Game.Play("click SelectCharacter.ButtonDancePackClick 1"));
        Assert.Equal(CharacterName.Character2, Main.CHARACTER);
        Assert.Equal(1, Main.DANCEPACK);
    }

    [Fact]
    public void TenAdsUnlockCharacterTen()
    {
        Game.New();
        Game.Play("wait 2.1", "click Menu.StartGame");
        // Ten clicks on the tenth character unlock it and hide its counter, and the next click
        // opens the pack chooser.
        for (int i = 0; i < 10; i++)
            Game.Play("click SelectCharacter.SelectCharacterButton 9");
        Assert.Equal(CharacterStatus.Enable, Profile.Instance.GetCharacterStatus(CharacterName.Character10));
        Assert.False(Game.Shown("txtCharacter10Counter"));
        Game.Play("click SelectCharacter.SelectCharacterButton 9");
        Assert.True(Game.Shown("imgSelectDancePack"));
    }

    [Fact]
    public void SavesLastAcrossRestarts()
    {
        Game.New();
        // The coins work out as 100000 from CoinUp, plus 100 from the gift, less 20000 for the
        // second character, giving the 80100 shown after the restart.
        Game.Play("click Loader.CoinUp", "wait 2.1", "click Menu.ShowGiftVideo", "click Menu.StartGame", "click SelectCharacter.SelectCharacterButton 1");
        Game.Restart();
        Game.Play("wait 3");
        Assert.Equal("80100", Game.Text("txtCoin"));
        Assert.StartsWith("00:59:", Game.Text("txtGiftTimer"));
        Assert.Contains("btnCharacter[1] sprite=SelectCharacter/btnCharacter2Enable", Game.Play("click Menu.StartGame", "wait 0.1", "show"));
    }
}
