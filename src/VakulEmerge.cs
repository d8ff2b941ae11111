using UnityEngine;

/// <summary>
/// ScareHare turns the referenced hare around and calls its Run with 2.
/// </summary>
public class VakulEmerge : MonoBehaviour
{

    public Hare hare;

    private void ScareHare()
    {
        hare.Flip();
        hare.Run(2);
    }
}
