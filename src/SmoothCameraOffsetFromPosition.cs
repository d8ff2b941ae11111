/*
 * While the PositionValueNormalizer on this object reports entered, lerps the camera's xOffset and
 * yOffset between the start and end values. A yOffset change shows at once. An xOffset change
 * shows only when SmoothCamera2D next reframes or is re-enabled, since those are what copy it into
 * currentOffsetX.
 */
using UnityEngine;

public class SmoothCameraOffsetFromPosition : MonoBehaviour
{
    public float startX, endX;
    public float startY, endY;
    private PositionValueNormalizer pvn;
    private SmoothCamera2D smoothCamera;

    // Use this for initialization
    void Start ()
    {
        pvn = GetComponent<PositionValueNormalizer>();
        smoothCamera = SingletonBehaviour<SmoothCamera2D>.Instance;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(pvn.entered)
        {
            smoothCamera.xOffset = Mathf.Lerp(startX, endX, pvn.value);
            smoothCamera.yOffset = Mathf.Lerp(startY, endY, pvn.value);
        }
    }
}
