using UnityEngine;

public class ForceFieldSpirit : MonoBehaviour
{
}
