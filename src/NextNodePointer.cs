/*
 * Tints the pointer sprite a fixed colour when the next node costs an orb, and white otherwise.
 */
using UnityEngine;

public class NextNodePointer : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer sprite;

    public void SetCostsOrb(bool costsOrb)
    {
        if (costsOrb)
        {
            sprite.color = new Color(0.96f, 0.61f, 0.44f);
        }
        else
        {
            sprite.color = Color.white;
        }
    }
}
