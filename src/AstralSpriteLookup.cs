/*
 * On Start, gives the renderer's material the offsets from this sprite to two optional glow
 * sprites, measured in UV units of this sprite's texture, and sets zero for any glow sprite that
 * is not assigned.
 */
using RenreDor.Geometry;
using RenreDor.Sigils;
using RenreDor.Sigils.Visuals;
using UnityEngine;
using UniTask = Cysharp.Threading.Tasks.UniTask;

public class AstralSpriteLookup : MonoBehaviour
{
    public Sprite baseGlowSprite;
    public Sprite extraGlowSprite;

    public void Start()
    {
        Sprite sprite = GetComponent<SpriteRenderer>().sprite;
        
        if (baseGlowSprite != null)
        {
            // The offset is the difference between the rect centers divided by the texture size.
            // For example, a glow center x of 300, a sprite center x of 100 and a width of 1024
            // give 200/1024 ≈ 0.195.
            GetComponent<SpriteRenderer>().material.SetVector("_BaseGlowOffset", new Vector2((baseGlowSprite.textureRect.center.x - sprite.textureRect.center.x) / sprite.texture.width, (baseGlowSprite.textureRect.center.y - sprite.textureRect.center.y) / sprite.texture.height));
        }
        else
        {
            GetComponent<SpriteRenderer>().material.SetVector("_BaseGlowOffset", Vector2.zero);
        }
        
        if (extraGlowSprite != null)
        {
            // Unlike the base glow, this offset compares the rects' lower-left corners rather than
            // their centers.
            GetComponent<SpriteRenderer>().material.SetVector("_ExtraGlowOffset", new Vector2((extraGlowSprite.textureRect.x - sprite.textureRect.x) / sprite.texture.width, (extraGlowSprite.textureRect.y - sprite.textureRect.y) / sprite.texture.height));
        }
        else
        {
            GetComponent<SpriteRenderer>().material.SetVector("_ExtraGlowOffset", Vector2.zero);
        }
    }
}
