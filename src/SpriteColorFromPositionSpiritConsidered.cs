/*
 * The spirit counterpart of the human fade. It registers with SpiritWorld as a spirit and starts
 * spiritSprite at alpha 0. Each frame the base UpdateColor runs unless InCenter is set. While the
 * normalizer is entered, the alpha follows its value from minAlpha to 1, or the reverse if inverse
 * is set, but only while the mooseman is in the spirit world.
 */
using UnityEngine;

[RequireComponent(typeof(PositionValueNormalizer))]
public class SpriteColorFromPositionSpiritConsidered : Incarnation {
    public float minAlpha;
    public bool inverse;
    public SpriteRenderer spiritSprite;

    private PositionValueNormalizer positionValueNormalizer;

	public bool InCenter{get;set;}
	protected override void Start () {
        SingletonBehaviour<SpiritWorld>.Instance.RegisterSpirit(this);

        positionValueNormalizer = GetComponent<PositionValueNormalizer>();
        SetColor(0);
        // With inverse, a value of 1 makes Lerp(1, minAlpha, value) start at minAlpha.
        if(inverse) {
            positionValueNormalizer.value = 1;
        }
    }

    protected override void SetColor(float alpha) {
        Color c = spiritSprite.color;
        c.a = alpha;
        spiritSprite.color = c;
    }

    protected override Color GetColor() {
        return spiritSprite.color;
    }
    
    // Update is called once per frame
    void Update () {
		if(!InCenter) {
			UpdateColor();
		}
        if(positionValueNormalizer.entered) {
            this.UpdateColorFromPosition();
        }
    }
    
    private void UpdateColorFromPosition() {
        float alpha = inverse?Mathf.Lerp(1, minAlpha, positionValueNormalizer.value):Mathf.Lerp(minAlpha, 1, positionValueNormalizer.value);
        bool spiritWorld = SingletonBehaviour<MoosemanSpiritWorld>.Instance.inSpiritWorld;
        if(!spiritWorld)return;
        // A target more than 0.1 above the current alpha is ignored. From 0, the first accepted
        // rise is to at most 0.1; lower targets always apply.
        if(alpha-spiritSprite.color.a>0.1f)return;
        Color newColor = spiritSprite.color;
        newColor.a = alpha;
        spiritSprite.color = newColor;
    }
}
