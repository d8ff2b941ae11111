// Stand-in for the sprite dissolve effect component used by SpiritHeadman: a plain component holding
// how far the sprite is dissolved (0 whole, 1 gone). Nothing is drawn.
using UnityEngine;

namespace SpriteColorFX
{
    public class SpriteColorDissolve : MonoBehaviour
    {
        public float dissolveAmount;
    }
}
