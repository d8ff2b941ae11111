/*
 * An Incarnation that registers with SpiritWorld as a human object and fades humanSprite's alpha.
 * It starts at alpha 0. Each frame the base UpdateColor runs unless InCenter is set. While the
 * normalizer is entered, alpha follows its value between minAlpha and 1, reversed if inverse is
 * set, but only outside the spirit world.
 */
using UnityEngine;


[RequireComponent(typeof(PositionValueNormalizer))]
public class SpriteColorFromPositionHumanConsidered : Incarnation {
    public float minAlpha;
    public bool inverse;
    public SpriteRenderer humanSprite;

    private PositionValueNormalizer positionValueNormalizer;

	public bool InCenter{get;set;}
	protected override void Start () {
		SingletonBehaviour<SpiritWorld>.Instance.RegisterHumanObject(this);

        positionValueNormalizer = GetComponent<PositionValueNormalizer>();
		SetColor(0);
		if(inverse) {
			// inverse starts the value at 1, so the reversed lerp begins at minAlpha.
			positionValueNormalizer.value = 1;
		}
    }

	protected override void SetColor(float alpha) {
		Color c = humanSprite.color;
		c.a = alpha;
		humanSprite.color = c;
	}

	protected override Color GetColor() {
		return humanSprite.color;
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
		if(spiritWorld)return;
		// Blocks rises of more than 0.1 in one step. From 0.2, a target of 0.5 is skipped and 0.25
		// is applied; decreases always apply.
		if(alpha-humanSprite.color.a>0.1f)return;
		Color newColor = humanSprite.color;
		newColor.a = alpha;
		humanSprite.color = newColor;
		
    }
}
