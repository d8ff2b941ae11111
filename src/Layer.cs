/*
 * Serializable pair of a GameObject and a color.
 */
using UnityEngine;

[System.Serializable]
public class Layer
{
    public GameObject gameObject;
    public Color color;
}
