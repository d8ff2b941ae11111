/*
 * Runs a fixed series of scares. After a random wait it spawns a spider prefab beside the mooseman
 * with its x scale set by the mooseman's facing, keeps it for scareTime, then destroys it and
 * waits again. elapsed times the wait, scareElapsed times the current scare, and scaring marks
 * which phase is active. When the scares run out it activates finalConverge and destroys itself.
 */
using UnityEngine;

public class SpiderScarer : MonoBehaviour {
	public GameObject spiderPrefab;
	public float scareWaitTime;
	public float scareTime;
	public float xOffset;
	public float yOffset;
	
	public int numberOfScares;
	
	public GameObject finalConverge;
	
	
	private MoosemanMarker mooseman;
	private float elapsed;
	private float scareElapsed;
	private float nextScareTime;
	private GameObject scareInstance;
	private bool scaring;
	private int scareCount;
	

	// Use this for initialization
	void Start () {
		mooseman = SingletonBehaviour<MoosemanMarker>.Instance;
		// The first wait is doubled: scareWaitTime 2 gives a first wait of 4 to 8 seconds, and
		// later waits of 2 to 4.
		nextScareTime = CalcNextScareTime()*2;
	}

	private float CalcNextScareTime() {
		return scareWaitTime+Random.Range(0f,scareWaitTime);
	}

	private float CalcX() {
		if(mooseman.transform.localScale.x>0) {
			return mooseman.transform.position.x+xOffset;
		} else {
			return mooseman.transform.position.x-xOffset;
		}
	}
	
	// Update is called once per frame
	void Update () {
		elapsed+=Time.deltaTime;
		
		if(elapsed>=nextScareTime && !scaring) {
			scareCount++;
			// The count goes up before this check, so numberOfScares 3 gives three scares, and the
			// fourth expired wait ends the sequence.
			if(scareCount>numberOfScares) {
				finalConverge.SetActive(true);
				Destroy(gameObject);
				return;
			}
			scaring = true;
			nextScareTime = CalcNextScareTime();
			elapsed =0;
			scareElapsed = 0;
			CreateScare();
		}

		if(scaring)
			scareElapsed += Time.deltaTime;
		
		if(scaring && scareElapsed>=scareTime) {
			Destroy(scareInstance);
			// Resetting here measures the next wait from the end of the scare, not its start.
			elapsed =0;
			scaring = false;
		}
	}

	private void CreateScare() {
		Vector3 position = new Vector3(CalcX(), mooseman.transform.position.y+yOffset, mooseman.transform.position.z);
		scareInstance = Instantiate(spiderPrefab, position, Quaternion.identity);
		float scaleX = CalcScaleX(scareInstance.transform.localScale.x);
		scareInstance.transform.localScale = new Vector3(scaleX, scareInstance.transform.localScale.y, scareInstance.transform.localScale.z);
		scareInstance.transform.parent = this.transform;
	}
	private float CalcScaleX(float scaleX) {
		// Negates the prefab's x scale when the mooseman's x scale is positive, otherwise keeps
		// it.
		if(mooseman.transform.localScale.x>0) {
			return scaleX*-1;
		} else {
			return scaleX;
		}
	}

}
