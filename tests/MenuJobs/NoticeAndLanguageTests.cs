// The analytics notice a first start shows (its text, its language buttons, its confirm button) and the language
// popup opened from the menu.
using RenreDor.Menu;
using Tests.Support;
using UnityEngine;
using Xunit;
using static RenreDor.Shared.RichText.LocalizedParamaterManager;
using Object = UnityEngine.Object;

namespace Tests.MenuJobs
{
    /// <summary>
    /// Checks the first-start analytics notice and the language popup by clicking their buttons and
    /// reading their fields.
    /// </summary>
    [Collection(EngineCollection.Name)]
    public class NoticeAndLanguageTests
    {
        [Fact]
        public void TheNoticeShowsItsTextSwitchesLanguageAndOnceConfirmedStaysAwayAfterARestart()
        {
            GameHost.StartToMainMenu();
            var analytics = Object.FindObjectOfType<AnalyticsManager>();
            // The notice only appears after frames run, so the test waits for it.
            Assert.True(GameHost.RunUntil(() => analytics.noticeCanvas.activeSelf), "the notice did not show");
            var notice = analytics.noticeCanvas.GetComponentInChildren<AnalyticsContainer>();
            // The shown text is compared with the localized FullGameText. NotEmpty then rules out
            // a match where both sides are empty.
            Assert.Equal(I2.Loc.ScriptLocalization.UI_AnalyticsNotice.FullGameText, Menu.Field<TMPro.TMP_Text>(notice, "descriptionText").text);
            Assert.NotEmpty(Menu.Field<TMPro.TMP_Text>(notice, "descriptionText").text);

            // The button is found by name among the manager's children, inactive ones included.
            Menu.Button(analytics, "frButton").OnFullClick();
            Assert.Equal(LanguageCode.fr, currentLang);
            analytics.noticeConfirmationButton.GetComponent<GenericButtonManager>().OnFullClick();
            Assert.True(GameHost.RunUntil(() => !analytics.noticeCanvas.activeSelf), "the notice did not close");

            // After the restart, ten frames run before the check, so a notice that was going to
            // reappear would have had time to show.
            GameHost.RestartToMainMenu();
            analytics = Object.FindObjectOfType<AnalyticsManager>();
            EngineLoop.RunFrames(10);
            Assert.False(analytics.noticeCanvas.activeSelf);
            Assert.Equal(LanguageCode.fr, currentLang);
        }

        [Fact]
        public void TheLanguagePopupOpensFromTheMenuAndItsButtonsSwitchTheLanguageKeptAfterARestart()
        {
            GameHost.StartToMainMenu();
            var popup = Object.FindObjectOfType<LanguageOptionsPopup>();

            GameObject.Find("LanguageButton").GetComponent<GenericButtonManager>().OnFullClick();
            // Whether the popup is open is read from its animator's "Showing" flag.
            Assert.True(Menu.Field<Animator>(popup, "popupAnimator").GetBool("Showing"));
            Menu.Button(popup, "frButton").OnFullClick();
            Menu.Button(popup, "CloseButton").OnFullClick();
            Assert.False(Menu.Field<Animator>(popup, "popupAnimator").GetBool("Showing"));

            GameHost.RestartToMainMenu();
            Assert.Equal(LanguageCode.fr, currentLang);
            // After the restart, both LocalizedParamaterManager and I2's LocalizationManager
            // report French.
            Assert.Equal("fr", I2.Loc.LocalizationManager.CurrentLanguageCode);
            Menu.Button(Object.FindObjectOfType<LanguageOptionsPopup>(), "enButton").OnFullClick();
            Assert.Equal(LanguageCode.en, currentLang);
        }
    }
}
