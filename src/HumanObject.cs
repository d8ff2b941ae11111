/*
 * An Incarnation for human-world objects that fades an optional EasySprite_Color component
 * together with the SpriteRenderer and registers itself with SpiritWorld on start.
 */
using UnityEngine;

public class HumanObject : Incarnation {
    EasySprite_Color easyColor;

    public bool clamp;
    public float minVal;
    public float maxVal;

    // Start is called before the first frame update
    protected override void Start() {
        easyColor = GetComponent<EasySprite_Color>();
        SingletonBehaviour<SpiritWorld>.Instance.RegisterHumanObject(this);
        base.Start();
    }


    protected override void SetColor(float alpha) {
        // With clamp set, the fade is held within minVal..maxVal; e.g. minVal 0.2 keeps the object
        // faintly visible when deactivated.
        if (clamp) {
            alpha = Mathf.Clamp(alpha, minVal, maxVal);
        }
        if (easyColor != null) {
            easyColor._Alpha = alpha;
        }
        Color c = sprite.color;
        c.a = alpha;
        sprite.color = c;
    }

    protected override Color GetColor() {
        // When EasySprite_Color is present, the fade follows that component's alpha rather than
        // the renderer's.
        if (easyColor != null) {
            return easyColor._Color;
        }
        return sprite.color;
    }
}
