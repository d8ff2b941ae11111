using UnityEngine;

public class CarvingSpriteAlpha : MonoBehaviour {

    private ButtonMasher buttonMasher;
    private SpriteRenderer spriteRenderer;

	// Use this for initialization
	void Start () {
        buttonMasher = GetComponent<ButtonMasher>();
        spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        Color color = spriteRenderer.color;
        spriteRenderer.color = new Color(color.r, color.g, color.b, buttonMasher.currentEnergy);
    }
}
