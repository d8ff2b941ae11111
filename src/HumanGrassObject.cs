/*
 * An Incarnation whose fade drives the alpha of an EasySprite_Grass component; it registers itself
 * with SpiritWorld on start.
 */
using UnityEngine;

public class HumanGrassObject : Incarnation {
    EasySprite_Grass easyGrass;
    // Start is called before the first frame update
    protected override void Start() {
        easyGrass = GetComponent<EasySprite_Grass>();
        SingletonBehaviour<SpiritWorld>.Instance.RegisterHumanObject(this);
        base.Start();
    }


    protected override void SetColor(float alpha) {
        // Only alpha is written here, and GetColor reads it back from the same grass component.
        easyGrass._Alpha = alpha;
    }

    protected override Color GetColor() {
        return easyGrass._Color;
    }
}
