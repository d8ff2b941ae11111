using UnityEngine;

// Only allow LayerMaskFields of this type to select a single layer (the regular LayerMask attribute allows multiple layers, I want to force one specific layer).
[System.Serializable]
public class SingleUnityLayer
{
	[SerializeField]
	private int m_LayerIndex;

	public int LayerIndex{ get{ return m_LayerIndex; } }

	public void Set(int _layerIndex)
	{
		if (_layerIndex > 0 && _layerIndex < 32)
		{
			m_LayerIndex = _layerIndex;
		}
	}

	// Easier to use without having to go through the LayerMask class
	public int Mask{ get{ return 1 << m_LayerIndex; } }
}
