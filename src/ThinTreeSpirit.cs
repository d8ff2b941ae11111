using UnityEngine;

/// <summary>
/// Spins the object about z at rotationSpeed degrees per second, but only while in the spirit
/// world. It starts a rotation sound on entering that world and stops it on leaving.
/// </summary>
public class ThinTreeSpirit : MonoBehaviour {

	public float rotationSpeed;

    public AudioSource rotationAudio;

    // Use this for initialization
    void Start () {
        MoosemanSpiritWorld.Instance.SubscribeToSpiritWorld(EnterAction, ExitAction);
    }

    private void EnterAction()
    {
        rotationAudio.Play();
    }

    private void ExitAction()
    {
        rotationAudio.Stop();
    }

    // Update is called once per frame
    void Update () {
        if (MoosemanSpiritWorld.Instance.inSpiritWorld)
            transform.Rotate(0, 0, rotationSpeed * Time.deltaTime);
    }
}
