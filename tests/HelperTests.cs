/*
 * Tests small static helpers with fixed inputs. These are angle sides that wrap around 0, the sign
 * and side functions in MathfEx, the PingPong timer, camera layer masks,
 * TransformTools.GetRotation, and the OnCollisionState window.
 */
using CarPhy;
using UnityEngine;
using Xunit;

public class HelperTests
{
    [Fact]
    public void AngleSideWrapsAroundZero()
    {
        // GetAngleSide is 1 when the second angle is ahead across the wrap, so going from 350 to
        // 10 gives 1. Equal angles give -1, not 0.
        Assert.Equal(1, MathfEx.GetAngleSide(0, 20));
        Assert.Equal(-1, MathfEx.GetAngleSide(20, 0));
        Assert.Equal(-1, MathfEx.GetAngleSide(20, 20));
        Assert.Equal(1, MathfEx.GetAngleSide(350, 10));
        Assert.Equal(-1, MathfEx.GetAngleSide(10, 350));
    }

    [Fact]
    public void MathfExSignsAndSides()
    {
        // GetDirByDistance treats a difference of 1e-7 as 0; otherwise it gives -1 when the first
        // value is smaller.
        Assert.Equal(0f, MathfEx.GetDirByDistance(1f, 1.0000001f));
        Assert.Equal(-1f, MathfEx.GetDirByDistance(1f, 2f));
        Assert.Equal(1f, MathfEx.GetDirByDistance(2f, 1f));

        Assert.Equal(1, MathfEx.AngleDir(Vector3.forward, Vector3.right, Vector3.up));
        Assert.Equal(-1, MathfEx.AngleDir(Vector3.forward, -Vector3.right, Vector3.up));
        Assert.Equal(0, MathfEx.AngleDir(Vector3.forward, Vector3.forward * 3f, Vector3.up));
        Assert.Equal(-1, MathfEx.CalculateAngleDir(Vector3.forward, new Vector3(5f, 0f, 0f), new Vector3(4f, 0f, 1f), Vector3.up));

        // Sign has a dead zone, so ±0.01 gives 0 while ±0.02 gives its sign. SameSign counts 0 as
        // matching -3.
        Assert.Equal(0, MathfEx.Sign(0.01f));
        Assert.Equal(0, MathfEx.Sign(-0.01f));
        Assert.Equal(1, MathfEx.Sign(0.02f));
        Assert.Equal(-1, MathfEx.Sign(-0.02f));

        Assert.True(MathfEx.SameSign(0f, -3f));
        Assert.True(MathfEx.SameSign(-2f, -3f));
        Assert.False(MathfEx.SameSign(2f, -3f));
    }

    [Fact]
    public void PingPongAlternatesWindowsAndResets()
    {
        // PingPong is static, so it is reset first and last. With 5 and frames of 0.05 it returns
        // 5, 0, 0, 5.
        PingPong.Reset();
        Assert.Equal(5f, PingPong.GetPingPong(5f, 0.05f));
        Assert.Equal(0f, PingPong.GetPingPong(5f, 0.05f));
        Assert.Equal(0f, PingPong.GetPingPong(5f, 0.05f));
        Assert.Equal(5f, PingPong.GetPingPong(5f, 0.05f));

        // A long frame flips once and drops its overshoot.
        Assert.Equal(0f, PingPong.GetPingPong(5f, 0.35f));
        Assert.Equal(0f, PingPong.GetPingPong(5f, 0.05f));

        PingPong.Reset();
        Assert.Equal(5f, PingPong.GetPingPong(5f, 0.05f));
        PingPong.Reset();
    }

    [Fact]
    public void CameraMasksSelectOrSkipTheLayers()
    {
        // Layers 8 and 9 are the bits 0x100 and 0x200, so the inclusive mask is 0x300 and the
        // exclusive mask is its complement.
        Assert.Equal(0x300, (int)CameraHelper.CreateInclusiveMask(new[] { 8, 9 }));
        Assert.Equal(~0x300, (int)CameraHelper.CreateExclusiveMask(new[] { 8, 9 }));
    }

    [Fact]
    public void GetRotationKeepsUpAndProjectsForward()
    {
        // A forward of (0, 1, 1) is flattened against up, which gives plain forward. A zero
        // forward gives the identity rotation.
        Quaternion rotation = TransformTools.GetRotation(new Vector3(0f, 1f, 1f), Vector3.up, Vector3.right);
        Assert.True(Vector3.Distance(Vector3.forward, rotation * Vector3.forward) < 1e-5f);
        Assert.True(Vector3.Distance(Vector3.up, rotation * Vector3.up) < 1e-5f);

        Quaternion tilted = TransformTools.GetRotation(new Vector3(1f, 0f, 0f), new Vector3(0f, 1f, 1f).normalized, Vector3.right);
        Assert.True(Vector3.Distance(new Vector3(0f, 1f, 1f).normalized, tilted * Vector3.up) < 1e-5f);
        Assert.True(Vector3.Distance(Vector3.right, tilted * Vector3.forward) < 1e-5f);

        Assert.Equal(Quaternion.identity.eulerAngles, TransformTools.GetRotation(Vector3.zero, Vector3.up, Vector3.right).eulerAngles);
    }

    [Fact]
    public void CollisionStateChangesOnlyInItsWindow()
    {
        // Setting Vaild true opens a window. Even after 0.6 s of updates, setting it false is
        // ignored. After ResetVaild, a false is accepted.
        OnCollisionState state = new OnCollisionState();
        state.Vaild = true;
        state.Update(0.3f);
        Assert.True(state.Vaild);
        state.Update(0.3f);
        state.Vaild = false;
        Assert.True(state.Vaild);

        state.ResetVaild();
        Assert.True(state.Vaild);
        state.Vaild = false;
        Assert.False(state.Vaild);
    }
}
