// The platform services as the game reaches them in play: an achievement unlocked by what happens in a combat,
// the rich presence on Discord and Steam following the player from the menu into a run, analytics collected
// only once the player has switched the setting on (the first-start notice aside), and the wishlist popup's
// store button opening the store page in the Steam overlay.
using System.Linq;
using System.Reflection;
using Discord.Sdk;
using RenreDor.Combat;
using RenreDor.GameState;
using Steamworks;
using Tests.Support;
using Unity.Services.Analytics;
using UnityEngine;
using Xunit;

namespace Tests.Services
{
    [Collection(EngineCollection.Name)]
    public class PlatformServicesTests
    {
        static void Press(GenericButtonManager button)
        {
            button.OnSelectDown();
            button.OnFullClick();
        }

        // A button by name among the scene's objects, hidden ones included.
        static GenericButtonManager Button(string name)
        {
            return Object.FindObjectsOfType<Transform>().Where(t => t.parent == null)
                .SelectMany(t => t.GetComponentsInChildren<GenericButtonManager>(true)).Single(b => b.name == name);
        }

        static Activity DiscordPresence()
        {
            var client = (Client)typeof(DiscordSocialManagaer).GetField("client", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(DiscordSocialManagaer.Instance);
            return client.RichPresence;
        }

        [Fact]
        public void LosingARunUnlocksTheLoseRunAchievementOnSteam()
        {
            SteamUserStats.SetAppAchievements(new[] { "Lose_Run", "Boss_1_Win" });
            GameHost.StartCombat();
            PlayerRepresentation.Instance.state.curHealth = 1;
            Assert.DoesNotContain(SteamUserStats.Achievements, a => a.State);

            Press(Object.FindObjectOfType<EndTurnButtonManager>().button);

            Assert.True(GameHost.RunUntil(() => PlayerRepresentation.Instance.IsDead()), "the player did not die");
            Assert.Equal(new[] { "Lose_Run" }, SteamUserStats.Achievements.Where(a => a.State).Select(a => a.Identifier));
        }

        [Fact]
        public void RichPresenceShowsTheMenuThenTheRunsNightAndCharacter()
        {
            SteamFriends.RichPresence.Clear();
            GameHost.StartToMainMenu();

            Assert.Equal("MainMenu", SteamFriends.RichPresence["gamestatus"]);
            Assert.Equal("#StatusSolo", SteamFriends.RichPresence["steam_display"]);
            Assert.Equal("On the Main Menu", DiscordPresence().Details);
            Assert.Null(DiscordPresence().State);

            GameHost.StartCombat();

            Assert.Equal("CharFeld", SteamFriends.RichPresence["gamestatus"]);
            Assert.Equal("#StatusWithNight", SteamFriends.RichPresence["steam_display"]);
            Assert.Equal(EncounterSetManager.Instance.encountersLoaded.ToString(), SteamFriends.RichPresence["SCORE"]);
            Assert.Equal("Crystal Dunes, Night " + EncounterSetManager.Instance.encountersLoaded, DiscordPresence().Details);
            Assert.Equal("Persist", DiscordPresence().State);
            Assert.NotEqual(0ul, DiscordPresence().Timestamps.Start);
        }

        // From a first start: the notice is up; the player may switch analytics on in the settings, confirms the
        // notice (it stays dismissed) and starts a new run, into the run's scene.
        static void StartARunFromTheFirstStart(bool switchAnalyticsOn)
        {
            GameHost.StartToMainMenu();
            var analytics = Object.FindObjectOfType<AnalyticsManager>();
            Assert.True(analytics.noticeCanvas.activeSelf, "the first-start notice is not up");
            if (switchAnalyticsOn)
            {
                Press(Button("analyticsEnabled"));
            }
            analytics.ConfirmNotice();
            Assert.True(GameHost.RunUntil(() => !analytics.noticeCanvas.activeSelf), "the notice did not close");
            Assert.True(SaveUtility.metaProgressionData.analyticsNoticeShown);
            Object.FindObjectOfType<RenreDor.Menu.MainMenuManager>().startRunButton.Selected.Invoke();
            Assert.True(GameHost.RunUntil(() => GameHost.InScene("CombatScene")), "the run did not start");
        }

        [Fact]
        public void ARunStartIsRecordedWithItsParametersOnlyOnceThePlayerSwitchesAnalyticsOn()
        {
            AnalyticsService.Instance.StopDataCollection();
            AnalyticsService.RecordedEvents.Clear();

            StartARunFromTheFirstStart(false);
            Assert.Empty(AnalyticsService.RecordedEvents);

            StartARunFromTheFirstStart(true);
            Unity.Services.Analytics.Event started = Assert.Single(AnalyticsService.RecordedEvents);
            Assert.Equal("RunStartedEvent", started.Name);
            Assert.Equal((int)RenreDor.Shared.PlayerClass.PlayerClassType.Persist, started.Parameters["PlayerClass"]);
            Assert.Equal(0, started.Parameters["TotalRuns"]);
        }

        [Fact]
        public void TheWishlistPopupsStoreButtonOpensTheStorePageInTheSteamOverlay()
        {
            GameHost.StartToMainMenu();
            SteamFriends.StoreOverlayRequests.Clear();
            var wishlist = Button("StoreButton").GetComponentInParent<WishlistScreen>(true);
            Assert.False(wishlist.gameObject.activeSelf);

            Press(Button("WishlistButton"));
            Assert.True(wishlist.gameObject.activeSelf);
            Press(Button("StoreButton"));

            Assert.Equal(SteamworksHelper.TARGET_APP_ID, Assert.Single(SteamFriends.StoreOverlayRequests).Value);
        }
    }
}
