/*
 * Colors a SpriteRenderer according to the current background type, either through its tint,
 * through a named material property, or both. It updates on enable and after each background load.
 * Every access to the loader is guarded, so a missing or destroyed BackgroundLoader simply means
 * nothing happens.
 */
using System.Collections.Generic;
using RenreDor.Environments;
using RenreDor.Shared;
using UnityEngine;
using UnityEngine.Events;
using Sirenix.Utilities;

public class SetSpriteColorPerEnvironment : MonoBehaviour
{
    [System.Serializable]
    public struct BackgroundColorPair
    {
        public BackgroundType backgroundType;
        [ColorUsage(true, true)]
        public Color color;
    }

    [SerializeField, ColorUsage(true, true)]
    private Color defaultColor = new Color(0f, 0f, 0f);
    [SerializeField]
    private List<BackgroundColorPair> colorsPerEnvironment;
    [SerializeField]
    private SpriteRenderer spriteRenderer;
    [SerializeField]
    private bool setSpriteTint = true;
    [SerializeField]
    private string materialColorPropertyName = "_Color";
    [SerializeField]

    private bool setMaterialColor;

    private UnityAction backgroundLoadedAction;

    private void OnEnable()
    {
        // Runs before subscribing, so the sprite is correct right away and not only after the next
        // load.
        UpdateSpriteColor();

        backgroundLoadedAction = () => { UpdateSpriteColor(); };
        // The null-conditional operators skip subscribing when there is no loader or no event.
        BackgroundLoader.Instance?.OnBackgroundLoaded?.AddListener(backgroundLoadedAction);
    }

    private void OnDisable()
    {
        BackgroundLoader.Instance?.OnBackgroundLoaded?.RemoveListener(backgroundLoadedAction);
    }

    private void UpdateSpriteColor()
    {
        // Also uses Sirenix's SafeIsUnityNull to catch a loader whose Unity object has been
        // destroyed.
        if(BackgroundLoader.Instance == null || BackgroundLoader.Instance.SafeIsUnityNull() || BackgroundLoader.Instance.OnBackgroundLoaded == null) return;
        BackgroundType type = BackgroundLoader.Instance.GetCurrentBackgroundType();
        Color color = defaultColor;

        // The first matching pair wins. With no match, defaultColor is used.
        foreach (var pair in colorsPerEnvironment)
        {
            if(pair.backgroundType == type)
            {
                color = pair.color;
                break;
            }
        }
        
        // Set the sprite color
        if(setSpriteTint)
        {
            spriteRenderer.color = color;
        }

        // Change the color in the material
        if(setMaterialColor)
        {
            // clone the material
            var mat = spriteRenderer.material;
            // The property name comes from the inspector. The default is "_Color".
            mat.SetColor(materialColorPropertyName, color);
            spriteRenderer.material = mat;
        }
    }
}
