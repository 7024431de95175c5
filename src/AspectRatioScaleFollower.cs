/*
 * Moves and scales this object between two serialized layouts according to the screen's aspect
 * ratio. It only recomputes when ScreenSizeRenderTexture raises its texture-updated event. If no
 * such instance exists at start, it removes itself.
 */
using UnityEngine;

public class AspectRatioScaleFollower : MonoBehaviour
{
    #region Parameters

    [SerializeField] private Vector3 StandardScale;
    [SerializeField] private Vector3 StandardPos;
    [SerializeField] private Vector3 ScaledScale;
    [SerializeField] private Vector3 ScaledPos;

    #endregion

    #region Core Methods

    private void Start()
    {
        if (ScreenSizeRenderTexture.Instance == null)
        {
            // Destroys only this component; the GameObject keeps the transform it was authored
            // with.
            Destroy(this);
            return;
        }

        ScreenSizeRenderTexture.Instance.OnScreenTextureUpdated.AddListener(ScaleUpdated);
    }

    private void ScaleUpdated()
    {
        float aspect = ((float)Screen.width / (float)Screen.height);
        // t is 0 at 16:9 (about 1.78) and 1 at 16:10 (1.6). InverseLerp clamps, so wider screens
        // keep the standard values and 4:3 (1.33) gets the scaled ones.
        float t = Mathf.InverseLerp(16f / 9f, 16f / 10f, aspect);

        transform.localScale = Vector3.Lerp(StandardScale, ScaledScale, t);
        transform.localPosition = Vector3.Lerp(StandardPos, ScaledPos, t);
    }

    private void OnDestroy()
    {
        if (ScreenSizeRenderTexture.Instance != null)
        {
            ScreenSizeRenderTexture.Instance.OnScreenTextureUpdated.RemoveListener(ScaleUpdated);
        }
    }

    #endregion
}
