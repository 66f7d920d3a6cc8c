// The frame-animation engine on the game's own frame data (Barracks_Anim, BloodSplat_Anim).
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AnimTests : GameTest
{
    // A controller on a data set, at 60 fps so that each engine frame advances one animation frame.
    static AnimController Play<T>(out T anim) where T : Anim
    {
        // The host is made first so the GameObject and mesh filter created next belong to its
        // scene; only the controller is returned.
        new Host(Scenes.Empty);
        GameObject go = new GameObject("anim", typeof(MeshFilter));
        anim = go.AddComponent<T>();
        // init fills anim.frames from the data tables, which the last test checks vertex by
        // vertex.
        anim.init();
        return new AnimController(anim, go.GetComponent<MeshFilter>(), 60);
    }

    static void Run(AnimController c, int frames)
    {
        // Each pass advances engine time one frame before animate, so at 60 fps animate moves
        // exactly one animation frame per pass.
        for (int i = 0; i < frames; i++)
        {
            EngineHost.Step(1);
            c.animate();
        }
    }

    [Fact]
    public void LabelsPlayTheirRangeAndLoopWithOnCompleteEachPass()
    {
        Barracks_Anim barracks;
        AnimController c = Play(out barracks);
        Assert.Equal("still1", c.currentAnim);
        c.setAnimation("door", "loop");
        int passes = 0;
        c.onComplete = () => passes++;
        // door runs from frame 44 to 74: thirty steps reach 74, and the thirty-first wraps back to
        // 44.
        Assert.Equal(44, c.currentFrame);
        Run(c, 30);
        Assert.Equal(74, c.currentFrame);
        Run(c, 1);
        Assert.Equal(44, c.currentFrame);
        // Two full passes of 31 frames take 62 steps in all, so onComplete has run twice.
        Run(c, 31);
        Assert.Equal(2, passes);
        // The filter shows the mesh built for the frame now current, 44.
        Assert.Same(barracks.frames[44], c.filter.sharedMesh);
    }

    [Fact]
    public void LastFrameHoldsAndANextLabelTakesOverKeepingOnComplete()
    {
        Barracks_Anim barracks;
        AnimController c = Play(out barracks);
        c.setAnimation("door2", "lastFrame");
        // Sixty steps run past the end of door2, which holds on its last frame, 149.
        Run(c, 60);
        Assert.Equal(149, c.currentFrame);
        int done = 0;
        // The third argument starts door partway, at 53 instead of 44; 22 steps then pass 74, and
        // still2 takes over at 75.
        c.setAnimation("door", "still2", 10);
        c.onComplete = () => done++;
        Assert.Equal(53, c.currentFrame);
        Run(c, 22);
        Assert.Equal("still2", c.currentAnim);
        Assert.Equal(75, c.currentFrame);
        // The callback, set after the switch, is kept when still2 takes over and has run twice
        // within 44 steps.
        Run(c, 44);
        Assert.Equal(2, done);
        // An unknown label is ignored and the current one goes on playing.
        c.setAnimation("nothing", "loop");
        Assert.Equal("still2", c.currentAnim);
    }

    [Fact]
    public void TriggersFireOnTheirFrameAndACallbackMaySwitchLabels()
    {
        Barracks_Anim barracks;
        AnimController c = Play(out barracks);
        List<int> fired = new List<int>();
        c.addTrigger(3, () => fired.Add(c.currentFrame));
        c.addTrigger(50, () => fired.Add(c.currentFrame));
        c.onComplete = () => c.setAnimation("door", "loop");
        // In 44 steps still1 passes the trigger on frame 3; at its end onComplete switches to door
        // at 44, so six more steps reach the trigger on 50.
        Run(c, 44);
        Assert.Equal(new[] { 3 }, fired);
        Assert.Equal("door", c.currentAnim);
        Run(c, 6);
        Assert.Equal(new[] { 3, 50 }, fired);
        // stop freezes the frame, so ten more steps leave it on 50.
        c.stop();
        Run(c, 10);
        Assert.Equal(50, c.currentFrame);
    }

    [Fact]
    public void FrameMeshesAreBuiltFromTheTables()
    {
        BloodSplat_Anim splat;
        Play(out splat);
        Mesh m = splat.frames[0];
        // Each quad takes eight numbers in uvts (four u,v pairs) and four mesh vertices, drawn as
        // the triangles 0,1,2 and 0,2,3.
        int quads = splat.uvts[0].Length / 8;
        Assert.Equal(quads * 4, m.vertices.Length);
        Assert.Equal(new[] { 0, 1, 2, 0, 2, 3 }, m.triangles[..6]);
        // Table positions are scaled by 0.00525, with y negated, then offset; v is flipped to 1 -
        // v.
        Assert.Equal(splat.vertices[0][0] * 0.00525f + splat.offsetX, m.vertices[0].x, 5);
        Assert.Equal(-splat.vertices[0][1] * 0.00525f + splat.offsetY, m.vertices[0].y, 5);
        Assert.Equal(1 - splat.uvts[0][1], m.uv[0].y, 5);
        // A quad's alpha goes on its vertices' colours, so the last quad's value sits on the last
        // vertex.
        Assert.Equal(splat.alpha[0][quads - 1], m.colors32[quads * 4 - 1].a);
        Barracks_Anim barracks;
        Play(out barracks);
        // Frame 47 of the barracks has nine quads.
        Assert.Equal(9 * 4, barracks.frames[47].vertices.Length);
    }
}
