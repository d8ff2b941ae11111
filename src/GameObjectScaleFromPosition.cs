/*
 * While entered, lerps the target's local scale on the enabled axes by pvn.value and leaves
 * disabled axes as they are.
 */
using UnityEngine;

public class GameObjectScaleFromPosition : PVNBehaviour {

	public GameObject target;
	public bool useScaleX;
	public float startScaleX;
	public float endScaleX;
	public bool useScaleY;
	public float startScaleY;
	public float endScaleY;

	protected override void Interpolation() {
        if (pvn.entered) {
            Vector3 scale = target.transform.localScale;

            // Example: startScaleX 1, endScaleX 2 and value 0.5 give x 1.5.
            if (useScaleX) {
                scale.x = Mathf.Lerp(startScaleX, endScaleX, pvn.value);
            }

            if (useScaleY) {
                scale.y = Mathf.Lerp(startScaleY, endScaleY, pvn.value);
            }

            target.transform.localScale = scale;
        }
	}
}
