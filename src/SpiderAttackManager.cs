/*
 * Decides when a spider leg attacks. Once aware, it waits until the player is inside the trigger,
 * attackDelay seconds have passed and the player's y is above -2. It then starts the attack
 * routine and stops the spline walker. The routine's end, damage and the player's death reset the
 * timer to a negative value, which adds that many seconds before the next attack.
 */
using UnityEngine;

public class SpiderAttackManager : DoubleEndedTriggerBehaviour
{
    public Collider2D bounceTrigger;

    public SpiderAttackRoutine attackRoutine;

    public float attackDelay;

    private bool aware;

    private SpiderSplineWalker spiderSplineWalker;

    private float elapsed = 0;

    private bool stopped;

    // Start is called before the first frame update
    void Start()
    {
        spiderSplineWalker = GetComponent<SpiderSplineWalker>();
        // Registers with the death handler so each death pulls the leg back; OnDestroy removes the
        // registration.
        SingletonBehaviour<MoosemanDeath>.Instance.SubscribeAction(PauseAttack);
    }

    void OnDestroy()
    {
        SingletonBehaviour<MoosemanDeath>.Instance.UnsubscribeAction(PauseAttack);
    }

    void PauseAttack()
    {
        AttackStopped();
    }

    public void InflictDamage()
    {
        // A value of -3 makes the next attack wait 3 seconds longer than attackDelay.
        elapsed = -3;
        attackRoutine.ImmediateReverse();
    }

    public void StopAwareness()
    {
        // Once stopped, Update returns before the timer or any attack check.
        stopped = true;
        attackRoutine.enabled = false;
        attackRoutine.ImmediateReverse();
    }

    public void InitializeAwareness()
    {
        aware = true;
        GetComponent<Animator>().enabled = false;
        spiderSplineWalker.SetZeroPoint(spiderSplineWalker.movingElement.position);
        spiderSplineWalker.enabled = true;
        bounceTrigger.enabled = true;
    }

    public void AttackStopped()
    {
        bounceTrigger.GetComponent<SpiderCollisionHelper>().ResetTrigger();
        elapsed = -2;
        aware = true;
        spiderSplineWalker.enabled = true;
        attackRoutine.ImmediateReverse();
    }

    // Update is called once per frame
    void Update()
    {
        if(stopped)
        {
            return;
        }

        if (aware && entered && elapsed >= attackDelay)
        {
            if (SingletonBehaviour<MoosemanMarker>.Instance.transform.position.y > -2)
            {
                attackRoutine.InitializeAttack();
                spiderSplineWalker.enabled = false;
                aware = false;
            }
        }
        elapsed += Time.deltaTime;
    }
}
