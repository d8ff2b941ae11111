using UnityEngine;

/// <summary>
/// Bounces a spline-walking chud off a force field. On trigger it plays the collision effect and
/// particles at the walker, reverses the walker and delays it by bounceDelay. A KillSpawn on this
/// object is cached only if it is enabled at Start. It is switched off on trigger and re-enabled
/// once Update has counted triggerDelay seconds, which also clears triggered.
/// </summary>
public class SplineChudBounceTrigger : TriggerForceFieldBehaviour
{
    public SplineChudSounds sounds;

    public SplineWalker splineWalker;

    public ParticleSystem bounceParticles;

    public float bounceDelay;
    public float triggerDelay;
    
    public float progress = 0f;

    private float elapsed;

    private KillSpawn killSpawn;

    private void Start()
    {
        if (GetComponent<KillSpawn>() != null && GetComponent<KillSpawn>().enabled)
        {
            killSpawn = GetComponent<KillSpawn>();

        }
    }

    protected override void TriggerAction(Collider2D other)
    {
        if (killSpawn != null)
        {
            killSpawn.enabled = false;
        }


        ForceFieldCollision.Instance.Play(transform.position, false);

        bounceParticles.transform.position = splineWalker.transform.position;
        bounceParticles.Play();

        splineWalker.Reverse();
        splineWalker.SetDelay(bounceDelay);
    }

    private void Update()
    {
        if (triggered)
        {
            elapsed += Time.deltaTime;
        }

        if (elapsed >= triggerDelay)
        {
            elapsed = 0;
            triggered = false;
            if (killSpawn != null)
            {
                killSpawn.enabled = true;
            }
        }
    }
}
