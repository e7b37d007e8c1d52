/*
 * Tests that load the Gameplay scene, place the enemy, runners, a bike or the player, and step
 * frames. They then check animator state names, distances, the player's life, the camera's
 * maxDistance and counts of log lines.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// Reads the state name on layer 0, which the Animator stub sets from the last Play call.
    /// </summary>
    static bool Playing(GameObject g, string state) => g.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);

    static GameObject Enemy(float distance, float yaw = 0)
    {
        GameObject enemy = GameObject.Find("enemy");
        enemy.transform.position = new Vector3(0, 1, -distance);
        enemy.transform.rotation = Quaternion.Euler(0, yaw, 0);
        return enemy;
    }

    [Fact]
    public void EnemyWalksUpAndTakesOneLifePerAttackUntilThePlayerIsDead()
    {
        Frames.Load("Gameplay");
        GameObject enemy = Enemy(10, 90);
        Frames.Run(1);
        // At 10 units, one frame turns the enemy from yaw 90 to 0, to face the player.
        Assert.Equal(0, enemy.transform.eulerAngles.y, 1);
        // 10 - 1.5 * 0.02 = 9.97 is one 0.02-second step at 1.5 units a second, checked to three
        // decimals.
        Assert.Equal(10 - 1.5f * 0.02f, Vector3.Distance(enemy.transform.position, Scenes.player.transform.position), 3);
        Assert.True(Playing(enemy, "HumanoidWalk"));
        // 400 frames is 8 s at 0.02 s a frame, more than the roughly 5.7 s needed to close about
        // 8.5 units at 1.5 units a second.
        for (int i = 0; i < 400 && Scenes.player.life == 100; i++) Frames.Run(1);
        // The enemy stops between 1.45 and 1.5 units from the player.
        Assert.InRange(Vector3.Distance(enemy.transform.position, Scenes.player.transform.position), 1.45f, 1.5f);
        Assert.True(Playing(enemy, "attack"));
        Assert.Equal(99, Scenes.player.life);
        // No second hit lands by 1.06 s and one lands by 1.12 s, so the attack repeats somewhere
        // in between.
        Frames.Seconds(1.06f);
        Assert.Equal(99, Scenes.player.life);
        Frames.Seconds(0.06f);
        Assert.Equal(98, Scenes.player.life);

        // With one life left, the next hit within 3.3 s kills the player and the enemy goes back
        // to walking.
        Scenes.player.life = 1;
        Frames.Seconds(3.3f);
        Assert.Equal(0, Scenes.player.life);
        Assert.True(Scenes.hud.lifedead);
        Assert.True(Playing(enemy, "HumanoidWalk"));
    }

    [Fact]
    public void BetweenOneAndAHalfAndThreeUnitsTheEnemyWalksOnWithoutTurning()
    {
        Frames.Load("Gameplay");
        GameObject enemy = Enemy(2.5f, 90);
        Frames.Run(1);
        // At 2.5 units the enemy keeps yaw 90 and moves 0.03 along x, which is one step in its own
        // facing direction, with no damage.
        Assert.Equal(90, enemy.transform.eulerAngles.y, 1);
        Assert.Equal(1.5f * 0.02f, enemy.transform.position.x, 3);
        Assert.True(Playing(enemy, "HumanoidWalk"));
        Assert.Equal(100, Scenes.player.life);
    }

    [Fact]
    public void IdlePlayerReactsAndTheCameraPullsBackWhileAttacked()
    {
        Frames.Load("Gameplay");
        Enemy(1.2f);
        GameObject model = GameObject.Find("Animator");
        Frames.Run(1);
        // An enemy at 1.2 units makes the idle model react, with maxDistance at 4.
        Assert.True(Playing(model, "react"));
        Assert.Equal(4, Scenes.player.cameraBehaviour.maxDistance);

        Host.Axis("Horizontal", 0.5f);
        Frames.Run(2);
        // Two frames of horizontal input pull maxDistance to 1.5. The Alpha2 attack below keeps it
        // there.
        Assert.Equal(1.5f, Scenes.player.cameraBehaviour.maxDistance);
        Host.Axis("Horizontal", 0);

        Frames.Press(KeyCode.Alpha2);
        Assert.True(Playing(model, "attack"));
        Assert.Equal(1.5f, Scenes.player.cameraBehaviour.maxDistance);
    }

    [Fact]
    public void VehiclesSwapEnemiesForTheirRagdolls()
    {
        Frames.Load("Gameplay");
        GameObject enemy5 = GameObject.Find("enemy 5");
        Frames.Seconds(8);
        // After 8 s, enemy 5 has been destroyed and replaced by a ragdoll 5 clone.
        Assert.True(enemy5 == null);
        Assert.NotNull(GameObject.Find("ragdoll 5(Clone)"));

        GameObject enemy = Enemy(20);
        GameObject bike = GameObject.Find("yellow bike");
        bike.transform.position = enemy.transform.position + new Vector3(0, 0, 5);
        Frames.Run(1);
        // A bike 5 units away swaps nothing; at the enemy's position it deactivates the enemy,
        // without destroying it, and spawns a ragdoll 2 clone one unit higher.
        Assert.True(enemy.activeSelf);
        bike.transform.position = enemy.transform.position;
        Frames.Run(1);
        Assert.False(enemy.activeSelf);
        Assert.True(enemy != null);
        Assert.Equal(enemy.transform.position.y + 1, GameObject.Find("ragdoll 2(Clone)").transform.position.y, 3);
    }

    [Fact]
    public void RunnersRunNearWalkFarAndStandBetween()
    {
        Frames.Load("Gameplay");
        GameObject near = GameObject.Find("near runner"), far = GameObject.Find("far runner");
        Assert.True(Playing(near, "HumanoidRun"));
        Frames.Seconds(8);
        float nearDistance = Vector3.Distance(near.transform.position, Scenes.player.transform.position);
        float farDistance = Vector3.Distance(far.transform.position, Scenes.player.transform.position);
        Assert.InRange(nearDistance, 5f, 5.03f);
        Assert.InRange(farDistance, 49.97f, 50f);
        Assert.True(Playing(far, "HumanoidWalk"));
        Frames.Seconds(1);
        // Exact equality after one more second means both runners stand still, the near one at
        // about 5 units and the far one at about 50.
        Assert.Equal(nearDistance, Vector3.Distance(near.transform.position, Scenes.player.transform.position));
        Assert.Equal(farDistance, Vector3.Distance(far.transform.position, Scenes.player.transform.position));
    }

    [Fact]
    public void AttackZoneMakesTheAiAttackOnlyWhenThePlayerEnters()
    {
        Frames.Load("Gameplay");
        GameObject attacker = GameObject.Find("attacker");
        Assert.Equal(1, Frames.Logged("hih"));
        Assert.True(Playing(attacker, "attack"));

        attacker.GetComponent<Animator>().Play("idle");
        Enemy(2.5f);
        Frames.Seconds(1);
        // An enemy inside the zone leaves the attacker idle. Only the player leaving to x 20 and
        // coming back brings the second "hih" log and the attack.
        Assert.True(Playing(attacker, "idle"));
        Scenes.player.transform.position = new Vector3(20, 1, 0);
        Frames.Run(1);
        Scenes.player.transform.position = new Vector3(0, 1, 0);
        Frames.Run(1);
        Assert.Equal(2, Frames.Logged("hih"));
        Assert.True(Playing(attacker, "attack"));
    }

    [Fact]
    public void LocationsLogWhileSomethingStaysInThem()
    {
        Frames.Load("Gameplay");
        Frames.Seconds(3);
        // Each of the four locations logs 25 to 35 times in 3 s, roughly ten a second.
        for (int i = 1; i <= 4; i++) Assert.InRange(Frames.Logged("yes he is here at location" + i), 25, 35);
        int logged = Host.log.Count;
        Frames.Seconds(2);
        // Two more seconds add no log lines at all.
        Assert.Equal(logged, Host.log.Count);
    }
}
