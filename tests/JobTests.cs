/*
 * Each test plays the example's scenes through Host, frame by frame, with clicks, key taps and
 * runs of seconds. It then checks what is shown, Animator parameters and the static game data.
 * xUnit builds a new instance for each test, so the constructor first puts the shared statics back
 * to their starting values and points saved files at a fresh temporary folder, which Dispose
 * deletes. Clicks and taps only land in the next frame, so the helpers run one frame after each.
 * Time passes in steps of 0.02 s, so 2 s is 100 frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of shared/jobs.md, played through the example's scenes, then the rules they rest on.
public class JobTests : IDisposable
{
    /// <summary>
    /// Statics outlive a scene and a test, so each one a test may change is reset here; the 60 set
    /// for level 1 is the count that Count shows.
    /// </summary>
    public JobTests()
    {
        Data.speed = 2.5f;
        Data.health = 3;
        Data.gameSpeed = 1;
        Data.gameLevel = 1;
        (Data.level1, Data.level2, Data.level3, Data.level4) = (60, 80, 100, 120);
        CurrentDataGame.soundActive = false;
        CurrentDataGame.levelDone = new bool[4];
        GameManagement.speed = 0;
        GameManagement.changing = false;
        AudioControl.isChanged = false;
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        // Register only overwrites the same names, so calling it again for each test is harmless.
        Scenes.Register();
    }

    public void Dispose() => Directory.Delete(Application.persistentDataPath, true);

    private static void Click(string name)
    {
        Host.Click(Host.Find(name));
        Host.Frame();
    }

    private static void Key(KeyCode key)
    {
        Host.Tap(key);
        Host.Frame();
    }

    /// <summary>
    /// Find looks only at active objects, so a hidden one counts as not shown.
    /// </summary>
    private static bool Shown(string name) => Host.Find(name) != null;

    /// <summary>
    /// A parameter that was never set throws here rather than reading false.
    /// </summary>
    private static bool Parameter(string name, string parameter) => Host.Find(name).GetComponent<Animator>().parameters[parameter];

    /// <summary>
    /// Templates left the scene through Prefab, so only spawned copies count.
    /// </summary>
    private static List<GameObject> Items() => Host.Active().Where(o => o.GetComponent<Thing>() != null).ToList();

    // Turns the arrow so that the newest item goes to the end point of its tag, or to the other one.
    private static string Send(bool right)
    {
        // Last is the newest, as each copy is added at the end of the object list.
        var tag = Items().Last().tag;
        // 90 sends an item to Box and 270 to Trash: a Trash item needs 270 with right true and 90
        // with right false. Each click flips the arrow.
        while (Host.Find("Arrow").transform.eulerAngles.z != ((tag == "Box") == right ? 90 : 270))
        {
            Click("Arrow");
        }
        return tag;
    }

    [Fact]
    public void SplashMovesOnToTheMainMenuAfterTenSeconds()
    {
        Host.Load("Splash");
        // 9.9 s is 495 frames, one short of the 10 s delay; 0.1 s more makes 500.
        Host.Run(9.9f);
        Assert.Equal("Splash", Host.scene);
        Host.Run(0.1f);
        Assert.Equal("Main Menu", Host.scene);
    }

    [Fact]
    public void MainMenuLoadsTheSavedProgressAndSoundAndShowsPlayAndSound()
    {
        CurrentDataGame.levelDone = new[] { true, false, false, false };
        CurrentDataGame.soundActive = true;
        GameManagement.Save();
        // Cleared after saving, so the checks can only pass through what Load reads back from the
        // file.
        CurrentDataGame.levelDone = new bool[4];
        CurrentDataGame.soundActive = false;
        Host.Load("Main Menu");
        Assert.True(CurrentDataGame.levelDone[0]);
        Assert.True(CurrentDataGame.soundActive);
        Assert.True(Shown("Play") && Shown("Sound"));
    }

    [Fact]
    public void SoundButtonChangesIconAndMuteAndTheSettingComesBack()
    {
        Host.Load("Main Menu");
        Assert.True(Host.Find("Sound").GetComponent<AudioSource>().mute);
        Click("Sound");
        Assert.Equal("sound on", Host.Find("Sound").GetComponent<Image>().sprite.name);
        Assert.False(Host.Find("Sound").GetComponent<AudioSource>().mute);
        // Reset before reloading, so the icon after the reload reflects the saved setting rather
        // than the static.
        CurrentDataGame.soundActive = false;
        Host.Load("Main Menu");
        Assert.Equal("sound on", Host.Find("Sound").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void MenuNavigatesBetweenTitleLevelsAndCredits()
    {
        Host.Load("Main Menu");
        Click("Play");
        Assert.True(Shown("Levels") && !Shown("Title"));
        Click("Back");
        Assert.True(Shown("Title") && !Shown("Levels"));
        Click("Play");
        Key(KeyCode.Escape);
        Assert.True(Shown("Title") && !Shown("Levels"));
        Click("Credits");
        Assert.True(Shown("Credits Panel"));
        Key(KeyCode.Escape);
        Assert.False(Shown("Credits Panel"));
    }

    [Fact]
    public void ExitPanelReturnsOnNoAndQuitsTwoSecondsAfterYes()
    {
        Host.Load("Main Menu");
        Key(KeyCode.Escape);
        Assert.True(Shown("Exit Panel") && !Shown("Title"));
        Click("No");
        Assert.True(Shown("Title") && !Shown("Exit Panel"));
        Key(KeyCode.Escape);
        Click("Yes");
        Assert.True(Parameter("Fade", "FadeIn"));
        // 1.9 s is 95 frames, five short of the 2 s quit delay.
        Host.Run(1.9f);
        Assert.False(Host.quit);
        Host.Run(0.1f);
        Assert.True(Host.quit);
    }

    [Fact]
    public void WinningALevelUnlocksTheNextOneForGood()
    {
        Host.Load("Main Menu");
        Click("Play");
        Assert.False(Host.Find("Level 2").GetComponent<Button>().interactable);
        Click("Level 1");
        Host.Run(4.1f);
        Key(KeyCode.A);
        Click("Next");
        Host.Run(3);
        Assert.Equal("Main Menu", Host.scene);
        // Cleared, so the unlock seen next must come from the save file.
        CurrentDataGame.levelDone = new bool[4];
        Host.Load("Main Menu");
        Click("Play");
        Assert.True(Host.Find("Level 2").GetComponent<Button>().interactable);
        Assert.Equal("level 2", Host.Find("Level 2").GetComponent<Image>().sprite.name);
        Assert.False(Host.Find("Level 3").GetComponent<Button>().interactable);
    }

    [Fact]
    public void LevelButtonSavesFadesAndLoadsItsLevel()
    {
        CurrentDataGame.levelDone[0] = true;
        Host.Load("Main Menu");
        Click("Play");
        Click("Level 2");
        Assert.True(Parameter("Fade", "FadeIn"));
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "statusLevel.gd")));
        Host.Run(2);
        Assert.Equal("Level 2", Host.scene);
        Assert.Equal(2, Data.gameLevel);
    }

    [Fact]
    public void LevelFadesInAndStartsTheSpawnerAfterTwoSeconds()
    {
        Host.Load("Level 1");
        Assert.True(Parameter("Fade In", "FadeOut"));
        Assert.False(Shown("Spawner"));
        Host.Run(2);
        Assert.True(Shown("Spawner") && !Shown("Fade In"));
        Host.Frame();
        Assert.Single(Items());
    }

    [Fact]
    public void SpawnerMakesAnItemEveryTwoSecondsAndSpeedsUpAfterTwentyFive()
    {
        CurrentDataGame.soundActive = true;
        // Enough hearts that items nobody steers do not end the level within 29 s.
        Data.health = 1000;
        Host.Load("Level 1");
        Host.Run(2.1f);
        Assert.Single(Items());
        Assert.Equal("60", Host.Find("Count").GetComponent<TextMesh>().text);
        Host.Run(2);
        Assert.Equal(2, Items().Count);
        Host.Run(25);
        Assert.Equal(2, Data.gameSpeed);
        // Step 2 adds 1.3 to the base 2.5, giving 3.8.
        Assert.Equal(3.8f, Data.speed, 3);
        Assert.True(Parameter("Indicator", "Level2"));
        Assert.Equal("machine 2", Host.Find("Machine").GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void ArrowTurnsPastBlockedSidesAndItemsTurnAtArrowAndCorner()
    {
        CurrentDataGame.soundActive = true;
        Host.Load("Level 1");
        var arrow = Host.Find("Arrow");
        Assert.Equal(90, arrow.transform.eulerAngles.z);
        Click("Arrow");
        // One click goes from 90 straight to 270, because top and bottom are off.
        Assert.Equal(270, arrow.transform.eulerAngles.z);
        Assert.True(arrow.GetComponent<AudioSource>().isPlaying);
        Click("Arrow");
        Assert.Equal(90, arrow.transform.eulerAngles.z);
        Host.Run(4.6f);
        var position = Items().First().transform.position;
        // By 4.6 s the first item has passed the arrow, turned at the corner at x = 2 and is
        // heading down toward Box Point.
        Assert.InRange(position.x, 1.9f, 2f);
        Assert.InRange(position.y, -1f, -0.1f);
    }

    [Fact]
    public void RightDeliveryCountsDownAndWrongOneTakesAHeart()
    {
        CurrentDataGame.soundActive = true;
        Host.Load("Level 1");
        Host.Run(2.1f);
        var tag = Send(right: true);
        Host.Run(3.3f);
        // After a right delivery the quota goes from 60 to 59 and the hearts stay at 3.
        Assert.Equal((59, 3), (Data.level1, Data.health));
        Assert.True(Parameter(tag == "Box" ? "Box" : "Trash Point", tag == "Box" ? "Sold" : "Destroying"));
        Assert.Contains(Host.Find(tag + " Point").GetComponents<AudioSource>(), a => a.isPlaying);
        Send(right: false);
        Host.Run(2.5f);
        // After a wrong delivery the quota stays at 59, the hearts go from 3 to 2 and Heart 3 is
        // hidden.
        Assert.Equal((59, 2), (Data.level1, Data.health));
        Assert.True(Shown("Heart 2") && !Shown("Heart 3"));

        // An untagged collider set on the trash point must neither be destroyed nor cost a heart;
        // 0.04 s is two frames.
        var untagged = new GameObject("Untagged");
        untagged.AddComponent<Collider2D>().radius = 0.25f;
        untagged.transform.position = Host.Find("Trash Point").transform.position;
        Host.Run(0.04f);
        Assert.True(untagged);
        Assert.Equal(2, Data.health);
    }

    [Fact]
    public void HeartsZeroLosesAndQuotaZeroWinsAndSaves()
    {
        Host.Load("Level 1");
        Host.Run(2.1f);
        Data.health = 1;
        Send(right: false);
        Host.Run(3.3f);
        Assert.True(Shown("Lose") && !Shown("Win"));

        Click("Retry");
        Host.Run(5.1f);
        Data.level1 = 1;
        Send(right: true);
        Host.Run(3.3f);
        Assert.True(Shown("Win") && !Shown("Lose"));
        // Cleared in memory, so Load must bring the win back from the file.
        CurrentDataGame.levelDone[0] = false;
        GameManagement.Load();
        Assert.True(CurrentDataGame.levelDone[0]);
    }

    [Fact]
    public void EscapePausesItemsAndSpawningUntilResume()
    {
        Host.Load("Level 1");
        Host.Run(2.5f);
        Key(KeyCode.Escape);
        Assert.True(Shown("Pause"));
        var item = Items().Single();
        var y = item.transform.position.y;
        Host.Run(3);
        // Compared exactly, so the item did not move at all during 3 s of pause.
        Assert.Equal(y, item.transform.position.y);
        Assert.Single(Items());
        Click("Resume");
        Assert.False(Shown("Pause"));
        Assert.Equal(2.5f, Data.speed);
        Assert.True(item.transform.position.y < y);
    }

    [Fact]
    public void RetryReloadsTheLevelAndHomeGoesToTheMenuWithQuotasAndHeartsReset()
    {
        Data.health = 1000;
        Host.Load("Level 1");
        Host.Run(27.1f);
        var arrow = Host.Find("Arrow");
        (Data.level1, Data.health) = (10, 2);
        Key(KeyCode.Escape);
        Click("Retry");
        Assert.True(Parameter("Fade Out", "FadeIn"));
        Host.Run(2.9f);
        // The old scene's objects are still there at 2.9 s; the reload at 3 s destroys them, which
        // makes the arrow read false.
        Assert.True(arrow);
        Host.Run(0.1f);
        Assert.False(arrow);
        Assert.Equal(("Level 1", 60, 3, 2.5f, 1), (Host.scene, Data.level1, Data.health, Data.speed, Data.gameSpeed));

        Host.Run(2.1f);
        Data.level1 = 10;
        Key(KeyCode.Escape);
        Click("Home");
        Host.Run(3);
        Assert.Equal(("Main Menu", 60), (Host.scene, Data.level1));
    }

    [Fact]
    public void LoadKeepsTheProgressWhenTheSavedCountIsOutOfRangeOrTheFileIsCutShort()
    {
        var progress = CurrentDataGame.levelDone;
        var file = Path.Combine(Application.persistentDataPath, "statusLevel.gd");
        // Assert.Same checks that the array object itself is kept, so Load must not put even a
        // partly read new array in its place.
        foreach (var saved in new[] { BitConverter.GetBytes(-1), BitConverter.GetBytes(int.MaxValue), new byte[] { 4, 0, 0, 0, 1, 1 } })
        {
            File.WriteAllBytes(file, saved);
            GameManagement.Load();
            Assert.Same(progress, CurrentDataGame.levelDone);
        }
    }

    [Fact]
    public void SpeedStopsRisingAtTheFourthStep()
    {
        Data.health = 1000;
        Host.Load("Level 1");
        // 103 s covers the 2 s fade and four 25 s gaps, more than the three rises that reach step
        // 4.
        Host.Run(103);
        Assert.Equal(4, Data.gameSpeed);
        // Three rises of 1.3 on top of 2.5 give 6.4.
        Assert.Equal(2.5f + 3 * 1.3f, Data.speed, 3);
    }
}
