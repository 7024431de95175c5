// The settings jobs on the main menu's settings screen: open it and switch pages, change a display, quality or
// comfort setting through its control (applied at once, written to the settings file, read back on the next start
// on the same machine), and the first launch's automatic quality preset.
using System.Linq;
using RenreDor.Settings;
using Tests.Support;
using Unity.Mathematics;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.Settings
{
    [Collection(EngineCollection.Name)]
    public class SettingsTests
    {
        /// <summary>
        /// Searches inactive children too, picks the one binder whose GameObject has this name and
        /// returns the requested component on it. Single throws if the name is missing or repeated.
        /// </summary>
        static T Control<T>(string key) where T : Component
        {
            return SettingsManager.Instance.GetComponentsInChildren<SettingsBinderBase>(true).Single(b => b.name == key).GetComponent<T>();
        }

        /// <summary>
        /// The local-only settings file, which the display and quality tests read back with ES3.
        /// </summary>
        static string LocalFile => SaveUtility.LOCALONLY_settingsFilename.GetPath();

        [Fact]
        public void SettingsOpenFromTheMenuOnGameplayAndSwitchPagesAndClose()
        {
            GameHost.StartToMainMenu();
            SettingsManager settings = SettingsManager.Instance;
            Assert.False(settings.SettingsMenuIsOpen());

            // The settings button is found by name and its event invoked, and one frame is run
            // before the open check.
            Object.FindObjectsOfType<GenericButtonManager>().Single(b => b.name == "SettingsButton").Selected.Invoke();
            EngineLoop.RunFrame();
            Assert.True(settings.SettingsMenuIsOpen());
            // Gameplay is the page that shows on opening.
            Assert.True(settings.settingsCategoryLayout[SettingsCategory.Gameplay].gameObject.activeSelf);

            // Switching to Graphics must also hide Gameplay's page.
            settings.settingsCategoryButtons[SettingsCategory.Graphics].Selected.Invoke();
            Assert.Equal(SettingsCategory.Graphics, settings.activeCategory);
            Assert.True(settings.settingsCategoryLayout[SettingsCategory.Graphics].gameObject.activeSelf);
            Assert.False(settings.settingsCategoryLayout[SettingsCategory.Gameplay].gameObject.activeSelf);

            settings.GetComponentsInChildren<GenericButtonManager>().Single(b => b.name == "CloseButton").Selected.Invoke();
            Assert.False(settings.SettingsMenuIsOpen());
        }

        [Fact]
        public void WindowModeAndResolutionApplySaveAndComeBackOnTheNextStart()
        {
            GameHost.StartToMainMenu();
            // Sets dropdown index 2 for window mode and index 1 for resolution; the asserts below
            // tie these to Windowed and 1600x900.
            Control<GenericDropdown>("WindowMode").SetDropdownState(2);
            Control<GenericDropdown>("Resolution").SetDropdownState(1);

            Assert.Equal(FullScreenMode.Windowed, Screen.fullScreenMode);
            Assert.Equal((1600, 900), (Screen.width, Screen.height));
            // The keys read straight from the local file show that the change was written at once,
            // not only applied.
            Assert.Equal(2, ES3.Load<int>("windowMode", LocalFile));
            Assert.Equal(new int2(1600, 900), ES3.Load<int2>("screenRes", LocalFile));

            // The screen is moved to other values, so the restart has to restore the saved ones.
            Screen.SetResolution(1920, 1080, FullScreenMode.FullScreenWindow);
            // sameSaveFolder keeps the settings file written by the previous start.
            GameHost.StartToMainMenu(sameSaveFolder: true);
            Assert.Equal(FullScreenMode.Windowed, Screen.fullScreenMode);
            Assert.Equal((1600, 900), (Screen.width, Screen.height));
            // The restarted dropdowns also show the loaded indices.
            Assert.Equal(2, Control<GenericDropdown>("WindowMode").selectedState);
            Assert.Equal(1, Control<GenericDropdown>("Resolution").selectedState);
        }

        [Fact]
        public void QualityPresetAppliesSavesAndComesBackWithoutTheFirstLaunchPresetOverridingIt()
        {
            GameHost.StartToMainMenu();
            // One step back on the carousel; the asserts tie the result to quality level 1.
            Control<GenericCarousel>("QualityPreset").IncrementCarosel(-1);

            Assert.Equal(1, QualitySettings.GetQualityLevel());
            Assert.Equal(1, ES3.Load<int>("graphicsQualityPreset", LocalFile));

            // Reset to 0 before the restart. Level 1 afterwards, rather than 0 or the first-launch
            // pick of 2 from the last test, shows that the saved preset was applied.
            QualitySettings.SetQualityLevel(0);
            GameHost.StartToMainMenu(sameSaveFolder: true);
            Assert.Equal(1, QualitySettings.GetQualityLevel());
            Assert.Equal(1, Control<GenericCarousel>("QualityPreset").selectedState);
        }

        [Fact]
        public void BlueprintSortingToggleAppliesSavesAndComesBackOnTheNextStart()
        {
            GameHost.StartToMainMenu();
            Assert.True(ControllerUIInputManager.ALLOW_BLUEPRINT_SORTING);
            // It starts on, and one full click switches it off.
            Control<GenericButtonManager>("blueprintSorting").OnFullClick();

            Assert.False(ControllerUIInputManager.ALLOW_BLUEPRINT_SORTING);
            // This toggle is saved to settingsFilename, not to the local-only file the display
            // settings use.
            Assert.False(ES3.Load<bool>("blueprintSorting", SaveUtility.settingsFilename.GetPath()));

            // Forced back on, so only a load from the file can turn it off again.
            ControllerUIInputManager.ALLOW_BLUEPRINT_SORTING = true;
            GameHost.StartToMainMenu(sameSaveFolder: true);
            Assert.False(ControllerUIInputManager.ALLOW_BLUEPRINT_SORTING);
            Assert.False(Control<GenericButtonManager>("blueprintSorting").isToggledOn);
        }

        // The stand-in's graphics device is no low-end GPU, so the first launch picks the high preset; off a Steam
        // Deck the handheld mode starts off.
        [Fact]
        public void FirstLaunchMarksTheMachineAndPicksThePresetAndHandheldMode()
        {
            // Both values start opposite to what the first launch should choose, so each later
            // assert shows the launch changed them.
            QualitySettings.SetQualityLevel(0);
            ControllerUIInputManager.IS_HANDHELD_VISUAL_MODE = true;
            GameHost.StartToMainMenu();

            // After the first launch the flag is stored as false, marking this machine as already
            // launched.
            Assert.False(ES3.Load<bool>("firstLaunchOnThisPC", LocalFile));
            Assert.Equal(2, ES3.Load<int>("graphicsQualityPreset", LocalFile));
            Assert.Equal(2, QualitySettings.GetQualityLevel());
            Assert.False(ES3.Load<bool>("isHandheldVisualMode", LocalFile));
            Assert.False(ControllerUIInputManager.IS_HANDHELD_VISUAL_MODE);
        }
    }
}
