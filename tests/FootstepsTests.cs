/*
 * Checks that MoosemanFootsteps picks its clips and volume by the tag of the ground under the
 * player. The left foot uses even-indexed clips and the right foot odd ones. Ground with no
 * matching entry keeps the last set, and a disabled component plays nothing. Scene puts forest
 * ground at x = -3 and cave ground at x = 3, each 4 wide.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FootstepsTests : World
{
    /// <summary>
    /// Two forest clips and four cave clips, so the even/odd split shows on both.
    /// </summary>
    AudioClip[] forest = Clips(2), cave = Clips(4);
    MoosemanFootsteps steps;
    AudioSource src;
    Rigidbody2D body;

    static AudioClip[] Clips(int n) => Enumerable.Range(0, n).Select(_ => new AudioClip()).ToArray();

    static void Ground(string tag, float x)
    {
        var g = Make(tag, new Vector3(x, -0.9f, 0), typeof(BoxCollider2D));
        g.GetComponent<BoxCollider2D>().size = new Vector2(4, 1);
        g.tag = tag;
    }

    void Scene()
    {
        var p = Player(new Vector3(-3, 0, 0));
        body = p.GetComponent<Rigidbody2D>();
        src = p.AddComponent<AudioSource>();
        steps = p.AddComponent<MoosemanFootsteps>();
        steps.Footsteps = new[] {
            new MoosemanFootsteps.StepsSounds { Tag = Tags.FOREST, Volume = 0.5f, Clips = forest },
            new MoosemanFootsteps.StepsSounds { Tag = Tags.CAVE, Volume = 0.8f, Clips = cave } };
        Ground(Tags.FOREST, -3);
        Ground(Tags.CAVE, 3);
    }

    [Fact]
    public void GroundTagPicksClipsForEachFoot()
    {
        Scene();
        EngineHost.Step(3);
        steps.LeftFootSound();
        Assert.Same(forest[0], src.clip);
        Assert.True(src.isPlaying);
        steps.RightFootSound();
        Assert.Same(forest[1], src.clip);
        Assert.Equal(0.5f, src.volume);
        // Running right carries the player onto the cave ground; the right foot then plays an odd
        // cave clip at 0.8.
        body.velocity = new Vector2(10, 0);
        EngineHost.Step(30);
        steps.RightFootSound();
        Assert.Contains(src.clip, new[] { cave[1], cave[3] });
        Assert.Equal(0.8f, src.volume);
    }

    [Fact]
    public void LeftEvenRightOddUnknownKeepsDisabledSilent()
    {
        Scene();
        // No frame has run yet, so no ground is known and no clip is set.
        steps.LeftFootSound();
        Assert.Null(src.clip);
        body.transform.position = new Vector3(3, 0, 0);
        EngineHost.Step(3);
        // 40 calls for each foot collect every distinct clip it chooses.
        var left = Enumerable.Range(0, 40).Select(_ =>
        {
            steps.LeftFootSound();
            return src.clip;
        }).Distinct().ToList();
        var right = Enumerable.Range(0, 40).Select(_ =>
        {
            steps.RightFootSound();
            return src.clip;
        }).Distinct().ToList();
        Assert.Equal(new[] { cave[0], cave[2] }, left.OrderBy(c => System.Array.IndexOf(cave, c)));
        Assert.Equal(new[] { cave[1], cave[3] }, right.OrderBy(c => System.Array.IndexOf(cave, c)));
        // Wood has no entry in Footsteps; the left foot still plays a cave left clip, so the last
        // known set is kept.
        Ground(Tags.WOOD, 10);
        body.transform.position = new Vector3(10, 0, 0);
        EngineHost.Step(3);
        src.clip = null;
        steps.LeftFootSound();
        Assert.Contains(src.clip, left);
        // Once disabled, the call leaves the clip null.
        steps.enabled = false;
        src.clip = null;
        steps.LeftFootSound();
        Assert.Null(src.clip);
    }
}
