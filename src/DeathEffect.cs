using UnityEngine;
using UnityEngine.UI;

public class DeathEffect : SingletonBehaviour<DeathEffect>
{
    public AudioSource audioSource;
    public Text hint;

    private Animator animator;
    private const float MAX_TIME = 3f;

    // Use this for initialization
    void Start () {

        animator = GetComponent<Animator>();
    }

    public void Play(string hintText)
    {
        if (hint != null)
        {
            hint.text = hintText;
        }
        animator.SetTrigger("Play");
        Vibrate();
        audioSource.Play();
    }

    public void Play()
    {
        Play(string.Empty);
    }

    static void Vibrate()
    {
#if UNITY_IOS
        Handheld.Vibrate();
#endif
    }

    public void Stop()
    {
        
    }

    void OnDisable()
    {
        Stop();
    }
}
