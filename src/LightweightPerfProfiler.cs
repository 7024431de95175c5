/*
 * Measures average frame rate over windows of 6000 frames. Each result goes to analytics and the
 * log. The static Instance lets other code restart the window through ResetTimer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LightweightPerfProfiler : MonoBehaviour
{
    #region Parameters

    public static LightweightPerfProfiler Instance;

    private const int frameWindow = 6000;

    private double startTime;
    private int curFrame;

    #endregion

    #region Core Methods

    public void Awake()
    {
        Instance = this;
    }

    public void Start()
    {
        ResetTimer();
    }

    public void ResetTimer()
    {
        startTime = Time.unscaledTimeAsDouble;
        curFrame = 0;
    }

    private void Update()
    {
        // The reporting frame is not counted, so each window is 6000 counted frames plus the one
        // that reports.
        if (curFrame >= frameWindow)
        {
            TriggerMessageAndReset();
        }
        else
        {
            curFrame += 1;
        }
    }

    private void TriggerMessageAndReset()
    {
        // Frames divided by elapsed unscaled seconds; 6000 frames in 100 seconds gives 60.
        float avgFps = (float)(frameWindow / (Time.unscaledTimeAsDouble - startTime));

        AnalyticsManager.SystemHeartbeat(avgFps);

        Debug.Log($"AVG FPS: {avgFps.ToString("F2")}  |  SCENE: {SceneManager.GetActiveScene().name}");

        ResetTimer();
    }

    #endregion
}
