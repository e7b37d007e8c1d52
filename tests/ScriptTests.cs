/*
 * Tests small standalone scripts in empty scenes, each built from fresh GameObjects and stepped
 * with Frames.Run: the smooth follow camera, the frame time label, the spinning display, the
 * indicator follower, detaching children and a pinned bone. Expected numbers are worked from the
 * 0.02 second frame step, so a different step changes every expected value.
 */
using UnityEngine;
using Xunit;

public class ScriptTests
{
    [Fact]
    public void SmoothFollowsWithDampedYawAndHeightAtDistanceLookingAtTarget()
    {
        Frames.Empty();
        var target = new GameObject("target").transform;
        target.position = new Vector3(0, 10, 0);
        target.rotation = Quaternion.Euler(0, 90, 0);
        var cam = new GameObject("camera").AddComponent<Smooth>();
        cam.transform.position = new Vector3(0, 0, -10);
        cam.target = target;

        Frames.Run(1);

        // One frame with yaw damping 3 turns the camera 90 times 3 times 0.02, 5.4 degrees,
        // towards the target's 90, and height damping 2 moves it from 0 towards 15, giving 0.6; it
        // stays 10 units behind along that yaw, so x is about -0.94 and z about -9.96.
        float yaw = 90 * 3 * 0.02f;
        Assert.Equal(yaw, cam.transform.eulerAngles.y, 2);
        Assert.Equal(-10 * System.MathF.Sin(yaw * Mathf.Deg2Rad), cam.transform.position.x, 3);
        Assert.Equal(-10 * System.MathF.Cos(yaw * Mathf.Deg2Rad), cam.transform.position.z, 3);
        Assert.Equal(15 * 2 * 0.02f, cam.transform.position.y, 3);
        Vector3 toTarget = (target.position - cam.transform.position).normalized;
        Assert.Equal(1, Vector3.Dot(cam.transform.forward, toTarget), 3);
    }

    [Fact]
    public void FpsLabelShowsSmoothedFrameTimeAtTopLeft()
    {
        Frames.Empty();
        Screen.height = 1080;
        new GameObject("fps").AddComponent<FPSDisplay>();

        // 300 frames of 0.02 seconds settle the smoothed time at 20 ms; one 0.03 second frame then
        // moves it to 21.0 ms, a tenth of the gap, and 1000 over 21 rounds to 48 fps.
        Frames.Run(300);
        Frames.Run(1, 0.03f);

        var label = Assert.Single(Host.labels);
        Assert.Equal("21.0 ms (48 fps)", label.text);
        Assert.Equal(43, label.style.fontSize);
        Assert.Equal(43, label.rect.height);
        Assert.Equal(TextAnchor.UpperLeft, label.style.alignment);
    }

    [Fact]
    public void DisplaySpinsWhenIdleAndTurnsWithADrag()
    {
        Frames.Empty();
        var gun = new GameObject("gun").AddComponent<RotateGun>();

        // 50 idle frames, one second, reach 60 degrees, a spin of 60 degrees per second.
        Frames.Run(50);
        Assert.Equal(60, gun.transform.eulerAngles.y, 1);

        // A press low on the screen at y 100 does not start a drag, while one at the centre, 960
        // by 540, does.
        Host.Mouse(true, new Vector3(960, 100, 0));
        Frames.Run(1);
        Assert.False(gun.Scroller);
        Host.Mouse(false, new Vector3(960, 100, 0));
        Frames.Run(1);

        Host.Mouse(true, new Vector3(960, 540, 0));
        Frames.Run(1);
        Assert.True(gun.Scroller);
        float before = gun.transform.eulerAngles.y;
        // Dragging 480 pixels left over 25 frames must leave DiffValue.x below -0.1 and turn the
        // display by more than 50 degrees, measured modulo 360 from before the drag.
        Host.Mouse(true, new Vector3(480, 540, 0));
        Frames.Run(25);
        Host.Mouse(false, new Vector3(480, 540, 0));
        Frames.Run(1);

        Assert.False(gun.Scroller);
        Assert.True(gun.DiffValue.x < -0.1f);
        Assert.True(Mathf.Repeat(gun.transform.eulerAngles.y - before, 360) > 50);
    }

    [Fact]
    public void IndicatorCopiesPositionAndRotation()
    {
        Frames.Empty();
        var follower = new GameObject("player").AddComponent<Rotategameobject>();
        follower.indicator = new GameObject("indicator");
        follower.transform.position = new Vector3(3, 1, 7);
        follower.transform.rotation = Quaternion.Euler(0, 45, 0);

        Frames.Run(1);

        Assert.Equal(new Vector3(3, 1, 7).ToString(), follower.indicator.transform.position.ToString());
        Assert.Equal(45, follower.indicator.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void DetachedObjectsKeepTheirWorldPosition()
    {
        Frames.Empty();
        var holder = new GameObject("holder");
        holder.transform.position = new Vector3(10, 0, 0);
        var part = new GameObject("part");
        part.transform.parent = holder.transform;
        part.transform.localPosition = new Vector3(0, 2, 0);
        holder.AddComponent<Destroy>().stuff = new[] { part };

        // After one frame the part has no parent and keeps world position 10, 2, 0; moving the
        // holder to 50 afterwards shows it no longer follows.
        Frames.Run(1);
        holder.transform.position = new Vector3(50, 0, 0);

        Assert.Null(part.transform.parent);
        Assert.Equal(new Vector3(10, 2, 0).ToString(), part.transform.position.ToString());
    }

    [Fact]
    public void PinnedBoneReturnsToItsLocalPositionEveryFrame()
    {
        Frames.Empty();
        var body = new GameObject("body");
        var bone = new GameObject("bone");
        bone.transform.parent = body.transform;
        bone.transform.localPosition = new Vector3(0, 1, 0);
        bone.AddComponent<RagdollResist>();
        Frames.Run(1);

        // The bone is moved off after the first frame, and the next frame must put it back at
        // local 0, 1, 0.
        bone.transform.localPosition = new Vector3(4, 4, 4);
        Frames.Run(1);

        Assert.Equal(new Vector3(0, 1, 0).ToString(), bone.transform.localPosition.ToString());
    }
}
