/*
 * On trigger enter and exit, starts or stops wind on the mooseman through MoosemanUtil and on each
 * WindObjectMarker found at Start.
 */
using UnityEngine;

public class WindZone : DoubleEndedTriggerBehaviour {

	private WindObjectMarker[] windObjects;

	// Use this for initialization
	void Start () {
		// Found once at Start, so markers created later are not told about wind changes.
		windObjects = FindObjectsOfType<WindObjectMarker>();
	}
	
	protected override void TriggerEnterAction() {
		MoosemanUtil.StartWind();
		foreach(WindObjectMarker windObject in windObjects) {
			windObject.StartWind();
		}
	}
	protected override void TriggerExitAction() {
		MoosemanUtil.StopWind();
		foreach(WindObjectMarker windObject in windObjects) {
			windObject.StopWind();
		}
	}
}
