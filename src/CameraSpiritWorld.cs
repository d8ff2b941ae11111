/*
 * Drives the camera's image effects for the spirit world. At Start it subscribes enter and exit
 * callbacks that flip inSpiritWorld and set the scratch noise maximum. Each frame, bloom and
 * chromatic aberration ramp at speed per second toward their targets while inside, and back toward
 * zero after leaving. bloomIntensity is the bloom target, and SetBloom can change it at runtime.
 */
using UnityEngine;

public class CameraSpiritWorld : SingletonBehaviour<CameraSpiritWorld>
{
    public float speed = 2f;
    public float bloomIntensity = 1f;
    public float scratchIntensity = 0.10f;
    public float abberationAmount;

    private UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration vac;
    private UnityStandardAssets.ImageEffects.NoiseAndScratches nas;
    public UnityStandardAssets.ImageEffects.BloomAndFlares bloomAndFlares;
    private bool inSpiritWorld, entered;

    void Start()
    {
        SingletonBehaviour<MoosemanSpiritWorld>.Instance.SubscribeToSpiritWorld(EnterSpiritWorld, ExitSpiritWorld);
        vac = GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>();
        nas = GetComponent<UnityStandardAssets.ImageEffects.NoiseAndScratches>();
        bloomAndFlares = GetComponent<UnityStandardAssets.ImageEffects.BloomAndFlares>();
    }

    /// <summary>
    /// Snaps the live bloom to a new target when it sits on the wrong side of it. For example, with
    /// a target of 1 and live bloom at 0.4, SetBloom(2) sets the live value to 2 at once.
    /// </summary>
    public void SetBloom(float val)
    {
        if (val < bloomIntensity && bloomAndFlares.bloomIntensity > val)
        {
            bloomAndFlares.bloomIntensity = val;
        }

        if (val > bloomIntensity && bloomAndFlares.bloomIntensity < val)
        {
            bloomAndFlares.bloomIntensity = val;
        }

        bloomIntensity = val;
    }

    void EnterSpiritWorld()
    {
        inSpiritWorld = true;
        nas.scratchIntensityMax = scratchIntensity;
        entered = true;
    }

    void ExitSpiritWorld()
    {
        inSpiritWorld = false;
        nas.scratchIntensityMax = 0f;
        entered = false;
    }

    void Update()
    {
        UpdateAbberation();
        UpdateBloom();
    }

    void UpdateBloom()
    {
        // Ramping up needs both flags, and EnterSpiritWorld sets both together; ramping down
        // checks only inSpiritWorld.
        if (entered && inSpiritWorld && bloomAndFlares.bloomIntensity < bloomIntensity)
        {
            bloomAndFlares.bloomIntensity += speed * Time.deltaTime;
        }

        // The per-frame step can overshoot below zero; the clamp that follows pulls it back.
        if (!inSpiritWorld && bloomAndFlares.bloomIntensity > 0)
        {
            bloomAndFlares.bloomIntensity -= speed * Time.deltaTime;
        }

        // always clamp : post processor for some reason decided to stop adhering to max intensity
        bloomAndFlares.bloomIntensity = Mathf.Clamp(bloomAndFlares.bloomIntensity, 0, bloomIntensity * 5f);
    }

    void UpdateAbberation()
    {


        if (inSpiritWorld && vac.chromaticAberration < abberationAmount)
        {
            vac.chromaticAberration += speed * Time.deltaTime;
        }

        if (!inSpiritWorld && vac.chromaticAberration > 0)
        {
            vac.chromaticAberration -= speed * Time.deltaTime;
        }

        // Keeps aberration within 0 to abberationAmount, since the step added or removed each
        // frame can overshoot either end.
        vac.chromaticAberration = Mathf.Clamp(vac.chromaticAberration, 0f, abberationAmount);

    }
}
