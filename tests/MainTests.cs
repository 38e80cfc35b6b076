/*
 * Plays the Main scene through the Game helpers. Each test makes a new save set, enters a pack
 * from the Menu with StartMain, then waits for keys to reach the press region and answers them,
 * answers them wrong or lets them pass. It checks what shows, the animator status of keys and life
 * icons, and the encrypted saves, all in the game's shared static state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainTests
{
    [Fact]
    public void RightKeysScoreAndDanceFiveInARowShowTheBonusAndAWrongKeyCostsALife()
    {
        Game.New("RG", "1");
        Game.StartMain();
        for (int i = 1; i <= 5; i++)
        {
            ActionItem key = Game.KeyInRegion();
            Game.Answer(key);
            // KeyInRegion only returns keys whose status is still 0, so a nonzero status shows the
            // answer was taken.
            Assert.NotEqual(0, Game.Status(key.gameObject));
            Assert.Equal(i.ToString(), Game.Text("txtMove"));
            // A double key with keys 2 and 5 gives p1-25, so the clip shown is
            // Character1/Character1p1-25(Clone); a single key 4 gives p1-4.
            string move = key.Type == Main.DanceKeyType.Single ? "p1-" + key.Key1 : "p1-" + key.Key1 + key.Key2;
            Assert.True(Game.Shown("Character1/Character1" + move + "(Clone)"));
        }
        Assert.True(Game.Shown("bonus"));
        Assert.Equal("5", Hashing.Decrypt(PlayerPrefs.GetString("g9")));
        ActionItem wrong = Game.KeyInRegion();
        // AnswerWrong presses 6 twice if either key of this one is 1, else 1 twice, so neither
        // press matches.
        Game.AnswerWrong(wrong);
        Assert.Equal(2, Game.Status(wrong.gameObject));
        // The first life lost shows on the third life icon, at index 2, and the move count stays
        // at 5.
        Assert.Equal(1, Game.Status(Game.Object("arrLifeAnimation[2]")));
        Assert.Equal("5", Game.Text("txtMove"));
    }

    [Fact]
    public void GameOverShowsTheResultWithThePackBonusAndCreditsTheCoins()
    {
        // pack 2 enabled for the first character; an odd lose count next: no extra life offer
        Game.New("RG", "1", "RG1", "0", "c1", "21000000000");
        Game.StartMain("StartGame", 2);
        // Answers keys until six have ended with status 3 and counts every answered key in hits.
        // On a new save set, the score and the high score therefore both equal hits.
        int coins = 0, hits = 0;
        for (; coins < 6; hits++)
        {
            ActionItem key = Game.KeyInRegion();
            Game.Answer(key);
            if (Game.Status(key.gameObject) == 3)
                coins++;
        }
        Game.MissAll();
        Game.Play("wait 0.5");
        Assert.True(Game.Shown("levelResult"));
        Assert.Equal("6", Game.Text("txtCoinCount"));
        Assert.Equal("۷", Game.Text("txtCoinPercent"));
        Assert.Equal(hits.ToString(), Game.Text("txtScoreCount"));
        Assert.Equal(hits.ToString(), Game.Text("txtHighScore"));
        Assert.True(Game.Shown("percentParticle[0]"));
        // Seven coins are saved though six were counted on keys, so the credited total carries the
        // pack bonus.
        Assert.Equal(7, Game.Coins());
        Assert.Contains("load scene Main", Game.Play("click Main.Replay"));
    }

    [Fact]
    public void TheExtraLifeVideoGivesALifeBackAndPlayGoesOn()
    {
        Game.New("RG", "1");
        Game.StartMain();
        // Unlike the coin test, this start offers the extra life after three misses, and no
        // printed line may contain exception.
        Assert.DoesNotContain("exception", Game.MissAll());
        Assert.True(Game.Shown("imgAddLifeVideo"));
        Game.Play("wait 1.1");
        Assert.Equal("9", Game.Text("txtVideoTimer"));
        Game.Play("click Main.ShowVideo");
        Assert.False(Game.Shown("imgAddLifeVideo"));
        Assert.Equal(2, Game.Status(Game.Object("arrLifeAnimation[0]")));
        Game.KeyInRegion();
        Assert.False(Game.Shown("levelResult"));
    }

    [Fact]
    public void CancellingTheVideoOrLettingTheCountdownEndIsGameOver()
    {
        Game.New("RG", "1");
        Game.StartMain();
        // The last wrong key is a single one here and a double one in the second half, so both
        // kinds of loss must reach the offer.
        Assert.DoesNotContain("exception", Game.LoseAllWrong(Main.DanceKeyType.Single));
        Assert.True(Game.Shown("imgAddLifeVideo"));
        // Cancelling ends the game at once and stops the countdown: its text is the same three
        // seconds later.
        Game.Play("click Main.CancelVideo", "wait 0.2");
        string countdown = Game.Text("txtVideoTimer");
        Assert.True(Game.Shown("levelResult"));
        Game.Play("wait 3");
        Assert.Equal(countdown, Game.Text("txtVideoTimer"));

        Game.New("RG", "1");
        Game.StartMain();
        Assert.DoesNotContain("exception", Game.LoseAllWrong(Main.DanceKeyType.Double));
        // Left alone, the countdown has not ended after 9 s but has by 10.5 s, so it runs about
        // ten seconds, which fits the 9 read 1.1 s in.
        Game.Play("wait 9");
        Assert.False(Game.Shown("levelResult"));
        Game.Play("wait 1.5");
        Assert.True(Game.Shown("levelResult"));
        Assert.False(Game.Shown("imgAddLifeVideo"));
    }

    [Fact]
    public void PauseFreezesKeysAndTimersUntilUnpaused()
    {
        Game.New("RG", "1");
        Game.StartMain();
        Game.Play("wait 3");
        ActionItem key = Engine.Objects.Select(go => go.GetComponent<ActionItem>()).First(item => item != null);
        foreach (string[] pause in new[] { new[] { "click Main.PauseGame true", "click Main.UnPause" }, new[] { "click Main.PAUSE true", "click Main.UNPAUSE true" } })
        {
            Game.Play(pause[0], "wait 0.1");
            float x = key.transform.position.x;
            int keys = Engine.Objects.Count(go => go.GetComponent<ActionItem>() != null);
            Game.Play("wait 5");
            Assert.True(Game.Shown("pauseMenu"));
            Assert.Equal(x, key.transform.position.x);
            Assert.Equal(keys, Engine.Objects.Count(go => go.GetComponent<ActionItem>() != null));
            Game.Play(pause[1], "wait 0.1");
            Assert.False(Game.Shown("pauseMenu"));
            // Keys travel toward smaller x, so a lower x proves play resumed.
            Assert.True(key.transform.position.x < x);
        }
    }

    [Fact]
    public void TheFirstGameTeachesEightStepsThenFinishesTheTutorial()
    {
        Game.New();
        Game.StartMain();
        // These are the expected keys of the eight help steps, in order: a one-number step is a
        // single key and a two-number step is a double key.
        int[][] steps = { new[] { 2 }, new[] { 4 }, new[] { 2, 5 }, new[] { 3, 4 }, new[] { 6 }, new[] { 3 }, new[] { 3, 6 }, new[] { 2, 4 } };
        for (int step = 0; step < steps.Length; step++)
        {
            ActionItem key = Game.KeyInRegion();
            Game.Play("wait 0.2");
            Assert.True(Game.Shown("imgHelp[" + step + "]"));
            float x = key.transform.position.x;
            // The key waits in place while its help shows, so its x is unchanged a second later.
            Game.Play("wait 1");
            Assert.Equal(x, key.transform.position.x);
            Assert.Equal(steps[step], steps[step].Length == 1 ? new[] { key.Key1 } : new[] { key.Key1, key.Key2 });
            Game.Answer(key);
            Assert.Equal((step + 1).ToString(), Game.Text("txtMove"));
        }
        Assert.True(Game.Shown("imgHelp[7]"));
        Assert.False(PlayerPrefs.HasKey("RG"));
        Game.Play("click HelpItem.FinishHelp", "wait 0.1");
        Assert.False(Game.Shown("imgHelp[7]"));
        Assert.Equal(1, Profile.Instance.GetRunGameNumber());
        Game.Play("click Main.Replay", "wait 0.1");
        Game.KeyInRegion();
        Game.Play("wait 0.5");
        Assert.False(Game.Shown("imgHelp[0]"));
    }

    [Fact]
    public void KidModePlaysSingleKeysAtAFixedPaceAndEarnsNoCoins()
    {
        Game.New("RG", "1", "RG1", "0");
        Game.StartMain("KidMode");
        Game.Play("wait 0.1");
        Assert.False(Game.Shown("likePanel"));
        Assert.False(Game.Shown("coinPanel"));
        for (int i = 0; i < 3; i++)
        {
            ActionItem key = Game.KeyInRegion();
            Assert.Equal(Main.DanceKeyType.Single, key.Type);
            float x = key.transform.position.x;
            Game.Play("wait 0.016");
            // Each 0.016 s wait moves a kid mode key 0.07 to the left, to three decimal places,
            // for all three keys.
            Assert.Equal(0.07f, x - key.transform.position.x, 3);
            Game.Answer(key);
        }
        Game.MissAll();
        Game.Play("wait 0.5");
        Assert.True(Game.Shown("arrResultKidModeDetail[0]"));
        Assert.False(Game.Shown("arrResultDetail[0]"));
        Assert.Equal(0, Game.Coins());
    }
}
