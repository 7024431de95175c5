/*
 * Picks a sprite for the current background type and applies it to a SpriteRenderer. It updates on
 * enable and after each background load. Nothing here is guarded, so BackgroundLoader.Instance and
 * spriteRenderer must both be present whenever this component is enabled or disabled.
 */
using System.Collections.Generic;
using RenreDor.Shared;
using RenreDor.Environments;
using UnityEngine;
using UnityEngine.Events;

public class SetSpritePerEnvironment : MonoBehaviour
{
    [System.Serializable]
    public struct PlayerClassSpritePair
    {
        public BackgroundType backgroundType;
        public Sprite sprite;
    }

    [SerializeField]
    private Sprite defaultSprite;
    [SerializeField]
    private List<PlayerClassSpritePair> spritesPerEnvironment;
    [SerializeField]
    private SpriteRenderer spriteRenderer;

    private UnityAction backgroundLoadedAction;

    private void OnEnable()
    {
        // Applies the sprite before subscribing, so the sprite is correct straight away.
        UpdateSprite();

        backgroundLoadedAction = () => { UpdateSprite(); };
        BackgroundLoader.Instance.OnBackgroundLoaded.AddListener(backgroundLoadedAction);
    }

    private void OnDisable()
    {
        BackgroundLoader.Instance.OnBackgroundLoaded.RemoveListener(backgroundLoadedAction);
    }

    private void UpdateSprite()
    {
        BackgroundType type = BackgroundLoader.Instance.GetCurrentBackgroundType();
        Sprite sprite = defaultSprite;

        // The first matching type wins, and later duplicates are ignored.
        foreach (var pair in spritesPerEnvironment)
        {
            if (pair.backgroundType == type)
            {
                sprite = pair.sprite;
                break;
            }
        }

        // With no match, this assigns defaultSprite, which may be null and would then clear the
        // sprite.
        spriteRenderer.sprite = sprite;
    }
}
