/*
 * Tests that load the Gameplay scene and step it frame by frame. They set the crime rate in
 * PlayerPrefs and check the police state, the clearing done by clrpolice, and people and police
 * cars spawned once per crime band. They also check that held ragdolls go at 150 seconds and that
 * the rotation helpers tilt an object only once.
 */
using UnityEngine;
using Xunit;

public class CrimeTests
{
    ropethrowscript rope => Scenes.rope;

    /// <summary>
    /// Gives the angle in degrees between the object's up and world up; the dot product is clamped
    /// so that rounding just past 1 cannot make Acos return NaN.
    /// </summary>
    static float Tilt(GameObject g) => System.MathF.Acos(System.Math.Clamp(Vector3.Dot(g.transform.up, Vector3.up), -1f, 1f)) * Mathf.Rad2Deg;

    [Fact]
    public void CrimeAboveOneSetsThePoliceStateAndClrpoliceClearsThePolice()
    {
        Frames.Load("Gameplay");
        PlayerPrefs.SetFloat("crimeRate", 1.05f);
        // Three frames at rate 1.05 leave policeState false, and it turns true only after 0.1 s
        // more.
        Frames.Run(3);
        Assert.False(rope.policeState);
        Frames.Seconds(0.1f);
        Assert.True(rope.policeState);

        GameObject.Find("officer").AddComponent<Rotate_Round>();
        rope.clrpolice();
        Frames.Run(2);
        Assert.Equal(0, PlayerPrefs.GetFloat("crimeRate"));
        Assert.Equal(1, Frames.Logged("Players get coins"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("policeai"));
        Assert.Null(GameObject.Find("officer"));
        Assert.Null(GameObject.Find("yard officer"));
        Assert.Null(GameObject.Find("enemy"));
        Assert.Null(GameObject.Find("enemy 5"));
        // Walkers are expected to survive the clear, unlike the police and enemies named above.
        Assert.NotNull(GameObject.Find("walker 1"));
    }

    [Fact]
    public void HeldRagdollsAreRemovedOneHundredFiftySecondsAfterTheCall()
    {
        Frames.Load("Gameplay");
        Frames.Throw("officer", 100, 7);
        Frames.Press(KeyCode.Alpha1);
        Frames.Throw("walker 1", 0, 11);
        GameObject human = rope.ragdollobject, police = rope.policeragdollobject;
        rope.destroyHuman();
        rope.destroyPolice();
        // Both ragdolls still exist at 149.9 s and are gone at 150.1 s, which pins the delay
        // between those two times.
        Frames.Seconds(149.9f);
        Assert.True(human != null && police != null);
        Frames.Seconds(0.2f);
        Assert.True(human == null && police == null);
    }

    [Fact]
    public void RotationHelpersTiltTheTargetAndTheNearOnesOnlyOnce()
    {
        Frames.Load("Gameplay");
        GameObject officer = GameObject.Find("yard officer");
        Scenes.player.transform.position = Scenes.yard;
        Scenes.player.transform.rotation = Quaternion.Euler(0, 290, 0);
        Frames.Run(1);
        rope.rotationApply();
        Assert.InRange(Tilt(officer), 6 - 1, 6 + 1);
        // Resetting to upright makes the next reading the moving helper's tilt alone.
        officer.transform.rotation = Quaternion.identity;
        rope.rotationApplyMoving();
        Assert.InRange(Tilt(officer), 20 - 1, 20 + 1);

        Scenes.player.transform.position = new Vector3(0, 1, 0);
        Frames.Throw("car", 120, 9);
        GameObject car = GameObject.Find("car");
        // Each entry holds a helper, its expected tilt and a wait. Even after that wait plus 0.02
        // s, a second call must leave the car upright, so each helper tilts only once.
        foreach (var (apply, degrees, lockSeconds) in new (System.Action, float, float)[] { (rope.rotationApplyNear, 5, 0.3f), (rope.rotationApplyNearState, 40, 0.5f) })
        {
            car.transform.rotation = Quaternion.identity;
            apply();
            Assert.InRange(Tilt(car), degrees - 1, degrees + 1);
            Frames.Seconds(lockSeconds + 0.02f);
            car.transform.rotation = Quaternion.identity;
            apply();
            Assert.Equal(0, Tilt(car), 2);
        }
    }

    [Fact]
    public void SpawnerAddsPeopleAndPoliceCarsOncePerCrimeBand()
    {
        Frames.Load("Gameplay");
        int people = GameObject.FindGameObjectsWithTag("Human").Length;
        int cars = GameObject.FindGameObjectsWithTag("policeai").Length;
        // The counts are totals above the scene's start. 0.15 adds nothing, 0.2 adds 2 people and
        // 1 car, 0.3 adds none, 0.45 brings 4 and 2, 0.6 adds none, and 0.8 brings 7 and 4. 1.5
        // adds none, and dropping back to 0.2 spawns that band again (9 and 5).
        foreach (var (rate, newPeople, newCars) in new[] { (0.15f, 0, 0), (0.2f, 2, 1), (0.3f, 2, 1), (0.45f, 4, 2), (0.6f, 4, 2), (0.8f, 7, 4), (1.5f, 7, 4), (0.2f, 9, 5) })
        {
            PlayerPrefs.SetFloat("crimeRate", rate);
            Frames.Run(2);
            Assert.Equal(people + newPeople, GameObject.FindGameObjectsWithTag("Human").Length);
            Assert.Equal(cars + newCars, GameObject.FindGameObjectsWithTag("policeai").Length);
        }
        // Comparing ToString output compares the positions to two decimals, which is the format of
        // Vector3.ToString.
        Assert.Equal(new Vector3(-5, 1, 60).ToString(), GameObject.Find("police car(Clone)").transform.position.ToString());

        Frames.Load("Gameplay");
        // With Body moved far away, the same 0.2 band puts the car at x -20 instead of -5.
        GameObject.Find("Body").transform.position = new Vector3(0, 10, -200);
        PlayerPrefs.SetFloat("crimeRate", 0.2f);
        Frames.Run(1);
        Assert.Equal(new Vector3(-20, 1, 60).ToString(), GameObject.Find("police car(Clone)").transform.position.ToString());
    }
}
