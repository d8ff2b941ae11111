/*
 * Moves every listed collider object onto the spirit layer when the Mooseman enters the spirit
 * world and back to the human layer when he leaves. It uses callbacks registered with
 * MoosemanSpiritWorld at start.
 */
using UnityEngine;

public class LizardWorldChange : MonoBehaviour
{
    public GameObject[] colliderObjects;

    public SingleUnityLayer humanLayer;
    public SingleUnityLayer spiritLayer;

    // Start is called before the first frame update
    void Start()
    {
        SingletonBehaviour<MoosemanSpiritWorld>.Instance.SubscribeToSpiritWorld(OnSpiritWorldEnter, OnSpiritWorldExit);
    }

    private void OnSpiritWorldEnter()
    {
        SetLayer(spiritLayer);
    }

    private void SetLayer(SingleUnityLayer layer)
    {
        foreach(var colliderObject in colliderObjects)
        {
            // Setting layer affects only that object; its children keep their own layers.
            colliderObject.layer = layer.LayerIndex;
        }
    }

    private void OnSpiritWorldExit()
    {
        SetLayer(humanLayer);
    }
}
