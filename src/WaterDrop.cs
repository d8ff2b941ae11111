/*
 * Loops a drip. The drop creeps down slowly for creepDistance below its start, then falls with
 * growing speed. Below killY it snaps back to the start, resets its speed and plays the drip
 * sound.
 */
using UnityEngine;

public class WaterDrop : MonoBehaviour {

	public float creepSpeed;
	public float creepDistance;
	
	public float fallSpeed;
	public float fallAcceleration;
	
	public float killY;

	public AudioSource waterDrop;

	private Vector3 startPosition;
	private float currentSpeed;
	
	// Use this for initialization
	void Awake () {
		this.startPosition = this.transform.localPosition;
		this.currentSpeed = fallSpeed;
	}
	
	// Update is called once per frame
	void Update () {
		
		float y = this.transform.localPosition.y;
		float baseY = startPosition.y;
		// With start y 2 and creepDistance 0.5, the drop creeps until y reaches 1.5, then
		// accelerates from fallSpeed.
		if(y>baseY-creepDistance) {
			y-=creepSpeed*Time.deltaTime;
		} else {
			currentSpeed+=fallAcceleration*Time.deltaTime;
			y -=currentSpeed*Time.deltaTime;
		}
		this.transform.localPosition = new Vector3(this.transform.localPosition.x, y, this.transform.localPosition.z);
		if(y<killY) {
			this.transform.localPosition = startPosition;
			currentSpeed =fallSpeed;
			waterDrop.Play();
		}
	}
}
