/*
 * Runs a two-phase hazard once triggered. First a hint follows the camera horizontally for
 * hintDuration seconds. Then a scaled cloud appears beside it and drifts left until cloudDuration
 * passes. Both phases share one elapsed timer, which is zeroed at the handoff. A death callback
 * destroys whatever is left, re-arms the trigger and clears the timer.
 */
using UnityEngine;

public class VoipelCloudSpawner : TriggerBehaviour {
    public Transform spawnPoint;
    public float scaleCoeff;
    public float speed;
    public float xOffset;
    public float hintDuration;
    public float cloudDuration;

    public GameObject hintPrefab;
    public GameObject cloudPrefab;

    private GameObject hint;
    private GameObject cloud;
    private float elapsed;

    private void Start() {
        MoosemanDeath.Instance.SubscribeAction(ResetSpawner);
    }

    private void OnDestroy() {
        MoosemanDeath.Instance.UnsubscribeAction(ResetSpawner);
    }

    private void ResetSpawner() {
        DestroyLeftovers();
        ResetTrigger();
        elapsed = 0;
    }

    private void DestroyLeftovers() {
        if (hint != null) {
            Destroy(hint);
        }
        if(cloud != null) {
            Destroy(cloud);
        }
    }

    protected override void TriggerAction() {
        // worldPositionStays false keeps the prefab's local offset under spawnPoint.
        hint = Instantiate(hintPrefab, spawnPoint.transform, false);
    }

    private void SpawnCloud() {
        // The cloud is placed at the hint's current position plus xOffset, so a hint at x 12 with
        // xOffset 3 puts the cloud at x 15.
        cloud = Instantiate(cloudPrefab, spawnPoint.transform);
        Vector3 pos = hint.transform.position;
        pos.x += xOffset;
        cloud.transform.position = pos;
        Vector3 scale = cloud.transform.localScale;
        scale *= scaleCoeff;
        cloud.transform.localScale = scale;
    }

    private void Update() {
        if(hint != null) {
            elapsed += Time.deltaTime;
            Vector3 hintPosition = hint.transform.position;
            hintPosition.x = SmoothCamera2D.Instance.transform.position.x;
            hint.transform.position = hintPosition;
            // With hintDuration 2, the cloud appears about two seconds after the trigger fires.
            if(elapsed >= hintDuration) {
                SpawnCloud();
                Destroy(hint);
                elapsed = 0;
            }
        }
        if(cloud != null) {
            elapsed += Time.deltaTime;
            Vector3 cloudPosition = cloud.transform.position;
            // Moves left by speed units per second, whatever the camera does.
            cloudPosition.x -= Time.deltaTime * speed;
            cloud.transform.position = cloudPosition;
            if (elapsed >= cloudDuration) {
                Destroy(cloud);
            }
        }
    }
}
