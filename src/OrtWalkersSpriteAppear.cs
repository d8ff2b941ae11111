using UnityEngine;

public class OrtWalkersSpriteAppear : MonoBehaviour
{
    private SpriteRenderer sprite;
    // Start is called before the first frame update
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if(sprite.color.a < 1)
        {
            Color color = sprite.color;
            color.a += Time.deltaTime * 0.4f;
            sprite.color = color;
        }
    }
}
