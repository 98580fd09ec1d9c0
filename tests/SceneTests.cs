/*
 * Plays the game's example scene end to end, one script per test. A test writes a PlayerPrefs file
 * of key=value lines, then hands Play a script of commands: tap, swipe, click, wait, show, pause,
 * resume and quit. It then checks what the game printed, and sometimes the save file left behind.
 * A test can call Play more than once on the same file to check what the next run loads. Parallel
 * runs are turned off because Play swaps Console.Out, which the whole process shares, so tests
 * running at once would capture each other's output.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job played through the scene of example/, as a player would, on its own PlayerPrefs file.
public class SceneTests
{
    internal static string Prefs(params string[] lines)
    {
        // With no lines the file is empty, which the scene treats as a fresh game with nothing
        // saved.
        string path = Path.GetTempFileName();
        File.WriteAllLines(path, lines);
        return path;
    }

    // What the game printed; each show starts a new part, so part n is what the n-th show printed.
    internal static string[] Play(string prefs, string commands)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // Everything the game writes to the console during the run is collected here, and restored
        // in finally so a failing run does not leave the console redirected.
        Console.SetOut(output);
        try
        {
            Host.Play(prefs, new StringReader(commands));
        }
        finally
        {
            Console.SetOut(console);
        }
        // Any "Error:" anywhere in the output fails the test, even when the checked lines look
        // right.
        Assert.DoesNotContain("Error:", output.ToString());
        return output.ToString().Split("camera: ");
    }

    [Fact]
    public void TapEarnsTheClickValueOnTheCentreScreenOnly()
    {
        string prefs = Prefs();
        // A tap at the centre earns 1 gold and spawns a "+ 1" label, which is gone 2.1 s later. A
        // tap near the bottom earns nothing, and neither does a centre tap while the settings box
        // is open, so gold stays 1 and exactly one click is saved.
        string[] shows = Play(prefs, "tap 540 960\nshow Canvas\nwait 2.1\nshow Canvas\ntap 540 1800\nclick Canvas/SettingsButton\ntap 540 960\nshow Canvas/Header");

        Assert.Contains("Canvas/Header/Gold: \"1\"", shows[1]);
        Assert.Contains("Canvas/ClickLabel(Clone): \"+ 1\"", shows[1]);
        Assert.DoesNotContain("ClickLabel", shows[2]);
        Assert.Contains("Canvas/Header/Gold: \"1\"", shows[3]);
        Assert.Contains("totalClicks=1", File.ReadAllLines(prefs));
    }

    [Fact]
    public void SwipeMovesTheCameraToASideAndBack()
    {
        // A rightward swipe is expected to put the camera at x = -12, the first field "show Main"
        // prints. The diagonal swipe leaves it there, and the leftward swipe brings it back to 0.
        string[] shows = Play(Prefs(), "swipe 300 960 700 960\nwait 0.4\nshow Main\nwait 3\nshow Main\nswipe 300 960 700 1360\nwait 3\nshow Main\nswipe 700 960 300 960\nwait 3\nshow Main");

        // The list is refreshed half a second after the swipe, while the camera still moves.
        Assert.Equal(new[] { "Data updated", "" }, shows[1].Split('\n').Skip(1));
        Assert.StartsWith("-12 0", shows[2]);
        Assert.StartsWith("-12 0", shows[3]);
        Assert.StartsWith("0 0", shows[4]);
    }

    [Fact]
    public void BuyingAnAnimalChargesItsCostOnlyWithEnoughGold()
    {
        // With 15 gold the first horse costs 10, leaving 5. The second purchase, with only 5 gold,
        // must fail, so the level stays 1 and the next cost stays 11.
        string[] shows = Play(Prefs("myGoldValue=15"), "click Canvas/Animals/Animal1/BuyButton\nshow Canvas/Animals/Animal1/\nclick Canvas/Animals/Animal1/BuyButton\nshow Canvas/");

        Assert.Contains("Animal1/Level: \"1\"", shows[1]);
        Assert.Contains("Animal1/UpgradeCost: \"11$\"", shows[1]);
        Assert.Contains("Animal1/CurrentProduction: \"actual income: 0.1 tickets/s\"", shows[1]);
        Assert.Contains("Animal1/Visual: sprite horse", shows[1]);
        Assert.Contains("Canvas/Header/Gold: \"5\"", shows[2]);
        Assert.Contains("Animal1/Level: \"1\"", shows[2]);
    }

    [Fact]
    public void ZooUpgradeRaisesTheClickValue()
    {
        // With 100 gold the zoo upgrade costs all 100 and raises the click value to 2. The tap
        // then earns exactly 2 gold, which is too little for the second upgrade, so the level
        // stays 2.
        string[] shows = Play(Prefs("myGoldValue=100"), "click Canvas/Zoo/UpgradeButton\nshow Canvas/Zoo\ntap 540 960\nclick Canvas/Zoo/UpgradeButton\nshow Canvas/");

        Assert.Contains("Canvas/Zoo/Level: \"2\"", shows[1]);
        Assert.Contains("Canvas/Zoo/GoldPerClick: \"+ 2$ per click\"", shows[1]);
        Assert.Contains("Canvas/Header/Gold: \"2\"", shows[2]);
        Assert.Contains("Canvas/Zoo/Level: \"2\"", shows[2]);
    }

    [Fact]
    public void JarFillsToItsCapAndPaysOutIntoGold()
    {
        // With AnimalTicket2 at 1, the jar grows from 597 to 599 in 2.1 s and then stops at its
        // limit of 600. The first jar click moves the 600 into gold and empties the jar. Across
        // the whole output exactly one interstitial may appear, even though the jar was clicked
        // twice.
        string[] shows = Play(Prefs("AnimalTicket2=1", "DepoCurrValue=597"), "wait 2.1\nshow Canvas/Deposit\nwait 2\nshow Canvas/Deposit\nclick Canvas/Deposit/JarButton\nclick Canvas/Deposit/JarButton\nshow Canvas/");

        Assert.Contains("Canvas/Deposit/Current: \"599\"", shows[1]);
        Assert.Contains("Canvas/Deposit/Limit: \"600\"", shows[1]);
        Assert.Contains("Canvas/Deposit/Current: \"600\"", shows[2]);
        Assert.Contains("Canvas/Header/Gold: \"600\"", shows[3]);
        Assert.Contains("Canvas/Deposit/Current: \"0\"", shows[3]);
        Assert.Single(string.Concat(shows).Split("Chartboost: interstitial shown").Skip(1));
    }

    [Fact]
    public void JarUpgradeTakesDiamondsAndRaisesTheCap()
    {
        // The first upgrade spends all 25 diamonds and doubles the limit from 600 to 1.200k, and
        // the next one costs 50. With 0 diamonds left the button is disabled and the second click
        // must not go through.
        string[] shows = Play(Prefs("AnimalTicket2=1", "DiamondsAmount=25"), "click Canvas/Deposit/UpgradeButton\nshow Canvas/\nclick Canvas/Deposit/UpgradeButton");

        Assert.Contains("Canvas/Header/Diamonds: \"0\"", shows[1]);
        Assert.Contains("Canvas/Deposit/Limit: \"1.200k\"", shows[1]);
        Assert.Contains("Canvas/Deposit/UpgradeCost: \"50\"", shows[1]);
        Assert.Contains("Canvas/Deposit/UpgradeButton: button, disabled", shows[1]);
        Assert.Contains("Canvas/Deposit/UpgradeButton: not pressed", shows[1]);
    }

    [Fact]
    public void ClaimingAnAchievementPaysDiamondsAndStaysFinished()
    {
        string prefs = Prefs("AnimalTicket1=1");
        string row = "Canvas/Achievements/Content/AchievementRow(Clone)";
        // The [n] after a cloned row picks the n-th row of that name. The locked row [1] is
        // clicked first and must not respond; then row [0] is claimed. The second Play checks the
        // claim was saved.
        string[] shows = Play(prefs, "show Canvas/Achievements\nclick " + row + "[1]/Background/ClaimButton\nclick " + row + "[0]/Background/ClaimButton\nshow Canvas/");
        string[] next = Play(prefs, "show Canvas/Achievements");

        // The claimable row comes first, then the locked ones by reward.
        Assert.Contains(row + "[0]/Header/HeaderTitle: \"First horse\"", shows[1]);
        Assert.Contains(row + "[0]/Background/Subtitle: \"Collect 1 horse\"", shows[1]);
        Assert.Contains(row + "[0]/Background/TextContent: \"Buy a horse.\"", shows[1]);
        Assert.Contains(row + "[0]/Background/ClaimButton: button\n", shows[1]);
        Assert.Contains(row + "[1]/Header/HeaderTitle: \"Tapper\"", shows[1]);
        // The last of the six rows carries the highest reward, 100, since locked rows are ordered
        // by reward.
        Assert.Contains(row + "[5]/Header/RewardAmountText: \"100\"", shows[1]);
        Assert.Contains(row + "[1]/Background/ClaimButton: not pressed", shows[1]);
        Assert.Contains("Canvas/Header/Diamonds: \"10\"", shows[2]);
        Assert.Contains("Content/AchievementDone(Clone)/Header/HeaderTitle: \"First horse\"", shows[2]);
        Assert.Contains("Content/AchievementDone(Clone)/Header/HeaderTitle: \"First horse\"", next[1]);
    }

    [Fact]
    public void ProgressComesBackInANewRunWithTheTimeAwayCredited()
    {
        string prefs = Prefs("myGoldValue=300", "DiamondsAmount=7", "DepositUpgradeLevel=10");
        Play(prefs, "click Canvas/Animals/Animal2/BuyButton\nclick Canvas/Zoo/UpgradeButton\ntap 540 960\nwait 2.1\npause\nresume");
        // The saved UnixTime is replaced by one exactly an hour ago, so the next run should find
        // 3600 seconds away to credit. The old line is removed first so that only one UnixTime
        // line is left.
        File.WriteAllLines(prefs, File.ReadAllLines(prefs).Where(line => !line.StartsWith("UnixTime="))
            .Append("UnixTime=" + (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 3600)));
        string[] shows = Play(prefs, "show Canvas/");

        // 300 gold less the second animal and the zoo upgrade (100), plus the 2-gold tap, is 52.
        // That makes the animal 150, and gold must gain nothing from the hour away. The jar, which
        // is not limited at deposit level 10, must show 3.602k.
        Assert.Contains("Canvas/Header/Gold: \"52\"", shows[1]);
        Assert.Contains("Canvas/Header/Diamonds: \"7\"", shows[1]);
        Assert.Contains("Canvas/Animals/Animal2/Level: \"1\"", shows[1]);
        Assert.Contains("Canvas/Zoo/Level: \"2\"", shows[1]);
        Assert.Contains("Canvas/Deposit/Current: \"3.602k\"", shows[1]);
        Assert.Contains("totalClicks=1", File.ReadAllLines(prefs));

        // Gold of 12.96 is shown as 13. After two runs with no time passing, the whole and
        // fraction parts in the save must still be 12 and 0.96, and the jar must still hold 5.
        string fraction = Prefs("myGoldValue=12", "myGoldDecimal=0.96", "DepoCurrValue=5", "DepoCurrDecimal=0.96");
        Play(fraction, "");
        Assert.Contains("Canvas/Header/Gold: \"13\"", Play(fraction, "show Canvas/Header")[1]);
        string[] saved = File.ReadAllLines(fraction);
        Assert.Contains("myGoldValue=12", saved);
        Assert.Contains("myGoldDecimal=0.96", saved);
        Assert.Contains("DepoCurrValue=5", saved);
    }

    [Fact]
    public void SoundAndMusicTogglesSwitchAndAreRemembered()
    {
        string prefs = Prefs();
        // Both toggles are switched off, the screen is shown, and the box is closed. The second
        // run first shows the loaded state, then switches both back on and shows again.
        string[] shows = Play(prefs, "click Canvas/SettingsButton\nclick Canvas/SettingsBox/SoundsButton\nclick Canvas/SettingsBox/MusicButton\nshow\nclick Canvas/SettingsBox/CloseButton\nshow Canvas/SettingsBox");
        string[] next = Play(prefs, "show\nclick Canvas/SettingsButton\nclick Canvas/SettingsBox/SoundsButton\nclick Canvas/SettingsBox/MusicButton\nshow");

        Assert.Contains("Canvas/SettingsBox/SoundsButton: image SoundsOff alpha 1", shows[1]);
        Assert.Contains("Canvas/SettingsBox/MusicButton: image MusicOff alpha 1", shows[1]);
        Assert.Contains("Canvas/Zoo/UpgradeButton: sound stopped, disabled", shows[1]);
        Assert.Contains("SoundSystem: sound stopped\n", shows[1]);
        Assert.DoesNotContain("Canvas/SettingsBox", shows[2]);
        Assert.Contains("Canvas/SettingsButton: sound stopped, disabled", next[1]);
        Assert.Contains("SoundSystem: sound stopped\n", next[1]);
        Assert.Contains("Canvas/SettingsBox/SoundsButton: image SoundsOn alpha 1", next[2]);
        Assert.Contains("Canvas/SettingsButton: sound stopped\n", next[2]);
        Assert.Contains("SoundSystem: sound playing\n", next[2]);
    }

    [Fact]
    public void LinksOpenTheStudioAndStorePages()
    {
        // Each of the three link buttons in the settings box must print one OpenURL line for its
        // page.
        string output = string.Concat(Play(Prefs(), "click Canvas/SettingsButton\nclick Canvas/SettingsBox/FacebookButton\nclick Canvas/SettingsBox/RateButton\nclick Canvas/SettingsBox/OtherGamesButton"));

        Assert.Contains("OpenURL: https://www.facebook.com/ExampleStudio/", output);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.examplestudio.tapyourzoo", output);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio", output);
    }

    [Fact]
    public void SplashFadesAfterTwoSecondsAndHidesAfterFive()
    {
        // The logo is opaque at start, at half alpha 3 s in, and the splash canvas is gone after
        // 5.1 s.
        string[] shows = Play(Prefs(), "show SplashCanvas\nwait 3\nshow SplashCanvas\nwait 2.1\nshow SplashCanvas");

        Assert.Contains("SplashCanvas/Logo: image Splash alpha 1", shows[1]);
        Assert.Contains("SplashCanvas/Logo: image Splash alpha 0.5", shows[2]);
        Assert.DoesNotContain("SplashCanvas", shows[3]);
    }

    [Fact]
    public void BannerIsRequestedAtStart()
    {
        // Part 0 is what the game printed before the first show, so the ad request must happen
        // during start-up.
        Assert.Contains("HandleAdLoaded event received", Play(Prefs(), "")[0]);
    }
}

/// <summary>
/// Plays some progress, refuses a reset once, then confirms it and quits; a second run checks that
/// the save really was reset.
/// </summary>
public class ResetTests
{
    [Fact]
    public void ConfirmedResetLeavesAFreshGameOnScreenAndInTheSave()
    {
        string prefs = SceneTests.Prefs("myGoldValue=200");
        string row = "Canvas/Achievements/Content/AchievementRow(Clone)[0]/Background/ClaimButton";
        // Buys the horse, upgrades the zoo and swipes to the side before claiming the horse
        // achievement, which pays 10 diamonds.
        string progress = "click Canvas/Animals/Animal1/BuyButton\nclick Canvas/Zoo/UpgradeButton\nswipe 300 960 700 960\nwait 1\nclick " + row + "\n";
        string reset = "click Canvas/SettingsButton\nclick Canvas/SettingsBox/ResetButton\nclick Canvas/AskPanel/NoButton\nshow Canvas/Header\nclick Canvas/SettingsBox/ResetButton\nclick Canvas/AskPanel/YesButton\nshow Canvas/\nquit";
        string[] shows = SceneTests.Play(prefs, progress + reset);
        string[] next = SceneTests.Play(prefs, "show Canvas/");

        Assert.Contains("Canvas/Header/Diamonds: \"10\"", shows[1]);
        // The screen right after the confirmed reset and the screen of the next run must both
        // match a brand-new game.
        foreach (string fresh in new[] { shows[2], next[1] })
        {
            Assert.Contains("Canvas/Header/Gold: \"0\"", fresh);
            Assert.Contains("Canvas/Header/Diamonds: \"0\"", fresh);
            Assert.Contains("Canvas/Animals/Animal1/Level: \"0\"", fresh);
            Assert.DoesNotContain("Animal1/Visual", fresh);
            Assert.Contains("Canvas/Zoo/Level: \"1\"", fresh);
            Assert.Contains("Canvas/Zoo/GoldPerClick: \"+ 1$ per click\"", fresh);
            Assert.Contains("Canvas/Deposit/UpgradeCost: \"25\"", fresh);
            Assert.DoesNotContain("AchievementDone", fresh);
            Assert.DoesNotContain("Canvas/AskPanel", fresh);
        }
        Assert.Contains("totalClicks=0", File.ReadAllLines(prefs));
        Assert.Contains("DepositUpgradeLevel=1", File.ReadAllLines(prefs));
    }
}

public class TutorialTests
{
    [Fact]
    public void EachTapShowsTheNextPageUpToTheLast()
    {
        string tap = "tap 540 1800\n";
        string prefs = SceneTests.Prefs();
        // A first run with one tap is played and discarded. The tutorial is expected to start in
        // the second run and never again after that. The taps at the bottom of the screen page
        // through it without earning gold.
        SceneTests.Play(prefs, tap);
        string[] shows = SceneTests.Play(prefs, tap + "show Canvas/Tutorial\n" + string.Concat(Enumerable.Repeat(tap, 4)) + "show Canvas/Tutorial\n"
            + tap + "show Canvas/Tutorial\n" + string.Concat(Enumerable.Repeat(tap, 4)) + "show Canvas/Tutorial");

        Assert.Contains("STARTING TUTORIAL!", shows[0]);
        Assert.Contains("Canvas/Tutorial: \" Hello there, fellow human.", shows[1]);
        Assert.Contains("Canvas/Tutorial: \"Now, swipe to the right, okay?\"", shows[2]);
        Assert.Contains("Canvas/Tutorial: \" This is the screen where you can buy upgrades", shows[3]);
        Assert.Contains("Canvas/Tutorial: \" But enough about my human family life.Let’s swipe to the left!\"", shows[4]);

        string[] next = SceneTests.Play(prefs, tap + "show Canvas/Tutorial");
        Assert.DoesNotContain("STARTING TUTORIAL!", next[0]);
        // After the tutorial has been seen, its text stays empty even when the screen is tapped.
        Assert.Contains("Canvas/Tutorial: \"\"", next[1]);
    }
}
