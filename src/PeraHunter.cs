/*
 * Holds whether the hunter is visible, starting as visible.
 */
using UnityEngine;

public class PeraHunter : SingletonBehaviour<PeraHunter>
{
	bool isVisible = true;

	public bool IsVisible()
	{
		return isVisible;
	}

	public void SetVisible(bool val)
	{
		this.isVisible = val;
	}
}
