// Stand-in for the object highlighting asset: SpiritHeadman imports its namespace and uses none of
// its members, so only the namespace's highlighter component is declared, with no behaviour.
using UnityEngine;

namespace HighlightingSystem
{
    public class Highlighter : MonoBehaviour
    {
    }
}
