/*
 * Has no fields or behaviour; it works only as a component tag.
 */
using UnityEngine;

public class Moon : MonoBehaviour {

}
