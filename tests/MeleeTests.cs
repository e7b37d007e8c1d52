/*
 * Drives melee attacks in the Gameplay scene by standing the player at the yard point, holding the
 * Alpha2 key for some frames through Host, and then checking coins, crime rate, ragdoll flags and
 * vehicle state read from the rope script and player prefs. Face and Hit both move the shared
 * Scenes.player, so each Hit first places and turns the player before the key goes down. Each test
 * starts with Frames.Load, which zeroes the prefs, so coin totals are read as sums from zero.
 */
using UnityEngine;
using Xunit;

public class MeleeTests
{
    ropethrowscript rope => Scenes.rope;

    /// <summary>Stands the player in the yard facing yaw, where the melee targets are within reach.</summary>
    static void Face(float yaw)
    {
        Scenes.player.transform.position = Scenes.yard;
        Scenes.player.transform.rotation = Quaternion.Euler(0, yaw, 0);
    }

    /// <summary>
    /// Holds Alpha2 down for the given number of 0.02 second frames and only then releases it, so a
    /// longer hold spans several updates of one press.
    /// </summary>
    static void Hit(float yaw, int frames = 1)
    {
        Face(yaw);
        Host.Key(KeyCode.Alpha2, true);
        Frames.Run(frames);
        Host.Key(KeyCode.Alpha2, false);
    }

    [Fact]
    public void MeleeMakesOneRagdollPerHitAndFlingsItUntilTheGateRearms()
    {
        Frames.Load("Gameplay");
        GameObject pedestrian = GameObject.Find("yard pedestrian");
        // Five frames of holding are used here, after which the pedestrian must be gone with 15
        // coins and 0.05 crime added.
        Hit(330, 5);
        Assert.True(pedestrian == null);
        Assert.Equal(15, PlayerPrefs.GetInt("GameCoins"));
        Assert.Equal(0.05f, PlayerPrefs.GetFloat("crimeRate"), 4);
        Assert.True(Scenes.player.playerAnimator.GetCurrentAnimatorStateInfo(0).IsName("attack"));
        Assert.False(rope.justgo);
        // 0.1 seconds is five frames; justgo is false right after the hit and must be true once
        // they pass.
        Frames.Seconds(0.1f);
        Assert.True(rope.justgo);

        GameObject walker = GameObject.Find("walker 1");
        walker.transform.position = Scenes.yard + Quaternion.Euler(0, 330, 0) * Vector3.forward * 2;
        // A hit now leaves the walker active and the coins at 15; only after 2.5 more seconds,
        // with justgo false and ragdollcreated true, does a repeat hit pay another 15, making 30.
        Hit(330);
        Assert.True(walker.activeSelf);
        Assert.Equal(15, PlayerPrefs.GetInt("GameCoins"));
        Frames.Seconds(2.5f);
        Assert.False(rope.justgo);
        Assert.True(rope.ragdollcreated);
        walker.transform.position = Scenes.yard + Quaternion.Euler(0, 330, 0) * Vector3.forward * 2;
        Hit(330);
        Assert.Equal(30, PlayerPrefs.GetInt("GameCoins"));

        // Yaw 290 faces the yard officer, and the rise from 30 to 50 coins shows that this hit
        // pays 20.
        Hit(290);
        Assert.True(GameObject.Find("yard officer") == null);
        Assert.Equal(50, PlayerPrefs.GetInt("GameCoins"));
    }

    [Fact]
    public void MeleeTakesDriversAndRidersOnceAndDropsTheRope()
    {
        Frames.Load("Gameplay");
        GameObject car = GameObject.Find("yard car");
        // Two hits on the yard car give 35 coins in total and leave it without a driver and at
        // zero forward speed; that total is what checks the driver is taken once.
        Hit(0);
        Hit(0);
        Assert.Equal(35, PlayerPrefs.GetInt("GameCoins"));
        Assert.Null(car.GetComponent<CarComponents>().driver);
        Assert.Equal(0, car.GetComponent<AIVehicle>().forwardSpeed);

        GameObject police = GameObject.Find("yard police car");
        Face(60);
        // Pressing K while facing yaw 60 ropes the police car and sets cancelpull; the melee hit
        // that follows must clear it and hide the rope line.
        Frames.Press(KeyCode.K);
        Assert.True(rope.cancelpull);
        Hit(60);
        Assert.False(rope.cancelpull || rope.gb.GetComponent<LineRenderer>().enabled);
        Assert.False(police.GetComponent<polisechasescript>().enabled);
        // The expected sum reads as 35 from the yard car, 29 from roping the police car and 35
        // from hitting it.
        Assert.Equal(35 + 29 + 35, PlayerPrefs.GetInt("GameCoins"));

        // Each tuple gives a bike, the yaw that faces it and the name expected on
        // rope.ragdollobject afterwards; every rider hit must pay 20 coins, deactivate the rider
        // and leave the bike not driving and in pull.
        foreach (var (name, yaw, ragdoll) in new[] { ("yard yellow bike", 120f, "ragdoll 3(Clone)"), ("yard red bike", 180f, "ragdoll 4(Clone)"), ("yard black bike", 240f, "ragdoll 5(Clone)") })
        {
            GameObject bike = GameObject.Find(name);
            Transform rider = bike.GetComponent<BikeComponents>().driver;
            int coins = PlayerPrefs.GetInt("GameCoins");
            Hit(yaw);
            Assert.Equal(coins + 20, PlayerPrefs.GetInt("GameCoins"));
            Assert.False(rider.gameObject.activeSelf);
            Assert.False(bike.GetComponent<BikeComponents>().driving);
            Assert.True(bike.GetComponent<AIVehicle>().pull);
            Assert.Equal(ragdoll, rope.ragdollobject.name);
        }
    }

    [Fact]
    public void ProximityPicksATaggedObjectWithinReachInFront()
    {
        Frames.Load("Gameplay");
        GameObject officer = GameObject.Find("yard officer");
        // At 2.4 units the officer is not picked, while at 2.1 it is, so the reach limit lies
        // between those two distances.
        officer.transform.position = Scenes.yard + Quaternion.Euler(0, 290, 0) * Vector3.forward * 2.4f;
        Face(290);
        Frames.Run(1);
        Assert.Null(rope.pulledObject);

        officer.transform.position = Scenes.yard + Quaternion.Euler(0, 290, 0) * Vector3.forward * 2.1f;
        Frames.Run(1);
        Assert.Same(officer, rope.pulledObject);
        // Turning to yaw 150 puts the officer out of the facing direction, yet pulledObject still
        // holds it after a frame.
        Face(150);
        Frames.Run(1);
        Assert.Same(officer, rope.pulledObject);
    }
}
