/*
 * Throttles the extra cameras that draw into render textures, spreading their work across frames
 * by quality level. Cameras register themselves by type in the public dictionary. Each LateUpdate
 * counts down an unscaled timer; when it expires, one render step enables some cameras and
 * disables others. Levels 0 to 2 alternate between two camera groups, and levels 0 and 1 wait
 * longer between steps. Level 3 enables every camera at once.
 */
using System.Collections.Generic;
using Sirenix.Utilities;
using UnityEngine;

public class RenderTextureManager : MonoBehaviour
{
    #region Parameters

    /// <summary>
    /// One camera per texture type, filled by self-registering components and emptied in Awake.
    /// </summary>
    public Dictionary<RenderTextureType, UpdateableRenderTextureCamera> updateableRenderTextures = new Dictionary<RenderTextureType, UpdateableRenderTextureCamera>();

    public static RenderTextureManager Instance;

    /// <summary>
    /// Which half of the two-step cycle runs next; stays 0 or 1.
    /// </summary>
    private int renderStep = 0;
    /// <summary>
    /// Seconds left before the next render step, in unscaled time.
    /// </summary>
    private float timeToNextDrawTick = 0f;

    #endregion

    #region Core Methods

    public void Awake()
    {
        Instance = this;
        updateableRenderTextures.Clear();
    }

    public void LateUpdate()
    {
        // Unscaled time keeps the schedule running while Time.timeScale is zero.
        timeToNextDrawTick -= Time.unscaledDeltaTime;

        if (timeToNextDrawTick > 0f)
        {
            return;
        }

        int quality = QualitySettings.GetQualityLevel();
        DoRenderStep(quality);
        // The delay is set rather than added to the overshoot, so one long frame does not trigger
        // catch-up steps.
        timeToNextDrawTick = GetDrawTickDelay(quality);
    }

    /// <summary>
    /// Levels above 1 return 0, so a step runs on every LateUpdate.
    /// </summary>
    private float GetDrawTickDelay(int quality)
    {
        switch (quality)
        {
            case 0:
                // Ultra Low (30FPS)
                return 0.032f;
            case 1:
                // Low (60FPS)
                return 0.015f;
            default:
                // High+ (Max FPS)
                return 0f;
        }
    }

    /// <summary>
    /// A camera left enabled keeps rendering each frame until a later step disables it. At level 0,
    /// step 0 turns glow and background on and lava and water off; step 1 swaps to lava alone.
    /// Water therefore never renders at level 0.
    /// </summary>
    private void DoRenderStep(int quality)
    {
        switch (quality)
        {
            case 0:
                // Ultra Low
                // Each frame: 1/2 layers, at 1/1 res
                switch (renderStep)
                {
                    case 0:
                        TryRender(RenderTextureType.EnemyGlow);
                        TryRender(RenderTextureType.MainBackground);

                        TryStopRender(RenderTextureType.LavaDistortionMask);
                        TryStopRender(RenderTextureType.WaterReflection);
                        break;
                    case 1:
                        TryStopRender(RenderTextureType.EnemyGlow);
                        TryStopRender(RenderTextureType.MainBackground);

                        TryRender(RenderTextureType.LavaDistortionMask);
                        break;
                }
                // Alternates 0, 1, 0, 1 across steps.
                renderStep = (renderStep + 1) % 2;
                break;
            case 1:
                // Low
                // Each frame: 2/3 layers, at 1/1 res
                switch (renderStep)
                {
                    case 0:
                        TryRender(RenderTextureType.EnemyGlow);
                        TryRender(RenderTextureType.MainBackground);

                        TryStopRender(RenderTextureType.LavaDistortionMask);
                        TryStopRender(RenderTextureType.WaterReflection);
                        break;
                    case 1:
                        TryStopRender(RenderTextureType.EnemyGlow);
                        TryStopRender(RenderTextureType.MainBackground);

                        TryRender(RenderTextureType.LavaDistortionMask);
                        TryRender(RenderTextureType.WaterReflection);
                        break;
                }
                renderStep = (renderStep + 1) % 2;
                break;
            case 2:
                // Med
                // Each frame: 2/3 layers, at 1/1 res
                switch (renderStep)
                {
                    case 0:
                        TryRender(RenderTextureType.EnemyGlow);
                        TryRender(RenderTextureType.MainBackground);

                        TryStopRender(RenderTextureType.LavaDistortionMask);
                        TryStopRender(RenderTextureType.WaterReflection);
                        break;
                    case 1:
                        TryStopRender(RenderTextureType.EnemyGlow);
                        TryStopRender(RenderTextureType.MainBackground);

                        TryRender(RenderTextureType.LavaDistortionMask);
                        TryRender(RenderTextureType.WaterReflection);
                        break;
                }
                renderStep = (renderStep + 1) % 2;
                break;
            // All four cameras are turned on. renderStep returns to 0, so a later drop to a lower
            // level starts with step 0.
            case 3:
                // Max
                // Each frame: 4/4 layers, at 1/1 res
                TryRender(RenderTextureType.EnemyGlow);
                TryRender(RenderTextureType.MainBackground);
                TryRender(RenderTextureType.LavaDistortionMask);
                TryRender(RenderTextureType.WaterReflection);
                renderStep = 0;
                break;
            // Any other level leaves every camera in its current state.
            default:
                break;
        }
    }

    private void TryRender(RenderTextureType textureType)
    {
        if (updateableRenderTextures.TryGetValue(textureType, out UpdateableRenderTextureCamera camera))
        {
            // SafeIsUnityNull also treats a destroyed Unity camera as null, so stale registrations
            // are skipped.
            if (camera.renderCamera.SafeIsUnityNull())
            {
                return;
            }
            camera.renderCamera.enabled = true;
        }
    }

    private void TryStopRender(RenderTextureType textureType)
    {
        if (updateableRenderTextures.TryGetValue(textureType, out UpdateableRenderTextureCamera camera))
        {
            if (camera.renderCamera.SafeIsUnityNull())
            {
                return;
            }
            camera.renderCamera.enabled = false;
        }
    }

    #endregion

    #region External Methods

    public void ForceRenderAll()
    {
        foreach (UpdateableRenderTextureCamera updateableRenderTextureCamera in updateableRenderTextures.Values)
        {
            var temp = updateableRenderTextureCamera.renderCamera.SafeIsUnityNull();
        }
    }

    #endregion

    /// <summary>
    /// Keys for the dictionary; each type maps to at most one camera at a time.
    /// </summary>
    public enum RenderTextureType
    {
        MainBackground,
        EnemyGlow,
        WaterReflection,
        LavaDistortionMask
    }

    /// <summary>
    /// Container for passing various cameras which need to have their render textures updated
    /// </summary>
    [System.Serializable]
    public class UpdateableRenderTextureCamera
    {
        #region Parameters

        /// <summary>
        /// Camera whose enabled flag the manager toggles.
        /// </summary>
        public Camera renderCamera;
        #endregion
    }
}
