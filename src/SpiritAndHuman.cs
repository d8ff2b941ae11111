using UnityEngine;

/// <summary>
/// Tints a sprite between humanColor and spiritColor, starting with whichever color matches the
/// current world.
/// </summary>
public class SpiritAndHuman : MonoBehaviour {
	
	public Color humanColor;
	public Color spiritColor;
	private SpriteRenderer sprite;
	private float t = 0;

	public float speed = 0.4f;

	void Start()
	{
		sprite = GetComponent<SpriteRenderer>();
		if (MoosemanSpiritWorld.Instance.inSpiritWorld)
		{ 
			sprite.color = spiritColor;
		}
		if (!MoosemanSpiritWorld.Instance.inSpiritWorld)
		{
			sprite.color = humanColor;
		}
	}

	// Update is called once per frame
	void Update () {

		// t ramps toward 1 in the spirit world and toward 0 outside it. At speed 0.4 a full blend
		// takes 2.5 seconds. The lerp uses t before the step, so t can end slightly past 0 or 1.
		if (MoosemanSpiritWorld.Instance.inSpiritWorld && (t < 1) )
		{
            LerpColor();
			t += speed * Time.deltaTime;
		}
		if (!MoosemanSpiritWorld.Instance.inSpiritWorld && (t > 0))
		{
			LerpColor(); 
			t -= speed * Time.deltaTime;
		}
    }

    void LerpColor()
    {
        sprite.color = Color.Lerp(humanColor, spiritColor, t);
    }
}
