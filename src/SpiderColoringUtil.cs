/*
 * Tints every sprite under this object with the chosen color, except those whose GameObject has a
 * SimpleSpirit component; inactive children are left out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpiderColoringUtil : MonoBehaviour
{
    public Color color;
    
    public void ColorSpiderLegs()
    {
        SpriteRenderer[] sprites = gameObject.GetComponentsInChildren<SpriteRenderer>();
        foreach(var sprite in sprites)
        {
            if (sprite.gameObject.GetComponent<SimpleSpirit>() == null)
            {
                sprite.color = color;
            }
        }
    }
}
