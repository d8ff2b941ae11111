/*
 * Every frame sets the sibling EasySprite_Color alpha to a fresh random value between min and max,
 * which makes the sprite flicker.
 */
using UnityEngine;

public class EasyColorAlphaRandomizer : MonoBehaviour
{
    public float min, max;

    private EasySprite_Color color;

    void Start()
    {
        color = GetComponent<EasySprite_Color>();
    }

    // Update is called once per frame
    void Update ()
    {
        color._Alpha = Random.Range(min, max);
	}
}
