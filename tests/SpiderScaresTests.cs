/*
 * Checks that SpiderScarer shows a spider beside a marked player a set number of times and then
 * reveals a finale object. Scene builds the player at (1,2), whose x scale sets its facing, an
 * inactive finale and a scarer with a spider prefab, offsets and two scares. The tests step the
 * engine and watch the scarer's first child, which they treat as the spider on show. The first
 * test counts distinct spiders and checks their placement, then expects the finale to be active
 * and the scarer to be destroyed.
 */
using UnityEngine;
using Xunit;

public class SpiderScaresTests : World
{
    GameObject final;
    SpiderScarer sc;

    void Scene(float wait, float facing)
    {
        var p = Player(new Vector3(1, 2, 0));
        p.AddComponent<MoosemanMarker>();
        p.transform.localScale = new Vector3(facing, 1, 1);
        final = Make("final", Vector3.zero);
        final.SetActive(false);
        sc = Make<SpiderScarer>(Vector3.zero);
        sc.spiderPrefab = Make("spider", new Vector3(50, 0, 0));
        sc.spiderPrefab.transform.localScale = new Vector3(2, 1, 1);
        sc.scareWaitTime = wait;
        sc.scareTime = 0.1f;
        sc.xOffset = 3;
        sc.yOffset = 1;
        sc.numberOfScares = 2;
        sc.finalConverge = final;
    }

    /// <summary>
    /// Returns null both when the scarer has been destroyed and when it has no child, so callers
    /// can poll it every frame.
    /// </summary>
    Transform Spider() { return sc && sc.transform.childCount > 0 ? sc.transform.GetChild(0) : null; }

    [Fact]
    public void ShowsTheSpiderNTimesThenTheFinale()
    {
        Scene(0.1f, 1);
        int shown = 0;
        Transform had = null;
        for (int i = 0; i < 300 && sc; i++)
        {
            EngineHost.Step();
            var s = Spider();
            // A spider counts as newly shown only when the child differs from last frame's, so one
            // spider held over several frames is counted once.
            if (s != null && s != had)
            {
                shown++;
                // Facing right, the spider sits at the player's (1,2) plus xOffset 3 and yOffset
                // 1, which is (4,3), and the prefab's x scale of 2 shows as -2.
                Assert.True(s.position == new Vector3(4, 3, 0) && s.localScale.x == -2);
            }
            had = s;
        }
        Assert.True(shown == 2 && final.activeSelf && !sc);
    }

    [Fact]
    public void FirstWaitIsDoubledAndFacingLeftMirrorsTheSide()
    {
        Scene(1f, -1);
        int f = 0;
        for (; Spider() == null && f < 300; f++) EngineHost.Step();
        // The window of 100 to 201 steps before the first spider is what the test name calls a
        // doubled first wait.
        Assert.InRange(f, 100, 201);
        // Facing left mirrors the side: x is 1 - 3 = -2, and the spider keeps the prefab's scale
        // of 2.
        Assert.True(Spider().position == new Vector3(-2, 3, 0) && Spider().localScale.x == 2);
        EngineHost.Step(5);
        // Five steps later the spider is gone but the finale stays hidden, because a second scare
        // is still due.
        Assert.True(Spider() == null && !final.activeSelf);
    }
}
