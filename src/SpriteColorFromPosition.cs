/*
 * Tints the listed sprites with a colour blended from startColor to endColor by the
 * PositionValueNormalizer value. It updates only while entered is set, so the last colour stays
 * once that clears.
 */
using UnityEngine;


/// <summary>
/// RequireComponent makes Unity add a PositionValueNormalizer, so the GetComponent in Start finds
/// one.
/// </summary>
[RequireComponent(typeof(PositionValueNormalizer))]
public class SpriteColorFromPosition : MonoBehaviour {
    public SpriteRenderer[] sprites;
    public Color startColor;
    public Color endColor;

    private PositionValueNormalizer positionValueNormalizer;

    // Use this for initialization
    void Start () {
        positionValueNormalizer = GetComponent<PositionValueNormalizer>();
    }
    
    // Update is called once per frame
    void Update () {
        if(positionValueNormalizer.entered) {
            // Each channel is blended separately, alpha included. Halfway between opaque red and
            // transparent blue gives (0.5, 0, 0.5, 0.5).
            float r = Mathf.Lerp(startColor.r, endColor.r, positionValueNormalizer.value);
            float g = Mathf.Lerp(startColor.g, endColor.g, positionValueNormalizer.value);
            float b = Mathf.Lerp(startColor.b, endColor.b, positionValueNormalizer.value);
            float a = Mathf.Lerp(startColor.a, endColor.a, positionValueNormalizer.value);
            Color col = new Color(r, g, b, a);
            foreach(SpriteRenderer sprite in sprites) {
                sprite.color = col;
            }
        }
    }
}
