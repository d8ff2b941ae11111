/*
 * Checks three editor helpers. LayerColoring tints the sprites under each configured layer root.
 * LayerChildrenColoringManager recolours renderers by the nearest LayerChildrenColoring above
 * them. DrawBoxCollidersInChildren outlines box colliders into the recorded Gizmos line list.
 * Child, L, Tint and Shade keep the hierarchy building and the lookups short.
 */
using UnityEngine;
using Xunit;

public class EditorToolsTests : World
{
    /// <summary>
    /// Builds a named object with the given components and parents it under parent.
    /// </summary>
    static GameObject Child(GameObject parent, string name, params System.Type[] types)
    {
        var go = Make(name, Vector3.zero, types);
        go.transform.SetParent(parent.transform);
        return go;
    }

    static Layer L(GameObject go, Color c) { return new Layer { gameObject = go, color = c }; }
    static EasySprite_Color Tint(GameObject go) { return go.GetComponent<EasySprite_Color>(); }
    static Color Shade(GameObject go) { return go.GetComponent<SpriteRenderer>().color; }
    static readonly System.Type SR = typeof(SpriteRenderer);

    [Fact]
    public void LayersAndPlayerAreTintedExcludedSkipped()
    {
        var front = Make("front", Vector3.zero);
        var tree = Child(front, "tree", SR);
        var grass = Child(front, "grass", SR, typeof(EasySprite_Grass)).GetComponent<EasySprite_Grass>();
        var ghost = Child(front, "ghost", SR, typeof(SimpleSpirit));
        var veil = Child(ghost, "veil", SR);
        var group = Child(front, "group");
        var rock = Child(group, "rock", SR);
        var player = Make("player", Vector3.zero, typeof(MoosemanMarker), typeof(EasySprite_Color));
        var lc = Make<LayerColoring>(Vector3.zero);
        lc.Front = L(front, Color.red);
        lc.PlayerWalkable = L(null, Color.grey);
        // Every other layer field is given the same empty Layer, so ColorLayers has a value for
        // each of them.
        lc.FrontCloser = lc.BackgroundLayer1 = lc.BackgroundLayer2 = lc.BackgroundLayer3 = lc.BackgroundLayer4 =
            lc.BackgroundLayer3Details = lc.Clouds = new Layer();
        lc.ColorLayers();
        Assert.Equal(Color.red, Tint(tree).MaterialColor);
        Assert.Equal(Color.red, Tint(rock).MaterialColor);
        Assert.Equal(Color.red, grass.MaterialColor);
        foreach (var go in new[] { grass.gameObject, ghost, veil, group })
            Assert.Null(Tint(go));
        Assert.Equal(Color.grey, Tint(player)._Color);
    }

    [Fact]
    public void ManagerRecolorsEachLayersChildrenWithItsOwnColour()
    {
        var root = Make<LayerChildrenColoringManager>(Vector3.zero);
        var half = new Color(1, 0, 0, 0.5f);
        var near = Child(root.gameObject, "near", SR, typeof(LayerChildrenColoring));
        near.GetComponent<LayerChildrenColoring>().color = half;
        var field = Child(near, "field", SR, typeof(ForceFieldHuman));
        var far = Child(near, "far", typeof(LayerChildrenColoring));
        far.SetActive(false);
        far.GetComponent<LayerChildrenColoring>().color = Color.blue;
        var hill = Child(far, "hill", SR);
        var outside = Make("outside", Vector3.zero, SR);
        root.RecolorChildren();
        Assert.Equal(half, Shade(near));
        Assert.Equal(Color.white, Shade(field));
        Assert.Equal(Color.blue, Shade(hill));
        Assert.Equal(Color.white, Shade(outside));
    }

    static Vector2 V(float x, float y) { return new Vector2(x, y); }

    static void Loop(Color c, params Vector2[] p)
    {
        for (int k = 0; k < 4; k++)
        {
            var (from, to, color) = Gizmos.lines[k];
            Assert.Equal(c, color);
            Assert.True(((Vector2)from - p[k]).magnitude < 1e-4f);
            Assert.True(((Vector2)to - p[(k + 1) % 4]).magnitude < 1e-4f);
        }
    }

    [Fact]
    public void GizmosOutlineCollidersByLayer()
    {
        var root = Make<DrawBoxCollidersInChildren>(Vector3.zero).gameObject;
        var a = Child(root, "a", typeof(BoxCollider2D));
        a.layer = Layers.SPIRIT_WORLD;
        // A 2 by 1 box turned 90 degrees about z lies with its long side on y, so its corners sit
        // at x = ±0.5 and y = ±1.
        a.transform.rotation = Quaternion.Euler(0, 0, 90);
        a.GetComponent<BoxCollider2D>().size = new Vector2(2, 1);
        // SendMessage calls the OnDrawGizmos callback directly. The spirit-world layer is expected
        // to draw in blue, as exactly four lines.
        root.SendMessage("OnDrawGizmos");
        Assert.Equal(4, Gizmos.lines.Count);
        Loop(Color.blue, V(-0.5f, -1), V(0.5f, -1), V(0.5f, 1), V(-0.5f, 1));
    }
}
