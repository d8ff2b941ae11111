using UnityEngine;

public class HairSpiritMovement : MonoBehaviour {
    public float speed = 1.0f;

    private Vector3 target;

    private void Awake() {
        target = transform.position;
    }

    public void SetTarget(Vector3 newTarget) {
        target = new Vector3(newTarget.x, newTarget.y, transform.position.z);
    }

    void Update() {
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
    }
}
