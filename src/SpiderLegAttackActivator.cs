/*
 * Keeps the other legs inactive from Awake until ActivateOtherLegs turns them all on.
 */
using UnityEngine;

public class SpiderLegAttackActivator : MonoBehaviour
{
    public GameObject[] otherLegs;

    private void Awake()
    {
        foreach(GameObject leg in otherLegs)
        {
            leg.SetActive(false);
        }
    }

    public void ActivateOtherLegs()
    {
        foreach(GameObject leg in otherLegs)
        {
            leg.SetActive(true);
        }
    }
}
