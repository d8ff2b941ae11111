/*
 * Walks the player through one position zone that drives a local height, a scale, sprite alpha and
 * colour, an inactive parent's sprites, and two "easy" alpha components. Every one of these reads
 * the same value across the zone, which runs from 0 to 1 between the zone's edges.
 */
using UnityEngine;
using Xunit;

public class PositionValuesTests : World
{
    static SpriteRenderer Sprite(Color c)
    {
        var s = Make<SpriteRenderer>(Vector3.zero);
        s.color = c;
        return s;
    }

    [Fact]
    public void ValueAcrossTheZoneDrivesEverything()
    {
        // A zone centred at x 5 with radius 2 runs from x 3 to x 7.
        var zone = Zone<PositionValueNormalizer>(Vector3.right * 5, 2);
        var go = zone.gameObject;
        var lamp = Make("lamp", Vector3.zero).transform;
        lamp.parent = Make("rope", Vector3.up * 10).transform;
        var lift = go.AddComponent<GameObjectLocalPositionFromPosition>();
        lift.target = lamp.gameObject;
        lift.startY = 1;
        lift.endY = 3;
        var grow = go.AddComponent<GameObjectScaleFromPosition>();
        grow.target = lamp.gameObject;
        grow.useScaleX = true;
        grow.startScaleX = 1;
        grow.endScaleX = 3;
        var alpha = go.AddComponent<SpriteAlphaFromPosition>();
        alpha.sprites = new[] { Sprite(Color.red) };
        alpha.start = 0.2f;
        var tint = go.AddComponent<SpriteColorFromPosition>();
        tint.sprites = new[] { Sprite(Color.red) };
        tint.startColor = new Color(0, 0, 0, 0);
        tint.endColor = Color.white;
        var hidden = Sprite(new Color(0, 1, 0));
        hidden.transform.parent = Make("tree", Vector3.zero).transform;
        hidden.gameObject.SetActive(false);
        go.AddComponent<SpriteParentAlphaFromPosition>().parent = hidden.transform.parent.gameObject;
        var easy = go.AddComponent<EasyColorFromPosition>();
        easy.sprites = new[] { Make<EasySprite_Color>(Vector3.zero) };
        var preset = go.AddComponent<EasyColorFromPositionWithPreset>();
        preset.sprite = Make<EasySprite_Color>(Vector3.zero);
        preset.start = 0.2f;
        preset.end = 0.4f;
        var body = Player(Vector3.zero).GetComponent<Rigidbody2D>();
        body.gameObject.AddComponent<MoosemanMarker>();
        body.velocity = new Vector2(5, 0);
        EngineHost.Step(37);
        // On entry the value is 0, so the lamp is at the rope's y of 10 plus startY 1.
        Assert.True(zone.entered && zone.value == 0 && lamp.position.y == 11);
        EngineHost.Step(13);
        body.velocity = Vector2.zero;
        EngineHost.Step(1);
        // Stopping at the centre (value 0.5) gives local y 1 + 0.5 × (3 − 1) = 2, which is world y
        // 12.
        Assert.Equal(12f, lamp.position.y, 2);
        Assert.True(new Vector3(2, 1, 1) == lamp.localScale);
        // Alpha goes from 0.2 toward 1, giving 0.6 at the centre; the tint halfway from clear
        // black to white is grey 0.5 with alpha 0.5.
        Assert.True(new Color(1, 0, 0, 0.6f) == alpha.sprites[0].color && new Color(0.5f, 0.5f, 0.5f, 0.5f) == tint.sprites[0].color);
        // The sprite under an inactive parent must still be updated.
        Assert.True(new Color(0, 1, 0, 0.5f) == hidden.color);
        Assert.Equal(0.5f, easy.sprites[0]._Alpha, 2);
        // The preset's range 0.2 to 0.4 gives 0.3 at the centre.
        Assert.Equal(0.3f, preset.sprite._Alpha, 2);
        body.velocity = new Vector2(5, 0);
        EngineHost.Step(20);
        body.position = Vector2.zero;
        EngineHost.Step(2);
        Assert.False(zone.entered);
        // Teleporting out to x 0 keeps the last scale of 3 from leaving the far side, while the
        // easy alpha goes back to 0.
        Assert.Equal(3f, lamp.localScale.x, 3);
        Assert.Equal(0f, easy.sprites[0]._Alpha, 3);
    }
}
