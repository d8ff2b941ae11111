/*
 * While the normalizer reports entered, sets the controller's max speed by linear blend: with
 * start 2 and end 6, a value of 0.5 gives 4.
 */
using UnityEngine;

public class MoosemanSpeedFromPosition : MonoBehaviour
{
	public float startSpeed;
	public float endSpeed;

	PositionValueNormalizer positionValueNormalizer;

	void Start()
	{
		positionValueNormalizer = GetComponent<PositionValueNormalizer>();
	}

	void Update()
	{
		if(positionValueNormalizer.entered)
			SingletonBehaviour<MoosmanController>.Instance.maxSpeed = Mathf.Lerp(startSpeed, endSpeed, positionValueNormalizer.value);
	}
}
