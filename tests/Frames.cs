using UnityEngine;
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

    public static void Run(int frames, float seconds = 0.02f)
    {
        for (int i = 0; i < frames; i++) Host.Step(seconds);
    }
}
