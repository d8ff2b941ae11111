// Stand-in for the sprite colouring and waving components the scripts use (LayerColoring,
// HumanObject, HumanGrassObject, SimpleSpiritEasyColor, EasyColor*, GrassWave): plain components
// holding the tint the scripts set and read. _Alpha is the alpha of _Color (HumanObject and
// HumanGrassObject fade by writing _Alpha and reading _Color.a back). RecreateMaterial takes the
// current tint into the sprite's material (MaterialColor). Nothing is drawn.
using UnityEngine;

/// <summary>What both tint components hold (stand-in only).</summary>
public abstract class EasySpriteTint : MonoBehaviour
{
    public Color _Color = Color.white;

    /// <summary>The tint's alpha.</summary>
    public float _Alpha
    {
        get => _Color.a;
        set => _Color.a = value;
    }

    /// <summary>The tint the material was last built with.</summary>
    public Color MaterialColor { get; private set; } = Color.white;

    public void RecreateMaterial()
    {
        MaterialColor = _Color;
    }
}

/// <summary>Tints a sprite.</summary>
public class EasySprite_Color : EasySpriteTint { }

/// <summary>Tints a grass sprite (which also sways).</summary>
public class EasySprite_Grass : EasySpriteTint { }

/// <summary>Waves a sprite; AutoPlaySpeedX is the speed of the wave along x.</summary>
public class EasySprite_Wave : MonoBehaviour
{
    public float AutoPlaySpeedX;
}
