/*
 * Base for components that change their content to match a locale string.
 */
using UnityEngine;

public abstract class LocalizedBehaviour : MonoBehaviour
{
	public abstract void Localize(string locale);
}
