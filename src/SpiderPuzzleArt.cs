/*
 * Tints three sprite groups between humanColor and spiritColor for a puzzle. The group chosen by
 * SetActivePart follows the spirit-world flag through t, which Update raises or lowers at speed
 * per second. The group it replaced is pulled back toward humanColor through t1.
 */
using UnityEngine;

public class SpiderPuzzleArt : MonoBehaviour {
	
	public SpriteRenderer[] part1;
	public SpriteRenderer[] part2;
	public SpriteRenderer[] part3;

	public Color humanColor;
	public Color spiritColor;

	public float speed = 0.5f;

	private SpriteRenderer[] currentPart;

	private float t = 0;
	private float t1 = 0;
	private bool partChanged = false;

	private SpriteRenderer[] previousPart;

	// Use this for initialization
	void Start () {
		SetActivePart(0);
		SetColor(part1, humanColor);
		SetColor(part2, humanColor);
		SetColor(part3, humanColor);
	}

	void SetColor(SpriteRenderer[] sprites, Color color)
	{
		foreach (SpriteRenderer sprite in sprites)
		{
			sprite.color = color;
		}
	}

	// Update is called once per frame
	void Update () {

		if (MoosemanSpiritWorld.Instance.inSpiritWorld && t < 1)
		{
			ColorCurrentPart();
			t += speed * Time.deltaTime;
		}
		if (!MoosemanSpiritWorld.Instance.inSpiritWorld && t > 0)
		{
			ColorCurrentPart();
			t -= speed * Time.deltaTime;
		}
		if (partChanged && t1 < 1 && previousPart != null)
		{
			ColorPreviousPart();
			t1 += speed * Time.deltaTime;
		}
	}

	/// <summary>
	/// Both ramps restart at 0 on a switch. Id 0 maps to part3, 1 to part1, 2 to part2 and anything
	/// else to part1. Start selects 0.
	/// </summary>
	public void SetActivePart(int id)
	{
		t1 = 0;
		t = 0;
		partChanged = true;
		previousPart = currentPart;
		switch (id)
		{
			case 0:
				currentPart = part3;
				break;
			case 1:
				currentPart = part1;
				break;
			case 2:
				currentPart = part2;
				break;
			default:
				currentPart = part1;
				break;
		}
	}

	void ColorPreviousPart()
	{
		foreach (SpriteRenderer sprite in previousPart)
		{
			// Each step lerps from the current color, so the pull toward humanColor grows stronger
			// as t1 rises.
			sprite.color = Color.Lerp(sprite.color, humanColor, t1);
		}
	}
	void ColorCurrentPart()
	{
		foreach (SpriteRenderer sprite in currentPart)
		{
			sprite.color = Color.Lerp(humanColor, spiritColor, t);
		}
	}
}
