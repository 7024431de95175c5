/*
 * Keeps a render texture matched to the screen size, halved at the lowest quality level. A camera
 * renders into it, and a RawImage displays it. The texture is rebuilt when the window size or
 * quality level changes, and OnScreenTextureUpdated is raised after each rebuild so dependent
 * components can rebind. A static Instance gives others access to the event and the texture.
 */
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ScreenSizeRenderTexture : MonoBehaviour
{
    #region Parameters

    [SerializeField] private Camera sourceCamera;
    [SerializeField] private RawImage targetImage;
    /// <summary>
    /// Replaced in Start, so only listeners added after this object's Start has run are invoked.
    /// </summary>
    public UnityEvent OnScreenTextureUpdated = new UnityEvent();

    /// <summary>
    /// Starts at 0 by 0, so the first size check always reports a change.
    /// </summary>
    private int2 screenPixelDimensions;
    public CustomRenderTexture renderTexture;

    public static ScreenSizeRenderTexture Instance;

    #endregion

    #region Core Methods

    public void Awake()
    {
        Instance = this;
    }

    public void Start()
    {
        OnScreenTextureUpdated = new UnityEvent();

        // Primes the stored size so the first Update does not rebuild a second time.
        DidScreenSizeChange();
        SetupRenderTexture();

        QualitySettings.activeQualityLevelChanged += QualitySettingsChanged;
    }

    private void OnDestroy()
    {
        QualitySettings.activeQualityLevelChanged -= QualitySettingsChanged;
    }

    public void Update()
    {
        if (DidScreenSizeChange())
        {
            SetupRenderTexture();
        }
    }

    #endregion

    #region Helpers

    private bool DidScreenSizeChange()
    {
        int2 newSize = new int2(Screen.width, Screen.height);
        if (!screenPixelDimensions.Equals(newSize))
        {
            screenPixelDimensions = newSize;
            return true;
        }

        return false;
    }

    public void SetupRenderTexture()
    {
        int2 textureSize = new int2(
            Mathf.RoundToInt(screenPixelDimensions.x * GetRenderScale()),
            Mathf.RoundToInt(screenPixelDimensions.y * GetRenderScale()));

        if (renderTexture != null)
        {
            // Frees the old texture's GPU memory before the replacement is created.
            renderTexture.Release();
        }
        // The HDR format keeps colour values above 1.
        renderTexture = new CustomRenderTexture(textureSize.x, textureSize.y, RenderTextureFormat.DefaultHDR);

        sourceCamera.targetTexture = renderTexture;
        targetImage.texture = renderTexture;
        // Turning the image off and on makes it run its enable handling again with the new
        // texture.
        targetImage.enabled = false;
        targetImage.enabled = true;

        // Listeners rebind here; after Release, the previous texture no longer holds GPU memory.
        OnScreenTextureUpdated.Invoke();
    }

    private float GetRenderScale()
    {
        switch (QualitySettings.GetQualityLevel())
        {
            // At level 0, a 1920 by 1080 screen gets a 960 by 540 texture.
            case 0:
                // Ultra - Half size (computer is struggling)
                return 0.5f;
            case 1:
                // Low - Full size
                return 1f;
            default:
                return 1.0f;
        }
    }

    #endregion

    /// <summary>
    /// Rebuild the render texture when any quality settings change.
    /// </summary>
    private void QualitySettingsChanged(int previousQuality, int currentQuality)
    {
        SetupRenderTexture();
    }
}
