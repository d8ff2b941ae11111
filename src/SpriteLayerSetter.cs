/*
 * Holds sprite renderers, a color and a layer number, with no behaviour of its own.
 */
using UnityEngine;

public class SpriteLayerSetter : MonoBehaviour
{
	public SpriteRenderer[] sprites;
	public Color color;
	public int layerNum;
}
