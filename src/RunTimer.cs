/*
 * Tracks elapsed run time in wall-clock ticks, keeping the total across pauses. Time banked at the
 * last pause is held in currentRunTicks. While running, the span since startTime is added on each
 * read.
 */
using System;
using UnityEngine;

public class RunTimer : MonoBehaviour
{
    #region Parameters

    public static RunTimer Instance;

    private long currentRunTicks;
    private DateTime startTime;
    private bool isRunning;

    #endregion

    #region Core Methods

    public void Awake()
    {
        Instance = this;
    }

    public long GetRunTimeTicks()
    {
        if (!isRunning)
        {
            // Stopped time - no increment
            return currentRunTicks;
        }

        // DateTime.Now follows the system clock, so time counts while the game is frozen and
        // shifts if the clock is changed.
        TimeSpan span = DateTime.Now - startTime;
        return currentRunTicks + span.Ticks;
    }

    public int GetRunTimeSeconds()
    {
        // Rounded to the nearest second and clamped to int range; 90.6 s gives 91.
        var timeRounded = Math.Round(new TimeSpan(GetRunTimeTicks()).TotalSeconds);
        return (int)Math.Clamp(timeRounded, 0, int.MaxValue);
    }

    public void StartAndResetTimer()
    {
        startTime = DateTime.Now;
        currentRunTicks = 0;
        isRunning = true;
    }

    public void ResumeTimer()
    {
        startTime = DateTime.Now;
        // Banked time is kept; only the start point moves.
        isRunning = true;
    }

    public void PauseTimer()
    {
        currentRunTicks = GetRunTimeTicks();
        isRunning = false;
    }

    public void SetTimerRaw(long ticks)
    {
        // While running, time since the last start or resume is still added on top of this value.
        currentRunTicks = ticks;
    }

    #endregion
}
