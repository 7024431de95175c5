// The settings screen's dropdowns (opened, an option picked, applied and saved) and a volume slider's step buttons.
using System.Linq;
using RenreDor.Settings;
using Tests.Support;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.MenuJobs
{
    /// <summary>
    /// Putting the class in the EngineCollection xUnit collection makes its tests run one after
    /// another with the other classes of that collection, not in parallel with them.
    /// </summary>
    [Collection(EngineCollection.Name)]
    public class SettingsWidgetTests
    {
        /// <summary>
        /// Searches every SettingsBinderBase under SettingsManager, inactive ones too, for the one
        /// whose GameObject is named key, and returns that object's T component; Single throws when
        /// there is no match or more than one.
        /// </summary>
        static T Control<T>(string key) where T : Component
        {
            return SettingsManager.Instance.GetComponentsInChildren<SettingsBinderBase>(true).Single(b => b.name == key).GetComponent<T>();
        }

        /// <summary>
        /// Opens the keyed dropdown and returns the option buttons under its list in hierarchy
        /// order, which the callers index by position; without the true flag, only active buttons
        /// are returned.
        /// </summary>
        static GenericButtonManager[] Open(string key)
        {
            var dropdown = Control<GenericDropdown>(key);
            Menu.Field<GenericButtonManager>(dropdown, "primaryButton").OnFullClick();
            // One frame lets the click take effect before the list's visibility is checked.
            EngineLoop.RunFrame();
            Assert.True(Menu.Field<GameObject>(dropdown, "dropdownParent").activeSelf);
            return Menu.Field<GameObject>(dropdown, "dropdownParent").GetComponentsInChildren<GenericButtonManager>();
        }

        [Fact]
        public void EachDropdownOpensAndTheOptionPickedIsAppliedSavedAndClosesTheList()
        {
            GameHost.StartToMainMenu();
            Menu.Button(Object.FindObjectOfType<RenreDor.Menu.MainMenuManager>(), "SettingsButton").OnFullClick();
            EngineLoop.RunFrame();
            SettingsManager.Instance.settingsCategoryButtons[SettingsCategory.Graphics].OnFullClick();
            EngineLoop.RunFrame();
            // The local-only settings file is where the saved windowMode is read from later.
            string local = SaveUtility.LOCALONLY_settingsFilename.GetPath();

            // The third option (index 2) is expected to give FullScreenMode.Windowed on the screen
            // and a saved windowMode of 2.
            Open("WindowMode")[2].OnFullClick();
            // The second resolution option is expected to set the screen to 1600x900.
            Open("Resolution")[1].OnFullClick();
            GenericButtonManager[] screens = Open("TargetScreen");
            // Clicking the primary button again without picking an option must close the
            // TargetScreen list, as checked below.
            Menu.Field<GenericButtonManager>(Control<GenericDropdown>("TargetScreen"), "primaryButton").OnFullClick();

            Assert.Equal(FullScreenMode.Windowed, Screen.fullScreenMode);
            Assert.Equal((1600, 900), (Screen.width, Screen.height));
            Assert.Equal(2, ES3.Load<int>("windowMode", local));
            Assert.NotEmpty(screens);
            // Picking an option must also close the list it came from.
            Assert.False(Menu.Field<GameObject>(Control<GenericDropdown>("WindowMode"), "dropdownParent").activeSelf);
            Assert.False(Menu.Field<GameObject>(Control<GenericDropdown>("TargetScreen"), "dropdownParent").activeSelf);
            // Puts the screen back to 1920x1080 in FullScreenWindow, so later tests do not start
            // in the windowed 1600x900 this test set; it runs only if every assert above passed.
            Screen.SetResolution(1920, 1080, FullScreenMode.FullScreenWindow);
        }

        [Fact]
        public void AVolumeSliderStepsByItsSideButtonsAndKeepsTheValueAfterARestart()
        {
            GameHost.StartToMainMenu();
            var slider = Control<GenericSlider>("sfxVolume");

            // From the asserts, each step is 0.1: one right click gives 0.6, then two left clicks
            // give 0.4, compared to three decimal places.
            Menu.Button(slider, "RightButton").OnFullClick();
            Assert.Equal(0.6f, slider.sliderValue, 3);
            Menu.Button(slider, "LeftButton").OnFullClick();
            Menu.Button(slider, "LeftButton").OnFullClick();

            // The restart keeps the save folder, so 0.4 can only come from the saved setting, and
            // the slider is looked up again instead of reusing the earlier reference.
            GameHost.StartToMainMenu(sameSaveFolder: true);
            Assert.Equal(0.4f, Control<GenericSlider>("sfxVolume").sliderValue, 3);
        }
    }
}
