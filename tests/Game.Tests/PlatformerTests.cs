// The platformer scene: the Spine character's idle cycle, jump and mouse look, the ledge, the goal, the restart
// and the camera.
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the Platformer scene through a Host that each test instance builds, and checks the
/// character's Spine animation, its bone rotations and position, the goal sprite and the main
/// camera after each batch of host commands. The three static helpers look up the object named
/// character on every call, so they pick up the new character after a level reload. Anim reads the
/// current entry on track 0 and throws if that track is empty.
/// </summary>
public class PlatformerTests : GameTest
{
    readonly Host host = new Host(Scenes.Platformer);

    static SkeletonAnimation Spine()
    {
        return GameObject.Find("character").GetComponent<SkeletonAnimation>();
    }

    static string Anim()
    {
        return Spine().state.GetCurrent(0).Animation.Name;
    }

    static float Bone(string name)
    {
        return Spine().skeleton.FindBone(name).Rotation;
    }

    [Fact]
    public void CharacterIdlesInTurnAndJumpsBackToIdle()
    {
        // idle for 3-15 s, idleTired for 2-7 s, then idle again.
        List<string> seen = new List<string>();
        List<float> at = new List<float>();
        // The loop records each change of the track-0 animation together with the level time it
        // was first seen. It stops after three distinct runs or after 23 * 60 frames, whichever
        // comes first.
        for (int i = 0; i < 23 * 60 && seen.Count < 3; i++)
        {
            host.Execute("frames 1");
            if (seen.Count == 0 || seen[seen.Count - 1] != Anim())
            {
                seen.Add(Anim());
                at.Add(Time.timeSinceLevelLoad);
            }
        }
        Assert.Equal(new[] { "idle", "idleTired", "idle" }, seen);
        // Each upper bound sits 0.1 s above its timer range to allow for the frame on which the
        // change is first seen.
        Assert.InRange(at[1] - at[0], 3f, 15.1f);
        Assert.InRange(at[2] - at[1], 2f, 7.1f);

        host.Execute("send character SetCurrentState jump");
        Assert.Equal("jump", Anim());
        // The jump must still be playing at 0.9 s and must be back to idle by 1.1 s.
        host.Execute("wait 0.9");
        Assert.Equal("jump", Anim());
        host.Execute("wait 0.2");
        Assert.Equal("idle", Anim());
    }

    [Fact]
    public void NeckAndArmsAimAtTheMouseWithinTheirLimits()
    {
        // The camera settles at the character + (2, 1); these pointers are at (3, 3) and (-3, -3) in the world.
        host.Execute("frames 300", "mouse 1068 756", "frames 1");
        // The last argument is a count of decimal places, so each angle must match to three
        // decimals.
        Assert.Equal(20f, Bone("neck"), 3);
        Assert.Equal(20f, Bone("arm_upper_near"), 3);
        Assert.Equal(65f, Bone("arm_upper_far"), 3);

        // Left of the character the pointer is mirrored: -45 degrees.
        host.Execute("mouse 420 108", "frames 1");
        Assert.Equal(-15f, Bone("neck"), 3);
        Assert.Equal(-60f, Bone("arm_upper_far"), 3);
    }

    [Fact]
    public void CharacterHangsOnTheLedgeAndTheCameraFollowsTheLedge()
    {
        host.Execute("frames 1", "trigger character ledge");
        Assert.Equal("edgeIdle", Anim());
        // Unity's Vector3 == compares within a small tolerance, so this checks the snap point
        // without exact float equality.
        Assert.True(GameObject.Find("character").transform.position == new Vector3(5.5f, 1.5f, 0f));

        // The idle timers do not take the character off the ledge.
        host.Execute("wait 20");
        Assert.Equal("edgeIdle", Anim());
        Assert.True(Camera.main.transform.position == new Vector3(8f, 4f, -10f));
    }

    [Fact]
    public void GoalCelebratesAndTintsOnlyForThePlayer()
    {
        SpriteRenderer sprite = GameObject.Find("goal").GetComponent<SpriteRenderer>();
        host.Execute("frames 1", "trigger restart goal");
        Assert.Equal(Color.white, sprite.color);

        host.Execute("trigger character goal");
        Assert.Equal(Color.green, sprite.color);
        TrumpChar character = GameObject.Find("character").GetComponent<TrumpChar>();
        Assert.Equal(TrumpChar.PlayerStates.celebration, Kit.Get(character, "currentState"));
    }

    [Fact]
    public void FallingIntoThePitReloadsTheLevel()
    {
        GameObject first = GameObject.Find("character");
        host.Execute("frames 1", "trigger character ledge", "trigger character goal", "trigger character restart", "frames 1");
        // A destroyed Unity object compares equal to null, so the reload replaced the character
        // rather than moving it.
        Assert.True(first == null);
        Assert.True(GameObject.Find("character").transform.position == Vector3.zero);
        Assert.Equal(Color.white, GameObject.Find("goal").GetComponent<SpriteRenderer>().color);
        Assert.Equal("idle", Anim());
    }

    [Fact]
    public void CameraEasesTowardTheCharacter()
    {
        host.Execute("frames 1");
        // Worked example: the character starts at the origin and the camera's target is the (2, 1)
        // offset. In the first frame the camera covers one twelfth of that gap, giving (2/12,
        // 1/12). If each frame keeps that rate, 300 frames leave (11/12)^300 of the gap, which is
        // inside the == tolerance.
        Assert.True(Camera.main.transform.position == new Vector3(2f / 12f, 1f / 12f, -10f));
        host.Execute("frames 300");
        Assert.True(Camera.main.transform.position == new Vector3(2f, 1f, -10f));
    }
}
