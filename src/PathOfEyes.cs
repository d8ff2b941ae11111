/*
 * Every spawnTime seconds, if the mooseman has moved beyond positionTolerance since the last
 * spawn, spawns a random number of eye prefabs in a column beside it. Each eye gets a random
 * uniform scale and is parented to this object. The column runs from y 0 to MAX_Y in equal bands,
 * one eye in each band.
 */
using UnityEngine;

public class PathOfEyes : MonoBehaviour {

	public GameObject eyePrefab;
	public float spawnTime;

	public float xOffset;
	public float xRandom;

	public int minEyePerDistance;
	public int maxEyePerDistance;

	public float positionTolerance;

	public float minScale;
	public float maxScale;
	
	private float elapsed;
	private const float MAX_Y = 10f;
	private Vector3 previousSpawn;
	private MoosemanMarker moosemanMarker;

	// Use this for initialization
	void Start () {
		moosemanMarker = SingletonBehaviour<MoosemanMarker>.Instance;
	}
	
	// Update is called once per frame
	void Update () {
		elapsed += Time.deltaTime;
		if(elapsed>=spawnTime) {
			elapsed =0f;
			SpawnEyes();
		}
	}

	private void SpawnEyes() {
		// Standing still adds no eyes; only movement past the tolerance records a new spawn point.
		if(MoosemanUtil.NearlyEquals(previousSpawn, moosemanMarker.transform.position, positionTolerance))
			return;
		previousSpawn = moosemanMarker.transform.position;
		// The int Random.Range never returns maxEyePerDistance itself unless it equals the
		// minimum.
		int num =Random.Range(minEyePerDistance, maxEyePerDistance);
		for(int i=0;i<num;i++) {
			float x = CalcX();
			float y = CalcY(i, num);
			float z = 0f;
			SpawnEye(new Vector3(x,y,z));
		}
	}

	private void SpawnEye(Vector3 position) {
		GameObject eye = Instantiate(eyePrefab, position, Quaternion.identity);
		float scale =Random.Range(minScale, maxScale);
		eye.transform.localScale = new Vector3(scale,scale,scale);
		eye.transform.parent = this.transform;
	}

	private float CalcY(int i, int num) {
		// With num 4, bands are 2.5 high and eye 1 lands in [2.5, 5). With num 0 the loop never
		// calls this.
		float bandHeight = MAX_Y/num;
		return i*bandHeight+Random.Range(0f, bandHeight);
	}
	
	private float CalcX() {
		// Spawns on the +x side when the mooseman's x scale is positive, otherwise on the -x side.
		if(moosemanMarker.transform.localScale.x>0) {
			return moosemanMarker.transform.position.x+xOffset+Random.Range(0f,xRandom);
		} else {
			return moosemanMarker.transform.position.x-xOffset - Random.Range(0f,xRandom);
		}
		
	}

}
