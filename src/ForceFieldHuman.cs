using UnityEngine;

public class ForceFieldHuman : MonoBehaviour
{
}
