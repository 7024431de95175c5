/*
 * Picks a sprite according to the player class currently stored in SaveUtility and applies it to a
 * SpriteRenderer, a UI Image, or both. It refreshes on enable and again after each background
 * load. Until the scene loader finishes bootstrapping, enabling and disabling do nothing.
 */
using System.Collections.Generic;
using RenreDor.Shared;
using RenreDor.SceneManagement;
using RenreDor.Environments;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SetSpritePerCharacter : MonoBehaviour
{
    [System.Serializable]
    public struct PlayerClassSpritePair
    {
        public PlayerClass playerClass;
        public Sprite sprite;
    }

    [SerializeField]
    private Sprite defaultSprite;
    [SerializeField]
    private List<PlayerClassSpritePair> spritesPerCharacter;
    [SerializeField]
    private SpriteRenderer spriteRenderer;
    [SerializeField]
    private Image image;

    private UnityAction backgroundLoadedAction;

    private void OnEnable()
    {
        // If this object is enabled before bootstrapping, it gets no sprite and no listener until
        // it is enabled again.
        if (!SceneLoader.bootstrappingComplete) return;
        UpdateSprite();

        // The refresh is tied to background loads, so a class change by itself does not update the
        // sprite.
        backgroundLoadedAction = () => { UpdateSprite(); };
        BackgroundLoader.Instance.OnBackgroundLoaded.AddListener(backgroundLoadedAction);
    }

    private void OnDisable()
    {
        if (!SceneLoader.bootstrappingComplete) return;
        BackgroundLoader.Instance.OnBackgroundLoaded.RemoveListener(backgroundLoadedAction);
    }

    private void UpdateSprite()
    {
        PlayerClass currentPlayerClass = SaveUtility.currentPlayerClass;
        Sprite sprite = defaultSprite;

        foreach (var pair in spritesPerCharacter)
        {
            PlayerClass playerClass = pair.playerClass;
            // The first pair whose class matches wins. If none matches, defaultSprite is kept.
            if (playerClass.Equals(currentPlayerClass))
            {
                sprite = pair.sprite;
                break;
            }
        }

        // Both targets are optional, and each one that is assigned receives the same sprite.
        if (spriteRenderer != null)
        {
            spriteRenderer.sprite = sprite;
        }

        if (image != null)
        {
            image.sprite = sprite;
        }
    }
}
