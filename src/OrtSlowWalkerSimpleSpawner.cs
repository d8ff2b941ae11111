/*
 * Spawns pooled walkers at this transform on a random timer and prepares each one. SpawnOrt, which
 * derived spawners also use, takes an ort from the pool and drops it onto the ground below. It
 * then hides the ort's sprites, parents it, starts a random animation at a random point and gives
 * it a random scale.
 */
using System.Collections.Generic;
using UnityEngine;

public class OrtSlowWalkerSimpleSpawner : MonoBehaviour
{
    public OrtSlowWalkerPool pool;
    public Transform ortParent;
    
    public float spawnPeriodMax;
    public float spawnPeriodMin;
    public float xScaleMin;
    public float xScaleMax;
    public float yScaleMin;
    public float yScaleMax;
    
    public string[] animationNames;

    protected float currentSpawnPeriod;
    /// <summary>
    /// Starting above the zero spawn period makes the first Update spawn at once.
    /// </summary>
    protected float elapsed = 1;

    List<SpriteRenderer> sprites = new List<SpriteRenderer>();

    protected virtual void Update()
    {
        elapsed += Time.deltaTime;

        if(elapsed >= currentSpawnPeriod)
        {
            SpawnOrt(transform.position);
            currentSpawnPeriod = Random.Range(spawnPeriodMin, spawnPeriodMax);
            elapsed = 0;
        }
    }

    protected void SetBorders(GameObject ort, Transform leftBorder, Transform rightBorder)
    {
        OrtSlowWalkerPosition slowWalker = ort.GetComponent<OrtSlowWalkerPosition>();
        slowWalker.pool = pool;

        slowWalker.SetBorders(leftBorder, rightBorder);
    }

    private Vector3 SnapDown(Vector3 position)
    {
        float moosemanY = SingletonBehaviour<MoosemanMarker>.Instance.transform.position.y;
 
        // The ray starts 20 units above the character's height and reaches 25 down, so only ground
        // from 20 above to 5 below that height is found; on a miss the position is kept. A hit
        // puts the ort 2 units above the hit point, with z set to 0.
        Vector2 origin = new Vector2(position.x, moosemanY + 20);

        RaycastHit2D hit = Physics2D.Raycast(origin, Vector2.down, 25,
            (1 << Layers.GROUND) 
                | (1 << Layers.HUMAN_WORLD)
                | (1 << Layers.SPIRIT_WORLD)
                | (1 << Layers.GROUND_NON_M)
        );
        if(hit.collider != null) {
            position = new Vector3(position.x, hit.point.y + 2);
        }

        return position;    
    }

    protected GameObject SpawnOrt(Vector3 position)
    {
        var ort = pool.PopOrt();
        
        position = SnapDown(position);

        ort.transform.position = position;
        ort.transform.rotation = transform.rotation;

        // The list is reused between calls, and clearing it stops earlier orts' renderers from
        // being hidden again. Alpha 0 makes each new ort start invisible.
        sprites.Clear();
        MoosemanUtil.GetComponentsInChildrenRecursive(ort, sprites);
        foreach(SpriteRenderer sprite in sprites)
        {
            Color color = sprite.color;
            color.a = 0;
            sprite.color = color;
        }
        
        if(ortParent == null) {
            ort.transform.SetParent(transform, true);
        } else {
            ort.transform.SetParent(ortParent, true);
        }
        
        int randomAnimation = Random.Range(0, animationNames.Length);
        // A random start time keeps orts with the same animation from moving in step.
        ort.GetComponent<Animator>().Play(animationNames[randomAnimation], 0, Random.Range(0.0F, 1.0F));

        var randomXScale = Random.Range(xScaleMin, xScaleMax);
        var randomYScale = Random.Range(yScaleMin, yScaleMax);
        
        var rescaler = ort.GetComponent<GameObjectRescaler>();
        rescaler.x = randomXScale;
        rescaler.y = randomYScale;
        rescaler.Rescale();
        
        return ort;
    }
}
