using UnityEngine;

public class SpiritWorldObjectDestroyer : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// Setting enabled to false stops further Update calls before Destroy takes effect at the
		// end of the frame.
		if (MoosemanSpiritWorld.Instance.inSpiritWorld) { 
			enabled = false;
			Destroy(this.gameObject);
		}
	}
}
