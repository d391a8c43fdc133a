/*
 * Runs xUnit tests that drive the game scripts through Program's helpers and PlayerLoop, covering
 * firing, pausing, spawning, contact counting, fading and scene changes. The constructor resets
 * the static state that tests share: the finishLineHits and missLineHits counters, the pause flag
 * and the time scale. It then loads MainMenu with sceneLoaded cleared, so each test starts on an
 * empty object list and adds only what it needs. Time advances either by whole one-second
 * PlayerLoop.Step calls or by Program.Wait's 1/64 s frames, and Touch fakes a contact by sending
 * OnTriggerEnter2D with a fresh collider of the given tag.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        UI.finishLineHits = UI.missLineHits = 0;
        MenuButton.isClicked = false;
        Time.timeScale = 1f;
        SceneManager.scenes = new[] { "MainMenu", "Stage1", "test" };
        // Cleared so that LoadScene builds nothing here; Main sets it to Build again in the
        // example test.
        SceneManager.sceneLoaded = null;
        SceneManager.LoadScene("MainMenu");
    }

    static GameObject[] Enemies() => GameObject.FindGameObjectsWithTag("Enemy");

    /// <summary>
    /// The collider goes through Program.Add, so it joins PlayerLoop.objects and stays there until
    /// the next constructor reloads the scene.
    /// </summary>
    static void Touch(Component obj, string tag) => obj.gameObject.SendMessage("OnTriggerEnter2D", Program.Add<BoxCollider2D>(tag));

    [Fact]
    public void MenuFiresEveryThirdFrameAndTakesEachShotOut10sLater()
    {
        Program.Add<SpawnShotMainMenu>().shot = Program.Prefab<Shoot>();
        PlayerLoop.Step(1f);
        var first = Program.Shots().Single();
        Assert.InRange(first.transform.position.x, -3.1f, 3.1f);
        Assert.Equal(5f / -1.5f, first.transform.position.y, 3);
        // The test expects firing on every third frame: frames 1, 4, 7 and 10 give four shots.
        for (var frame = 2; frame <= 10; frame++)
            PlayerLoop.Step(1f);
        Assert.Equal(4, Program.Shots().Length);
        // Step advances Time.time before updating, so a removal due 10 s after the first shot
        // falls due in frame 11's destroy pass.
        PlayerLoop.Step(1f);
        Assert.Equal(3, Program.Shots().Length);
        Assert.DoesNotContain(first, PlayerLoop.objects);
    }

    [Fact]
    public void NewGameLoadsStage1()
    {
        Program.Add<LoadNewGame>().click();
        Assert.Equal("Stage1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PauseFreezesShotsAndFiringUntilPressedAgain()
    {
        Program.AddSpawnShot();
        var button = Program.Add<MenuButton>();
        // x 300 is the middle of the 600-pixel screen, world x 0, and y 100 lies low on the
        // screen.
        Program.Click(300f, 100f);
        var shot = Program.Shots().Single();
        button.onClick();
        Assert.Equal(0f, Time.timeScale);
        var y = shot.transform.position.y;
        // With timeScale 0 each frame's deltaTime is 0, so 64 frames move nothing, and the paused
        // click is expected to fire no shot.
        Program.Wait(1f);
        Program.Click(300f, 100f);
        Assert.Equal(y, shot.transform.position.y);
        Assert.Single(Program.Shots());
        button.onClick();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(MenuButton.isClicked);
    }

    [Fact]
    public void ClickFiresFromTheBottomAtItsXButNotOnTheTopBar()
    {
        var gun = Program.AddSpawnShot();
        Program.Click(450f, 100f);
        var shot = Program.Shots().Single();
        // ScreenToWorldPoint maps x 450 to (450 - 300) × 10 / 960 = 1.5625.
        Assert.Equal(1.5625f, shot.transform.position.x);
        Assert.Equal(5f / -1.5f, shot.transform.position.y, 3);
        Assert.True(gun.shotSound.isPlaying);
        // y 900 maps to (900 - 480) × 10 / 960 = 4.375, near the top edge, where no shot is
        // expected.
        Program.Click(450f, 900f);
        Assert.Single(Program.Shots());
    }

    [Fact]
    public void ShotRisesAndIsTakenOutAfterTouchingTheFinishLine()
    {
        var shot = Program.Add<Shoot>();
        // Added at y 0, the shot is expected at y 2 after 64 frames; the MissLine touch must leave
        // it in place, and the Finish touch must remove it after 4 to 8 frames.
        Program.Wait(1f);
        Assert.Equal(2f, shot.transform.position.y, 3);
        Touch(shot, "MissLine");
        Program.Wait(0.5f);
        Touch(shot, "Finish");
        Program.Wait(1f / 16f);
        Assert.Contains(shot.gameObject, PlayerLoop.objects);
        Program.Wait(1f / 16f);
        Assert.DoesNotContain(shot.gameObject, PlayerLoop.objects);
    }

    [Fact]
    public void Stage1SpawnsACopyOfItsEnemyAtStartAndEvery5s()
    {
        var spawner = Program.Add<EnemySpawnStage1>();
        spawner.enemy = Program.Prefab<EnemyHit>("Enemy");
        // 4.9 s is 314 frames and the next 0.2 s is 13 more, which takes the clock past 5 s for
        // the second copy.
        Program.Wait(4.9f);
        Assert.NotNull(Enemies().Single().GetComponent<EnemyHit>());
        Program.Wait(0.2f);
        Assert.Equal(2, Enemies().Length);
        Program.Wait(4.9f);
        Assert.Equal(2, Enemies().Length);
    }

    [Fact]
    public void EnemySpawnCopiesItsFourEnemiesInsideTheMiddleHalfEveryPeriod()
    {
        var spawner = Program.Add<EnemySpawn>();
        spawner.respawnPeriod = 1;
        spawner.enemy0 = Program.Prefab<EnemyHit>("0");
        spawner.enemy1 = Program.Prefab<EnemyHit>("1");
        spawner.enemy2 = Program.Prefab<EnemyHit>("2");
        spawner.enemy3 = Program.Prefab<EnemyHit>("3");
        // 10.5 s is 672 frames. The bounds are half the visible area: 600 pixels is 6.25 world
        // units wide, so ±1.5625, and the view is 10 units tall, so ±2.5.
        Program.Wait(10.5f);
        // The prefabs are tagged 0 to 3 rather than Enemy, so copies are found by leaving out the
        // spawner, and Contains on the string accepts each one-character tag.
        var enemies = PlayerLoop.objects.Where(g => g != spawner.gameObject).ToArray();
        Assert.Equal(11, enemies.Length);
        foreach (var enemy in enemies)
        {
            Assert.Contains(enemy.tag, "0123");
            Assert.InRange(enemy.transform.position.x, -1.5625f, 1.5625f);
            Assert.InRange(enemy.transform.position.y, -2.5f, 2.5f);
        }
    }

    [Fact]
    public void EnemyCountsAHitOrAMissByTheLineItTouches()
    {
        var hit = Program.Add<EnemyHit>("Enemy");
        var missed = Program.Add<EnemyHit>("Enemy");
        // A contact with an Untagged collider is expected to count as neither a hit nor a miss.
        Touch(hit, "Untagged");
        Touch(hit, "Finish");
        Touch(missed, "MissLine");
        Assert.Equal(1, UI.finishLineHits);
        Assert.Equal(1, UI.missLineHits);
        PlayerLoop.Step(1f);
        Assert.Empty(Enemies());
    }

    [Fact]
    public void UIShowsZeroThenTheCounts()
    {
        var ui = Program.Add<UI>();
        ui.hitText = new Text();
        ui.missText = new Text();
        PlayerLoop.Step(1f);
        Assert.Equal("0", ui.missText.text);
        // Two hit calls and one miss call are expected to read back as 2 and 1 once another frame
        // has run.
        UI.updateHitText();
        UI.updateHitText();
        UI.updateMissText();
        PlayerLoop.Step(1f);
        Assert.Equal("2", ui.hitText.text);
        Assert.Equal("1", ui.missText.text);
    }

    /// <summary>
    /// Shared by both stage scripts. The texts must still be opaque at 4.9 s and faded by 5.1 s.
    /// Then 15 hits with 1 miss must end the stage within one frame, clearing the counters and
    /// loading next. With sceneLoaded null, that load also empties PlayerLoop.objects, so no enemy
    /// can remain.
    /// </summary>
    static void FadeThenWin(Text stageText, Text objText, string next)
    {
        Program.Add<EnemyHit>("Enemy");
        Program.Wait(4.9f);
        Assert.Equal(1f, stageText.alpha);
        Program.Wait(0.2f);
        Assert.Equal(0f, stageText.alpha + objText.alpha);
        UI.finishLineHits = 15;
        UI.missLineHits = 1;
        PlayerLoop.Step(1f);
        Assert.Empty(Enemies());
        Assert.Equal(0, UI.finishLineHits + UI.missLineHits);
        Assert.Equal(next, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StageManagerLosesAtFiveMissesAndWinsIntoTheNextScene()
    {
        var manager = Program.Add<StageManager>();
        var error = new StringWriter();
        // Debug.Log writes to Console.Error, so this capture catches the Lose message expected
        // from the five misses set before the first frame.
        Console.SetError(error);
        UI.missLineHits = 5;
        FadeThenWin(manager.StageText = new Text(), manager.objText = new Text(), "Stage1");
        Assert.Contains("Lose", error.ToString());
    }

    [Fact]
    public void Scene1ScriptWinsIntoTest()
    {
        var script = Program.Add<Scene1Script>();
        FadeThenWin(script.StageText = new Text(), script.objText = new Text(), "test");
    }

    [Fact]
    public void ExamplePlaysNewGameClickAndFinish()
    {
        var output = new StringWriter();
        // Main returns once ReadLine gives null at the end of this input.
        Console.SetIn(new StringReader("newgame\nwait 1\nclick 300 100\nfinish\n"));
        Console.SetOut(output);
        Program.Main();
        // newgame prints before any frame has run, so the texts are still null. After the 64
        // frames of wait 1 one enemy is up, the click fires one shot, and finish gives that enemy
        // the finish-line contact plus a frame, which makes one hit.
        Assert.Equal(new[]
        {
            "Stage1 hits= misses= enemies=0 shots=0 alpha=1 timeScale=1",
            "Stage1 hits=0 misses=0 enemies=1 shots=0 alpha=1 timeScale=1",
            "Stage1 hits=0 misses=0 enemies=1 shots=1 alpha=1 timeScale=1",
            "Stage1 hits=1 misses=0 enemies=0 shots=1 alpha=1 timeScale=1",
        }, output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries));
    }
}
