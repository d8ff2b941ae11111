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


        reflectionCamera.orthographicSize = transform.localScale.y * yCoeff / 2f;
        reflectionCamera.aspect = (transform.localScale.x * xCoeff) / (transform.localScale.y * yCoeff);


        Vector3 pos2 = reflectionCamera.transform.position;
        pos2.x = transform.position.x;
        pos2.y = reflectionCamera.transform.position.y;
        reflectionCamera.transform.position = pos2;

    }

    public void SetRenderTexture(RenderTexture renderTexture)
    {
        InstantiateMaterial();

        material.SetTexture("_Background", renderTexture);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
