/*
 * Fades an object in while activated and out while deactivated, changing alpha by alphaSpeed per
 * second and clamping it to 0..1. Subclasses override GetColor and SetColor to redirect where
 * alpha is read and written; UpdateColor reads first, then writes.
 */
using UnityEngine;

public class Incarnation : MonoBehaviour {
    protected SpriteRenderer sprite;

    public GameObject physics;
    public float alphaSpeed;
    protected bool activated = false;
    public bool ignoreParentSpeed;

    /// <summary>
    /// Awake calls Start so the sprite is cached before other components start; Unity still calls
    /// Start again later.
    /// </summary>
    private void Awake() {
        Start();
    }

    protected virtual void Start() {
        sprite = GetComponent<SpriteRenderer>();
    }

    public void Activate() {
        activated = true;
    }

    public void Deactivate() {
        activated = false;
    }

    protected virtual void SetColor(float colorAlpha) {
        SetSpriteColor(sprite, colorAlpha);
    }

    protected static void SetSpriteColor(SpriteRenderer sr, float colorAlpha) {
        Color c = sr.color;
        c.a = colorAlpha;
        sr.color = c;
    }

    protected virtual Color GetColor() {
        return sprite.color;
    }

    protected virtual void UpdateColor() {
        Color currentColor = GetColor();
        if (activated) {
            if (currentColor.a < 1.0f) {
                // E.g. alpha 0.5, alphaSpeed 2 and a 0.1 s frame give 0.7; no write happens once
                // alpha reaches 1, and fading out stops writing at 0.
                float alpha = Mathf.Clamp01(currentColor.a + alphaSpeed * Time.deltaTime);
                SetColor(alpha);
            }
        }
        if (!activated) {
            if (currentColor.a > 0.0f) {
                float alpha = Mathf.Clamp01(currentColor.a - alphaSpeed * Time.deltaTime);
                SetColor(alpha);
            }
        }
    }

    // Update is called once per frame
    void Update() {
        UpdateColor();
    }
}
