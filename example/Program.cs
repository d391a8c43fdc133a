// Plays the host's part on the stand-in in stubs/UnityEngine: builds each scene's objects, runs frames, routes presses, clicks and contacts.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Build sets these for the stage scenes, and Frame and the finish and miss commands read them;
    /// they stay null until a stage scene has been built.
    /// </summary>
    static BoxCollider2D finishLine, missLine;
    static Text hitText, missText, stageText;

    public static void Main()
    {
        SceneManager.scenes = new[] { "MainMenu", "Stage1", "test" };
        // Set before the first LoadScene, which calls sceneLoaded at once, so the menu's objects
        // exist before any command is read.
        SceneManager.sceneLoaded = Build;
        SceneManager.LoadScene("MainMenu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // An empty line gives null here and, like any unknown word, falls to default, which
            // skips the status line.
            switch (words.FirstOrDefault())
            {
                // If the current scene has no such object, the ?. call does nothing, but the
                // status line is still printed.
                case "newgame": Find<LoadNewGame>()?.click(); break;
                case "pause": Find<MenuButton>()?.onClick(); break;
                // Coordinates are screen pixels; a click or wait without its numbers throws and
                // ends the run.
                case "click": Click(float.Parse(words[1]), float.Parse(words[2])); break;
                case "wait": Wait(float.Parse(words[1])); break;
                case "finish":
                case "miss":
                    // Fakes the first enemy's contact with the finish or miss collider. With no
                    // enemy nothing is sent, but a frame still runs.
                    GameObject.FindGameObjectsWithTag("Enemy").FirstOrDefault()?.SendMessage("OnTriggerEnter2D", words[0] == "finish" ? finishLine : missLine);
                    Frame();
                    break;
                default: continue;
            }
            // Texts print empty while still null, as right after newgame, before any frame has
            // run.
            Console.WriteLine($"{SceneManager.GetActiveScene().name} hits={hitText?.text} misses={missText?.text} enemies={GameObject.FindGameObjectsWithTag("Enemy").Length} shots={Shots().Length} alpha={stageText?.alpha} timeScale={Time.timeScale}");
        }
    }

    public static GameObject[] Shots() => PlayerLoop.objects.Where(g => g.GetComponent<Shoot>() != null).ToArray();

    static T Find<T>() => PlayerLoop.objects.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

    /// <summary>
    /// The press lasts exactly one frame, because Step clears mouseDown at its end.
    /// </summary>
    public static void Click(float x, float y)
    {
        Input.mouseDown = true;
        Input.mousePosition = new Vector3(x, y, 0f);
        Frame();
    }

    public static void Wait(float seconds)
    {
        // Runs 64 frames per simulated second, rounded: 1 s gives 64 frames, and 4.9 s gives
        // 313.6, rounded to 314.
        for (var i = 0; i < Math.Round(seconds * 64); i++)
            Frame();
    }

    /// <summary>
    /// Makes up the finish-line contact that the loop has no physics to detect. Shots below the
    /// line before the step that are at or above it afterwards get one contact each; with the line
    /// at y 5, a shot going from 4.99 to 5.02 qualifies. Shots removed during the step are skipped,
    /// and with no finish line no shot is checked.
    /// </summary>
    static void Frame()
    {
        var below = Shots().Where(s => finishLine != null && s.transform.position.y < finishLine.transform.position.y).ToList();
        PlayerLoop.Step(1f / 64f);
        foreach (var shot in below.Where(s => PlayerLoop.objects.Contains(s) && s.transform.position.y >= finishLine.transform.position.y))
            shot.SendMessage("OnTriggerEnter2D", finishLine);
    }

    /// <summary>
    /// Registering the object in PlayerLoop.objects is what lets it get Start and Update, be found
    /// by tag and be counted by Shots.
    /// </summary>
    public static T Add<T>(string tag = "Untagged") where T : Component, new()
    {
        var obj = new GameObject { tag = tag };
        PlayerLoop.objects.Add(obj);
        return obj.AddComponent<T>();
    }

    /// <summary>
    /// Unlike Add, the object stays out of PlayerLoop.objects, so it never updates, is not found by
    /// tag and is not counted by Shots.
    /// </summary>
    public static GameObject Prefab<T>(string tag = "Untagged") where T : Component, new() => new GameObject { tag = tag }.AddComponent<T>().gameObject;

    public static SpawnShot AddSpawnShot()
    {
        var spawnShot = Add<SpawnShot>();
        spawnShot.shot = Prefab<Shoot>();
        spawnShot.shotSound = spawnShot.gameObject.AddComponent<AudioSource>();
        return spawnShot;
    }

    /// <summary>
    /// The menu returns early with no lines or texts. Every other scene gets the lines, counters,
    /// pause button and gun, then the Stage1 setup or, for any other name, the four-enemy setup.
    /// </summary>
    static void Build(Scene scene)
    {
        if (scene.name == "MainMenu")
        {
            Add<SpawnShotMainMenu>().shot = Prefab<Shoot>();
            Add<LoadNewGame>();
            return;
        }
        finishLine = Add<BoxCollider2D>("Finish");
        // With orthographicSize 5 the view spans world y -5 to 5, so the finish line sits on the
        // top edge and the miss line on the bottom edge.
        finishLine.transform.position = new Vector3(0f, 5f, 0f);
        missLine = Add<BoxCollider2D>("MissLine");
        missLine.transform.position = new Vector3(0f, -5f, 0f);
        var ui = Add<UI>();
        ui.hitText = hitText = new Text();
        ui.missText = missText = new Text();
        Add<MenuButton>();
        AddSpawnShot();
        stageText = new Text();
        if (scene.name == "Stage1")
        {
            Add<EnemySpawnStage1>().enemy = Prefab<EnemyHit>("Enemy");
            var manager = Add<StageManager>();
            manager.StageText = stageText;
            manager.objText = new Text();
            return;
        }
        var spawn = Add<EnemySpawn>();
        spawn.enemy0 = Prefab<EnemyHit>("Enemy");
        spawn.enemy1 = Prefab<EnemyHit>("Enemy");
        spawn.enemy2 = Prefab<EnemyHit>("Enemy");
        spawn.enemy3 = Prefab<EnemyHit>("Enemy");
        var script = Add<Scene1Script>();
        script.StageText = stageText;
        script.objText = new Text();
    }
}
