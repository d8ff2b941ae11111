using UnityEngine;

public class SimpleMovementBehaviour : MonoBehaviour
{
	public Transform target;
	public float xSpeed;
	public float ySpeed;

	// Use this for initialization
	void Start ()
	{
		if(target == null)
			target = transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		var position = target.position;
		position.x += Time.deltaTime * xSpeed;
		position.y += Time.deltaTime * ySpeed;
		target.position = position;
	}
}
