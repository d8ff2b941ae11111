using UnityEngine;

public class LevelInit : MonoBehaviour {
	private MoosemanSpiritWorld moosemanSpirit;
    void Start() {
       
    }

	
    // Update is called once per frame
    void Update() {

    }
}
