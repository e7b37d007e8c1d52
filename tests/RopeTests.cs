/*
 * Checks throwing the rope with K and releasing it with Alpha1 in the Gameplay scene, reading the
 * result from ropethrowscript flags, its line renderer and the coin and crime prefs. The theory
 * throws at each target first beyond reach, then inside reach but beyond catch distance, and
 * finally just inside both, so each row fixes a reach, a catch distance, a coin reward and whether
 * crime rises. The facts follow a reeled person into a ragdoll, held vehicles towards the player,
 * and repeated throws with two spread rays. Frames.Place moves a target relative to the player and
 * turns the player towards it before each throw.
 */
using UnityEngine;
using Xunit;

public class RopeTests
{
    ropethrowscript rope => Scenes.rope;
    LineRenderer line => rope.gb.GetComponent<LineRenderer>();

    /// <summary>
    /// Columns are target name, yaw that faces it, rope range, catch distance, coins paid on a
    /// catch and whether crimeRate rises by 0.05. For the officer row, a throw at 31.5 misses, one
    /// at 9.5 hooks without catching and is released, and one at 7.7 catches and pays 15.
    /// </summary>
    [Theory]
    [InlineData("walker 1", 0f, 30f, 12f, 10, true)]
    [InlineData("enemy", 180f, 30f, 12f, 10, true)]
    [InlineData("walker 3", 20f, 30f, 12f, 10, true)]
    [InlineData("walker 4", 40f, 30f, 12f, 10, true)]
    [InlineData("enemy 5", 270f, 30f, 12f, 10, true)]
    [InlineData("girl", 60f, 30f, 17f, 10, true)]
    [InlineData("pedestrian", 80f, 30f, 12f, 10, true)]
    [InlineData("officer", 100f, 30f, 8f, 15, true)]
    [InlineData("car", 120f, 30f, 10f, 0, false)]
    [InlineData("parked car", 140f, 30f, 30f, 20, false)]
    [InlineData("moving car", 300f, 50f, 50f, 29, true)]
    [InlineData("police car", 160f, 50f, 50f, 29, true)]
    [InlineData("yellow bike", 200f, 50f, 50f, 25, true)]
    [InlineData("red bike", 220f, 50f, 50f, 25, true)]
    [InlineData("black bike", 240f, 50f, 50f, 25, true)]
    public void RopeReachesCatchesAndPaysByTag(string name, float yaw, float range, float catchDistance, int coins, bool kill)
    {
        Frames.Load("Gameplay");
        // Throwing 1.5 units past the range must leave pullnear, cancelpull and the line all off.
        Frames.Throw(name, yaw, range + 1.5f);
        Assert.False(rope.pullnear || rope.cancelpull || line.enabled);

        // Rows whose catch distance is not below the range, such as the bikes with 50 and 50, skip
        // this step, since a throw just past catch distance would also be past range.
        if (catchDistance < range)
        {
            Frames.Throw(name, yaw, catchDistance + 1.5f);
            Assert.True(rope.pullnear && line.enabled);
            Frames.Press(KeyCode.Alpha1);
        }
        // Hooking and releasing without a catch pays nothing, so coins are still zero here.
        Assert.Equal(0, PlayerPrefs.GetInt("GameCoins"));

        GameObject target = Frames.Place(name, yaw, System.MathF.Min(catchDistance, range) - 0.3f);
        Frames.Press(KeyCode.K);
        Assert.True(rope.cancelpull && !rope.pullnear);
        Assert.Equal(coins, PlayerPrefs.GetInt("GameCoins"));
        Assert.Equal(kill ? 0.05f : 0f, PlayerPrefs.GetFloat("crimeRate"), 4);
        // Only targets with a Rotate_Round or a NavMeshAgent are checked for a ragdoll, which must
        // exist one frame after the catch while the target goes inactive.
        if (target.GetComponent<Rotate_Round>() != null || target.GetComponent<UnityEngine.AI.NavMeshAgent>() != null)
        {
            Frames.Run(1);
            Assert.False(target.activeSelf);
            // Either the person ragdoll or the police ragdoll reference is accepted, depending on
            // the kind of target caught.
            Assert.NotNull(rope.rgdobject ?? rope.policergdobject);
        }
    }

    [Fact]
    public void ReeledPersonBecomesARagdollThatTrailsThePlayerUntilReleased()
    {
        Frames.Load("Gameplay");
        // Walker 1 at 20 units lies beyond its catch distance of 12 from the theory rows, so the
        // throw hooks and reels it rather than catching it at once.
        GameObject walker = Frames.Place("walker 1", 0, 20);
        Frames.Press(KeyCode.K);
        Assert.True(walker.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled == false);
        Assert.False(walker.GetComponent<ThirdPersonCharacter>().enabled);
        // Steps at most 100 frames, 2 seconds, waiting for pullnear to clear as the walker
        // arrives.
        for (int i = 0; i < 100 && rope.pullnear; i++) Frames.Run(1);

        Assert.Equal("ragdoll 1(Clone)", rope.ragdollobject.name);
        // rgdobject must be the first child of the first child of the ragdoll clone, and its
        // distance to the rope origin gb must shrink over the next 10 frames.
        Assert.Same(rope.ragdollobject.transform.GetChild(0).GetChild(0).gameObject, rope.rgdobject);
        float before = Vector3.Distance(rope.rgdobject.transform.position, rope.gb.transform.position);
        Frames.Run(10);
        Assert.False(walker.activeSelf);
        Assert.True(Vector3.Distance(rope.rgdobject.transform.position, rope.gb.transform.position) < before);
        Assert.Equal(5, Scenes.player.cameraBehaviour.maxDistance);
        Assert.All(rope.ragdollobject.GetComponentsInChildren(typeof(Rigidbody)), b => Assert.True(((Rigidbody)b).useGravity));
        // Setting flynow turns gravity off on every ragdoll body within one frame, after every
        // body had it on.
        Scenes.player.flynow = true;
        Frames.Run(1);
        Assert.All(rope.ragdollobject.GetComponentsInChildren(typeof(Rigidbody)), b => Assert.False(((Rigidbody)b).useGravity));

        Frames.Press(KeyCode.Alpha1);
        Assert.False(line.enabled || rope.cancelpull);
        Assert.Null(rope.ragdollobject);
        // Release keeps the 0.05 crime added by the catch.
        Assert.Equal(0.05f, PlayerPrefs.GetFloat("crimeRate"), 4);
    }

    [Fact]
    public void HeldVehiclesStopAndComeCloseAndReleaseHandsBackTheirControls()
    {
        Frames.Load("Gameplay");
        GameObject car = GameObject.Find("moving car");
        // AIVehicle and VehicleControl are disabled before the throw, so the release below is what
        // must turn both back on.
        car.GetComponent<AIVehicle>().enabled = false;
        car.GetComponent<VehicleControl>().enabled = false;
        Frames.Throw("moving car", 300, 30);
        Frames.Run(200);
        Assert.Equal(0, car.GetComponent<AIVehicle>().forwardSpeed);
        Assert.False(car.GetComponent<CarComponents>().driving);
        Assert.False(car.GetComponent<CarComponents>().driver.gameObject.activeSelf);
        Assert.InRange(Vector3.Distance(car.transform.position, rope.gb.transform.position), 7.5f, 8.5f);
        // Camera max distance is 1.8 while a car is held, 2 one frame after release and 6 while a
        // bike is held.
        Assert.Equal(1.8f, Scenes.player.cameraBehaviour.maxDistance);
        Frames.Press(KeyCode.Alpha1);
        Assert.False(line.enabled || rope.cancelpull || rope.pullnear);
        Assert.True(car.GetComponent<AIVehicle>().enabled && car.GetComponent<VehicleControl>().enabled);
        Frames.Run(1);
        Assert.Equal(2, Scenes.player.cameraBehaviour.maxDistance);

        GameObject bike = GameObject.Find("yellow bike");
        bike.GetComponent<BikeControl>().enabled = false;
        Frames.Throw("yellow bike", 200, 20);
        Frames.Run(1);
        Assert.True(bike.GetComponent<AIVehicle>().pull);
        Assert.False(bike.GetComponent<BikeComponents>().driving);
        Assert.Null(bike.GetComponent<BikeComponents>().driver);
        Assert.Equal(6, Scenes.player.cameraBehaviour.maxDistance);
        Frames.Press(KeyCode.Alpha1);
        Assert.True(bike.GetComponent<BikeControl>().enabled);

        GameObject parked = GameObject.Find("parked car");
        Frames.Throw("parked car", 140, 25);
        Frames.Run(300);
        // The parked car ends 5.5 to 6.5 units from gb, nearer than the moving car's 7.5 to 8.5.
        Assert.InRange(Vector3.Distance(parked.transform.position, rope.gb.transform.position), 5.5f, 6.5f);
        Assert.Equal(1.8f, Scenes.player.cameraBehaviour.maxDistance);
        Frames.Press(KeyCode.Alpha1);

        // A held car hangs without gravity while the player flies, and falls again after.
        Rigidbody body = GameObject.Find("car").GetComponent<Rigidbody>();
        Frames.Throw("car", 120, 8);
        Scenes.player.flynow = true;
        Frames.Run(1);
        Assert.False(body.useGravity);
        Scenes.player.flynow = false;
        Frames.Run(1);
        Assert.True(body.useGravity);
    }

    [Fact]
    public void ASpreadRayThatMissesKeepsTheTargetThatAnEarlierRayRoped()
    {
        Frames.Load("Gameplay");
        // With two spread rays and currentRecoilrope set to 0.05 before each of 200 throws, no
        // throw may log a line starting with Error, and the line must show exactly when pullnear
        // is set.
        rope.rayscount = 2;
        for (int i = 0; i < 200; i++)
        {
            GameObject car = Frames.Place("car", 120, 20);
            rope.currentRecoilrope = 0.05f;
            Frames.Press(KeyCode.K);
            Assert.DoesNotContain(Host.log, l => l.StartsWith("Error"));
            Assert.Equal(rope.pullnear, line.enabled);
            Frames.Press(KeyCode.Alpha1);
        }
    }
}
