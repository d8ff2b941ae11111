// Stand-in for the 2D light component used by LightSFSpirit: a plain component holding the light's
// intensity, which the script fades in and out and reads back. Nothing is lit.
using UnityEngine;

public class SFLight : MonoBehaviour
{
    public float intensity = 1f;
}
