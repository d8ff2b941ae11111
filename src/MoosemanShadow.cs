/*
 * Each frame, keeps a shadow sprite at the MoosemanMarker position minus xOffset and yOffset. On
 * Awake it hands itself to the scene's IdleAnimationStarter, which must exist.
 */
using UnityEngine;

public class MoosemanShadow : SingletonBehaviour<MoosemanShadow>
{
	Animator    animator;

    public float xOffset;
    public float yOffset;

	public Animator Animator
	{
		get
		{
			if (animator == null) {
				animator = GetComponent<Animator> ();
			}
			
			return animator;
		}
	}

	void Awake()
	{
		var idleAnimationStarter = FindObjectOfType<IdleAnimationStarter>();

		idleAnimationStarter.shadow = this;
	}

	void Update()
	{
        Vector3 resultPos = SingletonBehaviour<MoosemanMarker>.Instance.transform.position;
        resultPos.x -= xOffset;
        resultPos.y -= yOffset;

        transform.position = resultPos;
	}
}
