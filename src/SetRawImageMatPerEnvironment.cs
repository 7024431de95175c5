/*
 * Swaps a RawImage's material according to the current background type. It applies the material on
 * enable and again after each background load. When there is no BackgroundLoader instance, it sets
 * nothing and does not subscribe.
 */
using System.Collections.Generic;
using RenreDor.Environments;
using RenreDor.Shared;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SetRawImageMatPerEnvironment : MonoBehaviour
{
    [System.Serializable]
    public struct BackgroundMatPair
    {
        public BackgroundType backgroundType;
        public Material mat;
    }

    [SerializeField]
    private Material defaultMaterial;
    [SerializeField]
    private List<BackgroundMatPair> matsPerEnvironment;
    [SerializeField]
    private RawImage rawImage;

    private UnityAction backgroundLoadedAction;

    private void OnEnable()
    {
        // With no loader there is nothing to look up or listen to, and OnDisable repeats the same
        // guard.
        if (BackgroundLoader.Instance == null) return;
        UpdateSpriteColor();

        backgroundLoadedAction = () => { UpdateSpriteColor(); };
        BackgroundLoader.Instance.OnBackgroundLoaded.AddListener(backgroundLoadedAction);
    }

    private void OnDisable()
    {
        if (BackgroundLoader.Instance == null) return;
        BackgroundLoader.Instance.OnBackgroundLoaded.RemoveListener(backgroundLoadedAction);
    }

    private void UpdateSpriteColor()
    {
        if (BackgroundLoader.Instance == null) return;
        BackgroundType type = BackgroundLoader.Instance.GetCurrentBackgroundType();
        // Used when no pair matches the current background; it may be left unassigned.
        Material mat = defaultMaterial;

        // The first pair whose type matches wins, and later duplicates are ignored.
        foreach (var pair in matsPerEnvironment)
        {
            if (pair.backgroundType == type)
            {
                mat = pair.mat;
                break;
            }
        }

        // Assigns the material asset itself, so this image shares it with anything else that uses
        // the same asset.
        rawImage.material = mat;
    }
}
