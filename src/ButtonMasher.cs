/*
 * Runs a mashing challenge: energy drains over time, each press of the key or joystick button 0
 * adds a bonus, and filling it to 1 ends the challenge.
 */
using UnityEngine;

public class ButtonMasher : MonoBehaviour {
	[Range(0.0f, 1.0f)]
	public float currentEnergy = 1.0f;
	public GameObject masherEndScript;
	public float pressEnergyBonus;
	public float energyDecreaseSpeed;
	public KeyCode mashButton;


	void Update () {
		currentEnergy -= energyDecreaseSpeed * Time.deltaTime;

		if (Input.GetKeyDown (mashButton) || Input.GetKeyDown (KeyCode.Joystick1Button0)) {
			currentEnergy += pressEnergyBonus;
		}

		// Clamping makes the exact comparison with 1 reachable, since overshoot is cut back to 1
		// instead of passing it.
		currentEnergy = Mathf.Clamp (currentEnergy, 0.0f, 1.0f);

		// For example, with a drain of 0.5 per second and a bonus of 0.1, more than five presses
		// per second are needed to gain energy.
		if (currentEnergy == 1.0f) {
			masherEndScript.GetComponent<MasherEndSript>().MashEnded();
			// Disabling stops Update, so MashEnded is called only once.
			this.enabled = false;
		}
		
	}
}
