using UnityEngine;

/// <summary>
/// Controls the scale of the shader effect that governs the backplate of a sigil when on a card.
/// </summary>
public class CardSigilBackplate : MonoBehaviour
{
    /// <summary>
    /// The sprite with the backplate shader on it.
    /// </summary>
    [SerializeField]
    private SpriteRenderer sprite;
    /// <summary>
    /// The expected scale of the backplate sprite.
    /// </summary>
    private const float BASE_SCALE = 0.66f;
    /// <summary>
    /// The scale that should be adjusted to fit the shader with the new card sprite.
    /// </summary>
    private const float OFFSET_SCALE = 70.0f;

    /// <summary>
    /// Updates the backplate's shader scale.
    /// </summary>
    public void UpdateBackplate()
    {
        // The shader scale is the inverse of the object's x scale; at localScale.x 0.5 the value
        // is 0.66 / 0.5 = 1.32.
        float scale = 1 / gameObject.transform.localScale.x * BASE_SCALE;
        // The local position, multiplied by 70, is cast to 2D, which drops the z component.
        var offset = (Vector2)(gameObject.transform.localPosition * OFFSET_SCALE);
        // Reading sprite.material gives this renderer its own material instance, so other
        // backplates keep their settings.
        var material = sprite.material;
        material.SetFloat("_Scale", scale);
        material.SetVector("_Offset", offset);
        sprite.material = material;
    }
}
