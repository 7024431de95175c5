/*
 * Feeds the shared screen-sized render texture into the sprite's material as _WorldTexture. It
 * reapplies the texture whenever ScreenSizeRenderTexture rebuilds it.
 */
using UnityEngine;

public class ReflectionTextureSupport : MonoBehaviour
{
    #region Parameters

    [SerializeField] private SpriteRenderer rend;

    #endregion

    #region Core Methods

    public void Start()
    {
        // Apply new resolution materials if our size changes
        ScreenSizeRenderTexture.Instance.OnScreenTextureUpdated.AddListener(ApplyWorldTexture);
        // Also applies at once, because the texture may already exist before this listener is
        // added.
        ApplyWorldTexture();
    }

    private void ApplyWorldTexture()
    {
        // Reading material gives this renderer its own material instance, so other sprites sharing
        // the material are unaffected.
        rend.material.SetTexture("_WorldTexture", ScreenSizeRenderTexture.Instance.renderTexture);
    }

    public void OnDestroy()
    {
        if (ScreenSizeRenderTexture.Instance.OnScreenTextureUpdated != null)
        {
            ScreenSizeRenderTexture.Instance.OnScreenTextureUpdated.RemoveListener(ApplyWorldTexture);
        }
    }

    #endregion
}
