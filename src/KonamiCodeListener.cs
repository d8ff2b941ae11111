/*
 * Handles a SendMessage call named Konami by tinting the spirit head marker's sprite red.
 */
using UnityEngine;

public class KonamiCodeListener : MonoBehaviour
{
    void Konami()
    {
        FindObjectOfType<MoosemanSpiritHeadMarker>().GetComponent<SpriteRenderer>().color = Color.red;
    }
}
