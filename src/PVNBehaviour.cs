using UnityEngine;

[RequireComponent(typeof(PositionValueNormalizer))]
public class PVNBehaviour : MonoBehaviour
{
    protected PositionValueNormalizer pvn;

    void Start()
    {
        pvn = GetComponent<PositionValueNormalizer>();
    }

    void Update()
    {
        Interpolation();
    }

    protected virtual void Interpolation()
    {
    }
}
