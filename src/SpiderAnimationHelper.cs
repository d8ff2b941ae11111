/*
 * Drives the spider's appearance and its sound and quake effects through public methods.
 * StartAppear turns on the first quake objects and sets a flag, and while the flag holds, Update
 * raises each sprite's alpha. Once a sprite reaches full alpha, the flag is cleared and Unfold
 * runs once. Unfold plays the appear sound and attack music, shows the cave art and puzzle, shakes
 * the camera, fires the Open trigger and plays the quake particles.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpiderAnimationHelper : MonoBehaviour
{
    public AudioSource spiderBuildupSound1;
    public AudioSource bang;
    public AudioSource quake;
    public AudioSource appearSound;
    public AudioSource attackMusic;
    public SpriteRenderer[] sprites;

    public Animator[] spiderAnimators;

    public GameObject[] quakes;
    public GameObject[] firstQuakes;

    public float appearSpeed;

    public GameObject caveArt;
    public GameObject puzzle;

    public Animator frontLegs;
    

    private bool appear;

    // Start is called before the first frame update
    void Start()
    {

        
    }

    public void PlayBuildUp1()
    {
        spiderBuildupSound1.Play();
    }

    public void TotalQuake()
    {
        SingletonBehaviour<CameraShake>.Instance.Shake(0.15f, 0.01f);
        PlayBang();
        PlayQuake();
        FirstQuake();
    }

    public void PlayBang()
    {
        bang.Play();
    }

    public void PlayAppear()
    {
        appearSound.Play();
    }

    public void PlayQuake()
    {
        quake.Play();
    }

    public void FrontLegsDown()
    {
        frontLegs.SetTrigger("Down");
    }

    public void FrontLegsUp()
    {
        frontLegs.SetTrigger("Up");
    }

    private void HideSprites()
    {
        foreach(var sprite in sprites)
        {
            Color color = sprite.color;
            color.a = 0.0F;
            sprite.color = color;
        }
    }

    public void StartAppear()
    {
        appear = true;

        foreach(var go in firstQuakes)
        {
            go.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (appear)
        {
            RevealSprites();
        }
    }

    public void Unfold()
    {
        appearSound.Play();
        caveArt.SetActive(true);
        puzzle.SetActive(true);
        SingletonBehaviour<CameraShake>.Instance.Shake(0.15f, 0.001f);
        StartOpen();
        FirstQuake();
        attackMusic.Play();
    }

    private void RevealSprites()
    {
        // Alpha rises by appearSpeed per second and is clamped to 1, so at appearSpeed 0.5 a
        // sprite goes from 0 to 1 in two seconds. The check runs inside the loop, so the first
        // sprite in the array to reach 1 ends the reveal. Later sprites stop at whatever alpha
        // they had reached.
        foreach(var sprite in sprites)
        {
            Color color = sprite.color;
            color.a += appearSpeed * Time.deltaTime;
            color.a = Mathf.Clamp01(color.a);

            sprite.color = color;

            if(appear && sprite.color.a >= 1)
            {
                appear = false;
                Unfold();
            }
        }
    }

    private void FirstQuake()
    {
        foreach(var quake in quakes)
        {
            MoosemanUtil.PlayAllChildParticles(quake);
        }
    }

    private void StartOpen()
    {
        foreach(Animator anim in spiderAnimators)
        {
            // Null entries in the animator array are skipped.
            if(anim != null)
            {
                anim.SetTrigger("Open");
            }
        }
    }
}
