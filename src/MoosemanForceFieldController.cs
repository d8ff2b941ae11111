/*
 * Toggles the player's force field. While the field is active its colliders are enabled, an
 * animator trigger fires and a looping sound fades in. Update toggles the field when the
 * force-field button is released, and Collide turns it off. OnEnableForceField subscribers are
 * notified just before the field switches on.
 */
using UnityEngine;

public class MoosemanForceFieldController : SingletonBehaviour<MoosemanForceFieldController>
{
    public ForceFieldHuman forceFieldHuman;
    public ForceFieldSpirit forceFieldSpirit;
    public GameObject forceFieldCollidersContainer;

    public float changeWaitSec = .1f;

    public AudioSource enableSound;

    public MoosemanForceFieldSound fieldSound;

    public bool canBeUsed = true ;

    public Collider2D[] colliders;
    public IdleAnimationStarter idleAnimation;

    Animator animator;

    float elapsed;
    bool pressed;

    public bool ForceFieldActivated { get; set; }

    public delegate void EnableForceFieldAction();

    public event EnableForceFieldAction OnEnableForceField;

    void Start()
    {
        // The colliders start in step with whether the player begins in the spirit world.
        if(SingletonBehaviour<MoosemanSpiritWorld>.Instance.inSpiritWorld)
            CollidersSetActive(true);
        else
            CollidersSetActive(false);

        animator = GetComponent<Animator>();
    }

    void EnterSpiritWorld()
    {
        EnableForceField();
    }

    void ExitSpiritWorld()
    {
        DisableForceField();
    }

    public void Collide()
    {
        DisableForceField();
    }

    void DisableForceField()
    {
        ForceFieldActivated = false;
        CollidersSetActive(false);

        animator.SetTrigger("DisableField");
        fieldSound.Stop();
    }

    void EnableForceField()
    {
        if (OnEnableForceField != null)
            OnEnableForceField();

        ForceFieldActivated = true;
        CollidersSetActive(true);

        animator.SetTrigger("EnableField");

        enableSound.Play();
        fieldSound.Play();
    }

    void CollidersSetActive(bool val)
    {
        for (int i = 0; i < colliders.Length; i++)
        {
            colliders[i].enabled = val;
        }
    }

    /// <summary>
    /// The on/off state is read from the first collider. colliders therefore needs at least one
    /// entry, and CollidersSetActive keeps all entries in step.
    /// </summary>
    bool ForceFieldEnabled()
    {
        return colliders[0].enabled;
    }

    void Update()
    {
        if (!canBeUsed)
            return;

        // Both checks arm the toggle on a press made at least changeWaitSec after the last change,
        // whatever the current state. With 0.1, a press within 0.1 s of a toggle is ignored.
        if (InputManager.ForceFieldPressed() && !ForceFieldEnabled() && elapsed >= changeWaitSec)
        {
            pressed = true;
        }

        if (InputManager.ForceFieldPressed() && ForceFieldEnabled() && elapsed >= changeWaitSec)
        {
            pressed = true;
        }

        // The toggle happens on release. Clearing pressed stops the second block below from
        // undoing the change in the same frame.
        if (pressed && !ForceFieldEnabled())
        {
            if (!InputManager.ForceFieldPressed())
            {
                EnableForceField();
                elapsed = 0;
                pressed = false;
            }
        }

        if (pressed && ForceFieldEnabled())
        {
            if (!InputManager.ForceFieldPressed())
            {
                DisableForceField();
                elapsed = 0;
                pressed = false;
            }
        }

        elapsed += Time.deltaTime;
    }
}
