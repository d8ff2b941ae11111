/*
 * When the lizard hits the force field, it plays the collision effects and disables its collider,
 * kill spawn, spline attack and spirit scripts. It also triggers the Dead animation, receives an
 * impulse, and starts fading its spirit sprites. ResetLizard, registered through
 * MoosemanDeath.SubscribeAction, re-enables those components and stops the fade.
 */
using UnityEngine;


public class LizardJumpDisappear : MonoBehaviour
{
    public BoxCollider2D boxCollider;
    public KillSpawn killSpawn;
    public Animator animator;
    public Rigidbody2D rb;
    public Vector2 force;
    public WolfSplineAttack wolfSplineAttack;
    public ParticleSystem bounceParticles;

    public SpriteRenderer[] spiritSprites;
    private bool disappear = false;

    private void Start()
    {
        // From here on, each action MoosemanDeath runs will also reset this lizard.
        SingletonBehaviour<MoosemanDeath>.Instance.SubscribeAction(ResetLizard);
    }

    private void ResetLizard()
    {
        disappear = false;
        boxCollider.enabled = true;
        killSpawn.enabled = true;
        wolfSplineAttack.enabled = true;
        for (int i = 0; i < spiritSprites.Length; ++i)
        {
            spiritSprites[i].gameObject.GetComponent<SimpleSpirit>().enabled = true;
        }
    }

    private void OnCollisionEnter2D(Collision2D coll) {
        if (MoosemanUtil.IsForceField(coll.collider)) {
            for (int i = 0; i < spiritSprites.Length; ++i) {
                disappear = true;
                spiritSprites[i].gameObject.GetComponent<SimpleSpirit>().enabled = false;
            }

            // The first contact point, flattened to z 0, places both the shared collision effect
            // and the optional particles.
            Vector3 point = new Vector3(coll.contacts[0].point.x, coll.contacts[0].point.y, 0);
            SingletonBehaviour<ForceFieldCollision>.Instance.Play(point);
            if (bounceParticles != null) {
                bounceParticles.transform.position = point;
                bounceParticles.Play();
            }

            boxCollider.enabled = false;
            killSpawn.enabled = false;
            animator.SetTrigger("Dead");
            wolfSplineAttack.enabled = false;
            rb.AddForce(force, ForceMode2D.Impulse);
        }
    }

    void Update()
    {
        if (disappear)
        {
            for (int i = 0; i < spiritSprites.Length; ++i)
            { 
                Color c = spiritSprites[i].color;
                // Alpha drops by 0.4 per second, so a fully opaque sprite reaches zero after 2.5
                // s.
                c.a -= 0.4f * Time.deltaTime;
                spiritSprites[i].color = c;
            }
        }
    }
}
