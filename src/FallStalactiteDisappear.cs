/*
 * Fades every sprite's alpha linearly over lifeTime, then destroys parent; lifeTime 2 gives 0.5
 * alpha per second.
 */
using UnityEngine;

public class FallStalactiteDisappear : MonoBehaviour {
	
	public GameObject parent;
	public SpriteRenderer[] sprites;
	public float lifeTime;
	float speed;
	float elapsed;

	void Start ()
	{
		// The rate assumes sprites start at alpha 1 so they reach 0 exactly at lifeTime.
		speed = 1 / lifeTime;
	}

	void Update () 
	{
		elapsed += Time.deltaTime;

		foreach(var sprite in sprites) 
		{
			Color color = sprite.color;
			color.a -= speed * Time.deltaTime;
			sprite.color = color;
		}

		if(elapsed >= lifeTime)
		{
			Destroy(parent);
		}
	}
}
