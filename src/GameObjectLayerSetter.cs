/*
 * A MonoBehaviour with no members, so it adds only its component type.
 */
using UnityEngine;

public class GameObjectLayerSetter : MonoBehaviour
{
}
