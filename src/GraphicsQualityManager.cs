/*
 * Keeps the game's display mode, resolution and target monitor in a static liveDisplayConfig and
 * applies them to Unity's Screen. Awake fills the config with defaults and subscribes to int and
 * int2 settings writes. Start and each such write reload the saved keys from the local settings
 * file through ES3 and call DisplayUpdate. DisplayUpdate maps the mode index to a FullScreenMode
 * and checks the resolution against the monitor's mode list: a minimum size when windowed, an
 * exact listed mode otherwise. It then applies the result and raises OnDisplayUpdated, and each
 * frame it also pushes unscaled time values into global shader properties.
 */
using RenreDor.Settings;
using System;
using System.Collections.Generic;
using UnityEngine;
using Unity.Mathematics;
using UnityEngine.Events;

public class GraphicsQualityManager : MonoBehaviour
{
    public static GraphicsQualityManager Instance;

    public UnityEvent OnDisplayUpdated = new UnityEvent();
    public UnityEvent<bool> OnIsDirty = new UnityEvent<bool>(); //For showing the "Apply Changes" button

    /// <summary>
    /// Snapshot of the applied display settings; Equals and GetHashCode both use all three fields,
    /// so two configs holding the same values compare equal and hash alike.
    /// </summary>
    public struct DisplayConfig
    {
        public int2 screenRes;
        public int targetDisplayIndex;
        public int windowModeIndex; //0 = FullScreen Window, 1 = Fullscreen (TRUE FULLSCREEN), 2 = Windowed

        /// <summary>
        /// The resolution comes from GetFallbackDisplayResolution, so it depends on the monitor
        /// modes available at call time; index 0 for the mode means borderless full screen.
        /// </summary>
        public static DisplayConfig Default()
        {
            DisplayConfig defaultConfig = new DisplayConfig();
            defaultConfig.screenRes = GetFallbackDisplayResolution();
            defaultConfig.targetDisplayIndex = 0;
            defaultConfig.windowModeIndex = 0;
            return defaultConfig;
        }

        public override bool Equals(object obj)
        {
            return obj is DisplayConfig other
                && this.screenRes.Equals(other.screenRes)
                && this.targetDisplayIndex == other.targetDisplayIndex
                && this.windowModeIndex == other.windowModeIndex;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(screenRes, targetDisplayIndex, windowModeIndex);
        }
    }
    /// <summary>
    /// Static, so it is shared by all instances; it holds what was last applied, not what the
    /// settings UI currently shows.
    /// </summary>
    public static DisplayConfig liveDisplayConfig;
    public Coroutine delayDisplayUpdate;

    void Awake()
    {
        Instance = this;
        // Defaults must be in place before Start, because SetStartupGraphics only overwrites
        // fields whose keys exist in the save file.
        liveDisplayConfig = DisplayConfig.Default();

        // Every write reported by these two events, whatever its key, runs OnSettingUpdated and so
        // reapplies the display.
        SettingsBinder<int>.dataWrittenGlobal.AddListener((key) => { OnSettingUpdated(key); });
        SettingsBinder<int2>.dataWrittenGlobal.AddListener((key) => { OnSettingUpdated(key); });
    }

    void Start()
    {
        SetStartupGraphics();
        OnIsDirty.Invoke(false);
    }

    void Update()
    {
        // Unscaled time keeps advancing when Time.timeScale is zero, so shaders reading these
        // globals can still animate while the game is paused.
        Shader.SetGlobalFloat("_UnscaledTime", Time.unscaledTime);
        Shader.SetGlobalFloat("_UnscaledDeltaTime", Time.unscaledDeltaTime);
        Shader.SetGlobalFloat("_UnscaledSinTime", Mathf.Sin(Time.unscaledDeltaTime));
    }

    void SetStartupGraphics()
    {

        // Each key is read only if present, so a missing key leaves the current value in
        // liveDisplayConfig unchanged.
        if (ES3.KeyExists("screenRes", SaveUtility.LOCALONLY_settingsFilename.GetPath("")))
        {
            liveDisplayConfig.screenRes = ES3.Load<int2>("screenRes", SaveUtility.LOCALONLY_settingsFilename.GetPath(""));
        }

        if (ES3.KeyExists("targetScreen", SaveUtility.LOCALONLY_settingsFilename.GetPath("")))
        {
            liveDisplayConfig.targetDisplayIndex = ES3.Load<int>("targetScreen", SaveUtility.LOCALONLY_settingsFilename.GetPath(""));
        }

        if (ES3.KeyExists("windowMode", SaveUtility.LOCALONLY_settingsFilename.GetPath("")))
        {
            liveDisplayConfig.windowModeIndex = ES3.Load<int>("windowMode", SaveUtility.LOCALONLY_settingsFilename.GetPath(""));
        }

        DisplayUpdate();
    }

    //Utilities ========================================
    void OnSettingUpdated(string editedSetting)
    {
        // Only the quality preset key changes QualitySettings; every other int or int2 key just
        // falls through to the display reload below.
        if (editedSetting == "graphicsQualityPreset")
        {
            QualitySettings.SetQualityLevel(SettingsBinder<int>.LoadFromKey(editedSetting));
        }

        // Reloads from the settings file, so the display follows saved values right after any
        // write.
        SetStartupGraphics();
    }



    //For showing the Apply button when the user clicks the screen mode.

    bool CheckIfDirty()
    {
        // Compares the saved window mode and resolution with what is applied; the target display
        // index is not part of this check.
        bool newIsDirty = false;


        int windowMode = SettingsBinder<int>.LoadFromKey("windowMode");
        if (!windowMode.Equals(liveDisplayConfig.windowModeIndex))
        {
            newIsDirty = true;
        }

        int2 newResolution = SettingsBinder<int2>.LoadFromKey("screenRes");
        if (!newResolution.Equals(liveDisplayConfig.screenRes))
        {
            newIsDirty = true;
        }

        return newIsDirty;
    }

    static void ForceScreenMode(FullScreenMode screenMode)
    {
        Screen.fullScreenMode = screenMode;
    }

    static void ForceScreenMode_Resolution(FullScreenMode screenMode, int xRes, int yRes)
    {
        Screen.SetResolution(xRes, yRes, screenMode);
    }

    void DisplayUpdate()
    {
        Screen.fullScreenMode = IndexToScreenmode(liveDisplayConfig.windowModeIndex);
        if (IndexToScreenmode(liveDisplayConfig.windowModeIndex) == FullScreenMode.Windowed)
        {
            EnsureMinResolution(); // Keeps the window at a readable size
            // A windowed size only has to meet the minimum; it does not need to be one of the
            // monitor's listed modes.
            Screen.SetResolution(liveDisplayConfig.screenRes.x, liveDisplayConfig.screenRes.y, FullScreenMode.Windowed);
        }
        else
        {
            // Full screen modes must use a listed mode; an unknown size is replaced with the first
            // entry from GetValidResolutions.
            EnsureResolutionSafety();
            Screen.SetResolution(liveDisplayConfig.screenRes.x, liveDisplayConfig.screenRes.y, IndexToScreenmode(liveDisplayConfig.windowModeIndex));
        }

        // targetDisplayIndex is only reported here; this method does not move the window to
        // another monitor.
        Debug.Log($"Display Settings SET: [{liveDisplayConfig.screenRes.x}x{liveDisplayConfig.screenRes.y}]" +
            $" on Monitor [{liveDisplayConfig.targetDisplayIndex}] in [{IndexToScreenmode(liveDisplayConfig.windowModeIndex).ToString()}] screen mode.");

        OnDisplayUpdated.Invoke();
    }

    static void EnsureDisplayIndexSafety()
    {
        liveDisplayConfig.targetDisplayIndex = math.clamp(liveDisplayConfig.targetDisplayIndex, 0, (Display.displays.Length - 1));
    }

    static void EnsureResolutionSafety()
    {
        List<Resolution> validResolutions = GetValidResolutions();
        // With no listed modes at all, the fallback resolution is used and no matching is tried.
        if(validResolutions.Count == 0)
        {
            liveDisplayConfig.screenRes = GetFallbackDisplayResolution();
            return;
        }

        bool isValidResolution = false;

        // Width and height must both match and refresh rate is ignored. Example: a saved 1366x768
        // on a monitor listing only 1920x1080 and 1280x720 becomes the first listed entry.
        for(int i = 0; i < validResolutions.Count; i++)
        {
            if(validResolutions[i].height == liveDisplayConfig.screenRes.y && validResolutions[i].width == liveDisplayConfig.screenRes.x)
            {
                isValidResolution = true;
                break;
            }
        }

        if (!isValidResolution)
        {
            liveDisplayConfig.screenRes = new int2(validResolutions[0].width, validResolutions[0].height);
            
        }
    }

    static void EnsureMinResolution() 
    {
        Resolution minRes = GetReasonableMinimumResolution();
        // Either axis below the minimum replaces both axes. Example: 1600x600 against a 1280x720
        // minimum becomes 1280x720.
        if (liveDisplayConfig.screenRes.x < minRes.width || liveDisplayConfig.screenRes.y < minRes.height)
        {
            liveDisplayConfig.screenRes = new int2(minRes.width, minRes.height);
        }
    }

    /// <summary>
    /// Highest reasonable resolution.
    /// If there are none, defaults to the current resolution, at least 1280x720
    /// </summary>
    /// <returns></returns>
    static int2 GetFallbackDisplayResolution()
    {
        List<Resolution> validResolutions = GetValidResolutions();
        if (validResolutions.Count > 0)
        {
            return new int2(validResolutions[0].width, validResolutions[0].height);
        }

        // With no listed modes, the current resolution is used, raised per axis to at least 1280
        // and 720, so 1024x768 becomes 1280x768.
        return new int2(math.max(Screen.currentResolution.width, 1280), math.max(Screen.currentResolution.height, 720));
    }

    /// <summary>
    /// Reasonable resolution to get what was originally expected to be considerably easier readable.
    /// </summary>
    /// <returns></returns>
    static Resolution GetReasonableMinimumResolution()
    {
        List<Resolution> validResolutions = GetValidResolutions();
        if (validResolutions.Count == 0)
        {
            return new Resolution() { width = 1280, height = 720 };
        }

        //Try and find 720p
        for (int i = validResolutions.Count - 1; i >= 0; i--)
        {
            // Scanning from the end of the list, the first mode at least 1280 wide and 720 high is
            // returned. Example: for [2560x1440, 1920x1080, 1280x720, 800x600] the scan skips
            // 800x600 and returns 1280x720.
            Resolution res = validResolutions[i];

            if (res.width >= 1280 && res.height >= 720)
            {
                return res;
            }
        }

        //If it does not exist, just defaults to the highest.
        return validResolutions[0];
    }


    //Handy converter since our setting screen mode setting's values isn't directly be translatable into FullScreenMode.
    public static FullScreenMode IndexToScreenmode(int index) //A handy little converter cause the setting's values isn't the same as FullScreenMode.
    {
        // Any index other than 0, 1 or 2 maps to borderless full screen, so an out-of-range saved
        // value still gives a usable mode.
        return index switch
        {
            0 => FullScreenMode.FullScreenWindow,
            1 => FullScreenMode.ExclusiveFullScreen,
            2 => FullScreenMode.Windowed,
            _ => FullScreenMode.FullScreenWindow
        };
    }

    public static List<Resolution> GetValidResolutions()
    {
        // Copies Screen.resolutions, which can list the same size several times, for example once
        // per refresh rate.
        List<Resolution> rawList = new(Screen.resolutions);

        List<Resolution> filteredList = new List<Resolution>();

        //Sort out any weird duplicates:
        foreach (Resolution res in rawList)
        {
            if (filteredList.Count > 0)
            {
                Resolution lastRes = filteredList[filteredList.Count - 1];
                // Only a repeat of the entry just kept is dropped, so duplicates collapse only
                // when they sit next to each other in Screen.resolutions.
                if (res.height == lastRes.height && res.width == lastRes.width)
                {
                    continue;
                }
            }

            filteredList.Add(res);
        }

        // Reversed so the entry listed last by Screen.resolutions becomes index 0, which the
        // fallback and safety checks take as the preferred mode.
        filteredList.Reverse();

        return filteredList;
    }
}
