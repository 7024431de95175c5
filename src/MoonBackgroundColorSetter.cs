/*
 * Tints the moon sprite's material with the moon color configured for the current background type.
 * It refreshes every time the BackgroundLoader reports a background load, and it can also refresh
 * once in Start. Subscribing happens in OnEnable and unsubscribing in OnDisable, so
 * BackgroundLoader.Instance must exist at both points.
 */
using RenreDor.Environments;
using RenreDor.Shared;
using UnityEngine;
using UnityEngine.Events;

public class MoonBackgroundColorSetter : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer moonSprite;

    [SerializeField]
    private bool updateOnAwake;

    private UnityAction backgroundLoadedAction;

    private void OnEnable()
    {
        // A stored delegate, so that OnDisable removes the same instance it added.
        backgroundLoadedAction = () => { UpdateColor(); };
        BackgroundLoader.Instance.OnBackgroundLoaded.AddListener(backgroundLoadedAction);
    }

    private void Start()
    {
        if (updateOnAwake)
        {
            UpdateColor();
        }
    }

    private void OnDisable()
    {
        BackgroundLoader.Instance.OnBackgroundLoaded.RemoveListener(backgroundLoadedAction);
    }

    public void UpdateColor()
    {
        // Without the visual definitions there is nothing to look up, so the current color is
        // kept.
        if (VisualDefinitionManager.Instance == null)
        {
            return;
        }

        BackgroundType type = BackgroundLoader.Instance.GetCurrentBackgroundType();

        var color = VisualDefinitionManager.Instance.environmentVisualDefinition.visualSettingsByEnviroment[type].moonBackTextureColor;

        // Reading SpriteRenderer.material gives this renderer its own material instance, so the
        // color change does not affect other sprites that share the asset.
        var mat = moonSprite.material;
        mat.SetColor("_Color", color);
        moonSprite.material = mat;
    }
}
