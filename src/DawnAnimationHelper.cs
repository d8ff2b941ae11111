/*
 * Activates the assigned windZone object when StartWind is called.
 */
using UnityEngine;

public class DawnAnimationHelper : MonoBehaviour {

    public GameObject windZone;

    public void StartWind()
    {
        windZone.SetActive(true);
    }
}
