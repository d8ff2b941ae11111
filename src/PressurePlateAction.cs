using UnityEngine;

public class PressurePlateAction : MonoBehaviour {
    public virtual void PressedAction() {
    }
}
