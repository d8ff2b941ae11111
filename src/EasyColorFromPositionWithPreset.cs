using UnityEngine;

public class EasyColorFromPositionWithPreset : MonoBehaviour
{
    public float start, end;
    public EasySprite_Color sprite;
    private PositionValueNormalizer pvn;

	// Use this for initialization
	void Start ()
    {
        pvn = GetComponent<PositionValueNormalizer>();
    }
	
	// Update is called once per frame
	void Update ()
    {
	    if(pvn.entered)
        {
            sprite._Alpha = Mathf.Lerp(start, end, pvn.value);
        }
	}
}
