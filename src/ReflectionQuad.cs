/*
 * Displays a reflection camera's render texture on this quad. It makes a per-object copy of the
 * mesh material. It sizes the orthographic camera to the quad's scaled height and aspect, and
 * lines the camera up with the quad's x. ReflectionCamera supplies the texture through
 * SetRenderTexture.
 */
using UnityEngine;

public class ReflectionQuad : MonoBehaviour {

    public Camera reflectionCamera;

    [SerializeField]
    private Material material;

    [SerializeField]
    private RenderTexture renderTexture;

    public float scaleX = 20f;

    public float xCoeff = 1f;

    public float yCoeff = 1f;

    private static int count = 0;

    /// <summary>
    /// The null check makes the material copy happen once, whether Start or SetRenderTexture runs
    /// first.
    /// </summary>
    void InstantiateMaterial()
    {
        if (material == null)
        {
            material = Instantiate(GetComponent<MeshRenderer>().material);
            material.name = "Material " + count++;
            GetComponent<MeshRenderer>().material = material;
        }
    }


    // Use this for initialization
    void Start () {
        InstantiateMaterial();


        // Orthographic size is half the view height. For example, a 4 by 2 quad with both
        // coefficients at 1 gives size 1 and aspect 2.
        reflectionCamera.orthographicSize = transform.localScale.y * yCoeff / 2f;
        reflectionCamera.aspect = (transform.localScale.x * xCoeff) / (transform.localScale.y * yCoeff);


        Vector3 cameraPos = reflectionCamera.transform.position;
        cameraPos.x = transform.position.x;
        cameraPos.y = reflectionCamera.transform.position.y;
        reflectionCamera.transform.position = cameraPos;

    }

    public void SetRenderTexture(RenderTexture renderTexture)
    {
        InstantiateMaterial();

        // The texture is bound to the shader's _Background property.
        material.SetTexture("_Background", renderTexture);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
