// Stand-in for the camera image-effect components the game's scripts drive (CameraSpiritWorld,
// CameraVignetteFromPosition, VignetteFromPosition, VignetteRandomizer, FinalClawConverge,
// CaveOshWayRitualCameraAnimationProxy): plain components holding the effect strengths the scripts
// set and read. Nothing is drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    /// <summary>Darkened screen edges and colour fringing.</summary>
    public class VignetteAndChromaticAberration : MonoBehaviour
    {
        public float intensity;
        public float chromaticAberration;
    }

    /// <summary>Glow around bright parts of the picture.</summary>
    public class BloomAndFlares : MonoBehaviour
    {
        public float bloomIntensity;
    }

    /// <summary>Film grain and scratches.</summary>
    public class NoiseAndScratches : MonoBehaviour
    {
        public float scratchIntensityMax;
    }
}
