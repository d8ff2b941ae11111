using UnityEngine;

public class SpriteAlphaRandomizer : MonoBehaviour {
	public float min;
	public float max;

    private SpriteRenderer sprite;
    
    // Use this for initialization
    void Start () {
        sprite = GetComponent<SpriteRenderer>();
    }
    
    // Update is called once per frame
    void Update () {
        // A new alpha between min and max every frame makes a flicker. RGB is unchanged.
        sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b,Random.Range(min, max)); 
    }
}
