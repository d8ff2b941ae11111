using UnityEngine;

public class RitualBehaviourBase : MonoBehaviour {
}
