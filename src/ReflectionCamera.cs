/*
 * At Start gives this camera its own copy of its assigned render texture, named with a running
 * counter, and hands it to reflectionQuad. Each reflection then draws into a separate texture. The
 * camera needs a targetTexture set before Start.
 */
using UnityEngine;

public class ReflectionCamera : MonoBehaviour {

    public ReflectionQuad reflectionQuad;

    private Camera camera;

    /// <summary>
    /// The counter is static, so it is shared by every instance and gives unique texture names.
    /// </summary>
    private static int count = 0;
    private RenderTexture renderTexture;

    // Use this for initialization
    void Start () {
        camera = GetComponent<Camera>();

        renderTexture = Instantiate(camera.targetTexture);
        renderTexture.name = "Render Texture " + count++;
        camera.targetTexture = renderTexture;

        reflectionQuad.SetRenderTexture(renderTexture);
    }
}
