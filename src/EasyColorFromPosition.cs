using UnityEngine;

public class EasyColorFromPosition : MonoBehaviour
{
    public EasySprite_Color[] sprites;

    private PositionValueNormalizer psv;

	// Use this for initialization
	void Start ()
    {
        psv = GetComponent<PositionValueNormalizer>();
    }
	
	// Update is called once per frame
	void Update ()
    {
	    foreach(EasySprite_Color sprite in sprites)
        {
            sprite._Alpha = 1 - psv.value;
        }
	}
}
