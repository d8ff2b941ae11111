/*
 * Carries no behaviour, since its Start and Update are empty.
 */
using UnityEngine;

public class MoosemanSpiritHeadMarker : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}
