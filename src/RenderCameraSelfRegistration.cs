/*
 * Registers a render-texture camera with RenderTextureManager under a texture type, so the manager
 * can switch it on and off by quality level. On destruction, it clears the camera's target texture
 * to transparent and drops the registration.
 */
using RenreDor.SceneManagement;
using UnityEngine;

public class RenderCameraSelfRegistration : MonoBehaviour
{
    #region Parameters

    [SerializeField] private RenderTextureManager.UpdateableRenderTextureCamera updateableRenderTexture;
    [SerializeField] private RenderTextureManager.RenderTextureType textureType;

    #endregion

    #region Core Methods

    public void Start()
    {
        // Skip registration outside of a run, we only use these in gameplay
        if (!SceneLoader.bootstrappingComplete)
        {
            return;
        }

        // TryAdd fails when the type is already registered; the existing camera stays and this one
        // is only logged.
        if (!RenderTextureManager.Instance.updateableRenderTextures.TryAdd(textureType, updateableRenderTexture))
        {
            Debug.LogError($"ERROR: Cannot register render texture: {textureType}");
        }
    }

    public void OnDestroy()
    {
        ClearTargetTexture();

        if (RenderTextureManager.Instance != null)
        {
            // Removal is by type alone, so it removes whichever camera currently holds that type.
            RenderTextureManager.Instance.updateableRenderTextures.Remove(textureType);
        }
    }

    private void ClearTargetTexture()
    {
        // If any link in this chain is missing, there is nothing to clear.
        if (updateableRenderTexture == null ||
            updateableRenderTexture.renderCamera == null ||
            updateableRenderTexture.renderCamera.targetTexture == null)
        {
            return;
        }

        // The active render texture is saved and restored around the clear, so whatever was
        // rendering keeps its target.
        RenderTexture old = RenderTexture.active;
        RenderTexture.active = updateableRenderTexture.renderCamera.targetTexture;
        // Clears depth and colour, leaving the texture transparent so its last contents do not
        // linger.
        GL.Clear(true, true, Color.clear);
        RenderTexture.active = old;
    }

    #endregion
}
