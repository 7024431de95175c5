/*
 * Colors a RawImage according to the current background type, either through its tint, through a
 * named material property, or both. The color is applied on enable and again each time the
 * BackgroundLoader reports a background load. Until the scene loader finishes bootstrapping, every
 * entry point returns without doing anything.
 */
using System.Collections.Generic;
using RenreDor.Environments;
using RenreDor.Shared;
using RenreDor.SceneManagement;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SetRawImageColorPerEnvironment : MonoBehaviour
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
    private RawImage rawImage;
    [SerializeField]
    private bool setSpriteTint = true;
    [SerializeField]
    private string materialColorPropertyName = "_Color";
    [SerializeField]

    private bool setMaterialColor;

    private UnityAction backgroundLoadedAction;

    private void OnEnable()
    {
        // If this object is enabled before bootstrapping finishes, no listener is added and no
        // color is set until it is enabled again.
        if (!SceneLoader.bootstrappingComplete) return;
        // Applies the color straight away, so the image is correct before the next background
        // load.
        UpdateSpriteColor();

        backgroundLoadedAction = () => { UpdateSpriteColor(); };
        BackgroundLoader.Instance.OnBackgroundLoaded.AddListener(backgroundLoadedAction);
    }

    private void OnDisable()
    {
        if (!SceneLoader.bootstrappingComplete) return;
        BackgroundLoader.Instance.OnBackgroundLoaded.RemoveListener(backgroundLoadedAction);
    }

    private void UpdateSpriteColor()
    {
        if (!SceneLoader.bootstrappingComplete) return;
        BackgroundType type = BackgroundLoader.Instance.GetCurrentBackgroundType();
        Color color = defaultColor;

        // The first matching pair wins, so any later entries for the same type are ignored.
        foreach (var pair in colorsPerEnvironment)
        {
            if (pair.backgroundType == type)
            {
                color = pair.color;
                break;
            }
        }

        // Set the sprite color
        if (setSpriteTint)
        {
            rawImage.color = color;
        }

        // Change the color in the material
        if (setMaterialColor)
        {
            var mat = rawImage.material;
            // The property name can be set in the inspector. The default is "_Color".
            mat.SetColor(materialColorPropertyName, color);
            rawImage.material = mat;
        }
    }

}
