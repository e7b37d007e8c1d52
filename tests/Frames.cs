using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine stand-in is one world per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Frames
{
    /// <summary>Loads an empty scene, so a test starts from a world with no objects.</summary>
    public static void Empty()
    {
        Time.timeScale = 1;
        Host.Register("empty", () => { });
        Host.Load("empty");
    }

    /// <summary>Loads one of the example's scenes with fresh prefs and runs its first frame.</summary>
    public static void Load(string scene)
    {
        Empty();
        foreach (string key in new[] { "GameCoins", "totalCoins", "tickss", "available" }) PlayerPrefs.SetInt(key, 0);
        PlayerPrefs.SetFloat("crimeRate", 0);
        Advertisement.result = ShowResult.Finished;
        Host.log.Clear();
        Scenes.Register();
        Host.Load(scene);
        Run(1);
    }

    public static void Run(int frames, float seconds = 0.02f)
    {
        for (int i = 0; i < frames; i++) Host.Step(seconds);
    }

    public static void Seconds(float seconds) => Run((int)System.MathF.Round(seconds / 0.02f));

    public static void Press(KeyCode key)
    {
        Host.Key(key, true);
        Run(1);
        Host.Key(key, false);
    }

    public static int Logged(string line) => Host.log.Count(l => l == line);

    /// <summary>Puts the named object at distance along yaw from the player and faces the player to it.</summary>
    public static GameObject Place(string name, float yaw, float distance)
    {
        GameObject target = GameObject.Find(name);
        target.transform.position = Scenes.player.transform.position + Quaternion.Euler(0, yaw, 0) * Vector3.forward * distance;
        Scenes.player.transform.rotation = Quaternion.Euler(0, yaw, 0);
        return target;
    }

    public static void Throw(string name, float yaw, float distance)
    {
        Place(name, yaw, distance);
        Press(KeyCode.K);
    }
}
