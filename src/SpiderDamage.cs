/*
 * Shows the spider being hurt and defeated. InflictDamage whitens one retina and plays damage
 * animations, particles and a shake, and it makes every attack manager pull back and wait longer.
 * PuzzleSolved stops all attacks and makes the floors and tusks fully opaque. It also puts the
 * ground objects on the both-worlds layer and plays the end animation, sounds and exit.
 * ResetDamage turns all retinas red again.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpiderDamage : MonoBehaviour
{
    public SpriteRenderer[] retinas;

    public Animator bigSpiderAnimator;
    public Animator headAnimator;

    public SpiderAttackManager[] attackManagers;

    public GameObject damageParticles;

    public GameObject[] grounds;

    public HumanObject[] tusks;

    public Animator endAnimator;

    public GameObject exit;

    public Animator soundAnimator;
    
    public GameObject spiritFloor;
    public GameObject humanFloor;
    
    public AudioSource spiderDies;

    private List<ParticleSystem> particles = new List<ParticleSystem>();

    public void ResetDamage()
    {
        foreach (SpriteRenderer spriteRenderer in retinas)
        {
            spriteRenderer.color = Color.red;
        }
    }

    private void PlayParticleEffect()
    {
        // The list is reused, and clearing it keeps it from collecting the same particle systems
        // twice.
        particles.Clear();
        MoosemanUtil.GetComponentsInChildrenRecursive(damageParticles, particles);

        foreach (var particle in particles)
        {
            particle.Play();
        }

    }

    public void PuzzleSolved()
    {
        // Steam Achievement
        SteamAchievements.GetAchievement(SteamAchievementNames.ACHIEVEMENT_7);

        SingletonBehaviour<CameraShake>.Instance.Shake(0.15f, 0.001f);

        spiderDies.Play();
        foreach (var ground in grounds)
        {
            ground.layer = Layers.BOTH_WORLDS;
        }

        var humanSprites = humanFloor.GetComponentsInChildren<SpriteRenderer>();
        

        foreach(var sprite in humanSprites)
        {
            Color humanColor = sprite.color;
            humanColor.a = 1;
            sprite.color = humanColor;
            
            // Each human floor sprite is set to full alpha and its HumanObject component is
            // destroyed. The spirit floor below gets the same treatment with SimpleSpirit.
            Destroy(sprite.GetComponent<HumanObject>());
        }
        
        var spiritSprites = spiritFloor.GetComponentsInChildren<SpriteRenderer>();
        
        foreach(var sprite in spiritSprites)
        {
            Color spiritColor = sprite.color;
            spiritColor.a = 1;
            sprite.color = spiritColor;
            
            Destroy(sprite.GetComponent<SimpleSpirit>());
        }
        
        foreach (var tusk in tusks)
        {
            // Tusks keep their component but have it disabled, then are made opaque.
            tusk.enabled = false;
            SpriteRenderer sprite = tusk.GetComponent<SpriteRenderer>();

            Color color = sprite.color;
            color.a = 1.0F;
            sprite.color = color;

        }

        foreach (SpiderAttackManager manager in attackManagers)
        {
            manager.StopAwareness();
        }

        PlayParticleEffect();

        bigSpiderAnimator.SetTrigger("End");
        soundAnimator.enabled = true;
        exit.SetActive(true);
    }

    public void InflictDamage(int iteration)
    {
        // Iteration selects the retina: 0 for the first correct combination and 1 for the second.
        retinas[iteration].color = Color.white;
        headAnimator.SetTrigger("Damage");
        bigSpiderAnimator.SetTrigger("Damage");

        foreach (SpiderAttackManager manager in attackManagers)
        {
            manager.InflictDamage();
        }

        SingletonBehaviour<CameraShake>.Instance.Shake(0.15f, 0.001f);

        PlayParticleEffect();
    }

}
