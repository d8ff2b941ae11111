/*
 * Copies orderNum into sprite.sortingOrder, truncated, so 2.7 becomes 2.
 */
using UnityEngine;

public class VorsaEmergeAnimationUtil : MonoBehaviour {
    public SpriteRenderer sprite;
    public float orderNum;

    public void SetOrder() {
        sprite.sortingOrder = (int)orderNum;
    }
}
