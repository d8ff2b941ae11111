/*
 * Adds no members; through SingletonBehaviour it can be reached as
 * SingletonBehaviour<SpaceMarker>.Instance.
 */
using UnityEngine;

public class SpaceMarker : SingletonBehaviour<SpaceMarker> {
}
