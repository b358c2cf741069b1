using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game's state is static, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes as the example does: frames of 1/60 s, messages delivered by object name.
static class Game
{
    const float FrameTime = 1f / 60f;

    static Game()
    {
        Scenes.Register();
    }

    // A launch with no saved progress: the main menu first, as the game starts, then the scene.
    // The endless side is the one static that no scene resets: a launch starts it on the left.
    public static void Start(int scene = 0)
    {
        PlayerPrefs.DeleteAll();
        EndlessGameController.lerpToSelectedSide = false;
        Load(0);
        if (scene != 0)
        {
            Load(scene);
        }
    }

    public static void Load(int scene)
    {
        // Printed sees only lines since the latest load.
        Host.printed.Clear();
        SceneManager.LoadScene(scene);
        Host.Frame(FrameTime);
    }

    public static void Wait(float seconds)
    {
        // Rounded to whole frames: 0.05 s is 3 frames, 2.9 s is 174.
        for (int i = 0; i < System.Math.Round(seconds / FrameTime); i++)
        {
            Host.Frame(FrameTime);
        }
    }

    public static GameObject Find(string name)
    {
        return Host.Find(name);
    }

    public static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    // ARG as the example takes it: the name of another object, or a value.
    public static void Send(string target, string method, object value = null)
    {
        // A string is looked up as an object name, so plain text cannot be passed; numbers go
        // through unchanged.
        Host.Send(Find(target), method, value is string name ? Find(name) : value);
    }

    public static void Tap(string controller = "GameController")
    {
        // Down and up arrive in the same frame, with no wait between.
        Send(controller, "MouseButtonDown");
        Send(controller, "MouseButtonUp");
    }

    public static bool Printed(string start)
    {
        return Host.printed.Any(line => line.StartsWith(start));
    }

    public static int Scene
    {
        get { return SceneManager.GetActiveScene().buildIndex; }
    }
}
