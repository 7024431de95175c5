/*
 * Shows a one-time analytics notice after starting Unity Gaming Services, and switches data
 * collection on or off when the matching bool setting is written. It also sends gameplay and
 * system events to Unity Analytics. Each static sender builds one nested Event subclass, fills it
 * from the caller's arguments plus live singletons and save data, and records it. The event
 * properties are write-only and forward to SetParameter. Most senders first check
 * SuppressAnalytics and wrap their work in try/catch, so an unavailable singleton only logs an
 * error. The formatter methods flatten card, item and eclipse lists into comma-separated strings,
 * using shared static StringBuilders that each call clears first.
 */
using System.Collections.Generic;
using UnityEngine;
using Unity.Services.Analytics;
using Unity.Services.Core;
using System;
using RenreDor.GameState;
using RenreDor.Combat;
using RenreDor.Shared;
using Cysharp.Threading.Tasks;
using UnityEngine.Events;
using I2.Loc;
using System.Runtime.ExceptionServices;
using RenreDor.Sigils.Definitions;
using RenreDor.Ascension;
using BrivoTro.Utilities;
using RenreDor.Settings;
using System.Text;
using RenreDor.Map;
using RenreDor.Items;
using System.Linq;
using Steamworks;

/// <summary>
/// This component will initialize Unity Services so that you can use Analytics.
/// </summary>
public class AnalyticsManager : MonoBehaviour
{
    
    /// <summary>
    /// Shared by every CardSetFormatter call across all instances. It is cleared at the start of
    /// each call and copied out with ToString, so a returned string stays valid after later calls.
    /// It starts with room for 512 characters and grows if a deck needs more.
    /// </summary>
    private static StringBuilder cardSetStringBuilder = new StringBuilder(512);
    /// <summary>
    /// Same reuse pattern as cardSetStringBuilder, but used only by EclipseSetFormatter, so eclipse
    /// formatting never overwrites a card string that is still being built.
    /// </summary>
    private static StringBuilder eclipseSetStringBuilder = new StringBuilder(512);
    /// <summary>
    /// Used by both ItemSetFormatter overloads. Within one event initializer the calls run one
    /// after another, and each finishes with ToString before the next Clear, so they do not
    /// overwrite each other's output.
    /// </summary>
    private static StringBuilder itemSetStringBuilder = new StringBuilder(512);
    bool initalized;

    /// <summary>
    /// Enabled only when save data says the notice has not yet been acknowledged.
    /// </summary>
    public GameObject noticeConfirmationButton;
    /// <summary>
    /// Root of the notice UI. Start hides it at once and re-enables it only after services finish
    /// initializing and the notice is still owed.
    /// </summary>
    public GameObject noticeCanvas;
    [SerializeField] private LanguageOptions languageOptions; 
    /// <summary>
    /// Faded out by RemoveCanvas. Its interactable flag is turned off first, so the notice cannot
    /// be clicked while it is fading.
    /// </summary>
    public CanvasGroup canvasGroup;
    /// <summary>
    /// Set only by SetDirty. When true, RemoveCanvas loads scene index 1 before fading the notice.
    /// </summary>
    bool needsMenuReload = false;
    /// <summary>
    /// Pushed onto the controller UI stack while the notice is showing, and removed again in
    /// ConfirmNotice.
    /// </summary>
    public ControllerUIInputManager.ControllerUILayout analyticsLayout;
    /// <summary>
    /// Latches after the first ConfirmNotice, so repeated clicks do not save again or start a
    /// second fade.
    /// </summary>
    private bool confirmed = false;
    
    /// <summary>
    /// Initialize the class and start Unity Gaming Services.
    /// </summary>
    async void Start()
    {
        // Both notice objects start hidden, so nothing shows while services are still
        // initializing.
        initalized = false;
        noticeConfirmationButton.SetActive(false);
        noticeCanvas.SetActive(false);
        

        // Awaits Unity Services start-up before anything else. The notice check, the user ID log
        // and the settings listener below all run only after this completes, so
        // AnalyticsService.Instance is first touched after initialization.
        await UnityServices.InitializeAsync();
        initalized = true;

        // The persisted flag makes the notice a one-time prompt. ConfirmNotice sets it and saves,
        // so later launches skip this block entirely.
        if(!SaveUtility.metaProgressionData.analyticsNoticeShown)
        {
            noticeCanvas.SetActive(true);
            noticeConfirmationButton.SetActive(true);
             // Both the analytics layout and the language options layout are added. Controller
             // navigation can then reach the language picker as well as the confirm button while
             // the notice is up.
             ControllerUIInputManager.Instance.AddUILayout(analyticsLayout, false);
            ControllerUIInputManager.Instance.AddUILayout(languageOptions.langUILayout, false);
        }

        // Runs whether or not the notice was shown, once initialization has finished.
        UnityEngine.Debug.Log($"Started UGS Analytics Sample with user ID: {AnalyticsService.Instance.GetAnalyticsUserID()}");
        
        // Subscribes to every bool setting write, and OnSettingUpdated filters by key. Because the
        // listener is added only after initialization, bool settings written earlier in the launch
        // do not toggle collection through this path.
        SettingsBinder<bool>.dataWrittenGlobal.AddListener((string key) =>
        {
            OnSettingUpdated(key);    
        });
    }

    /// <summary>
    /// Bound to the notice's confirm button. It records the acknowledgement in meta-progression
    /// save data, starts the fade without awaiting it, removes the analytics controller layout and
    /// replays the transfer-demo animation. The confirmed guard makes every call after the first
    /// return at once.
    /// </summary>
    public void ConfirmNotice()
    {
        if(confirmed == true)
            return;
        
        confirmed = true;
        // The flag is set before saving so the written save includes it. Together these two lines
        // stop Start from showing the notice on the next launch.
        SaveUtility.metaProgressionData.analyticsNoticeShown = true;
        SaveUtility.SaveMetaprogressionData();
        // Forget runs the fade as fire-and-forget, so the lines after this execute while the
        // canvas is still fading.
        RemoveCanvas().Forget();
        // Removes the analytics layout from the controller input stack once the notice is
        // dismissed.
        ControllerUIInputManager.Instance.ClearMatchingLayouts(analyticsLayout);
        TransferDemoProgress.ReplayShowAnimation_Static();
    }

    /// <summary>
    /// Disables input on the notice and reloads the menu scene first if SetDirty was called. It
    /// then fades the canvas group alpha from 1 toward 0 over about 0.15 seconds of frame time, and
    /// finally deactivates the notice canvas.
    /// </summary>
    public async UniTask RemoveCanvas()
    {
        canvasGroup.interactable = false;
        // Runs only when SetDirty was called earlier. Rumble is zeroed before LoadScene(1) is
        // requested.
        if(needsMenuReload)
        {
            ControllerGlyphMap.Instance.OverrideRumbleVal(0);
            UnityEngine.SceneManagement.SceneManager.LoadScene(1); 
            // Half-second pause after requesting the load. LoadScene finishes on a later frame, so
            // the fade below starts only after this wait.
            await UniTask.WaitForSeconds(0.5f);
        }

        // Fade length in seconds. curTime advances by Time.deltaTime each frame, so the fade
        // follows real frame time and not a fixed frame count.
        float fadeTime = 0.15f;
        float curTime = 0f;

        // Elapsed time is checked before each frame, so one long frame with a large deltaTime can
        // end the fade after only one or two steps.
        while(curTime < fadeTime)
        {
            // InverseLerp from fadeTime to 0 maps elapsed time to alpha in reverse. For example,
            // curTime 0 gives 1, 0.075 gives 0.5, and 0.15 gives 0. At 60 fps (deltaTime about
            // 0.0167), the last pass sets roughly 0.11 at curTime about 0.133. The loop then exits
            // once curTime reaches 0.15, so the final step to invisible is the SetActive call
            // below.
            canvasGroup.alpha = Mathf.InverseLerp(fadeTime, 0, curTime);
            curTime += Time.deltaTime;
            await UniTask.NextFrame();
        }

        // Hides the canvas whatever alpha the loop ended at.
        noticeCanvas.SetActive(false);

    }

    /// <summary>
    /// Sets needsMenuReload so the next RemoveCanvas reloads scene 1 before fading. Nothing in this
    /// class clears it again.
    /// </summary>
    public void SetDirty()
    {
        needsMenuReload = true;
    }
    /// <summary>
    /// Reacts only to the key analyticsEnabled and ignores any other key. It starts or stops Unity
    /// Analytics collection to match the stored value, and logs which way it went.
    /// </summary>
    public void OnSettingUpdated(string editedSetting)
    {
        if(editedSetting == "analyticsEnabled")
        {
            // The value is loaded back by key, because the listener argument carries only the key
            // string and not the new value.
            if(SettingsBinder<bool>.LoadFromKey(editedSetting) == true)
            {
                UnityEngine.Debug.Log("Collecting Gameplay Data.");
                AnalyticsService.Instance.StartDataCollection();
            }
            else
            {
                UnityEngine.Debug.Log("NOT Collecting Gameplay Data.");
                AnalyticsService.Instance.StopDataCollection();
            }
        }
    }

    /// <summary>
    /// Returns true when the launch arguments include the ConsoleEnabled option. Senders that check
    /// it return before building anything, so such sessions record none of those events.
    /// DiscordClicked, WishlistClicked and SystemHeartbeat do not check it.
    /// </summary>
    public static bool SuppressAnalytics()
    {
        return LaunchArgumentHelper.currentArgs.Contains(LaunchArgumentHelper.CommandLineArgument.ConsoleEnabled);
    }

    /// <summary>
    /// Event recorded under the name CardChoiceMade. Each property forwards to SetParameter, and
    /// the quoted string, not the property name, is the parameter key sent. Renaming a property
    /// therefore affects only this code, while changing a string changes the recorded data. The
    /// same block of run, map, meta-progression and system fields repeats in the other run-scoped
    /// events below.
    /// </summary>
    public class CardChoiceMadeEvent : Unity.Services.Analytics.Event
    {
        public CardChoiceMadeEvent () : base("CardChoiceMade")
        {
        }
        
        /// <summary>
        /// Sent under the key CardSetChosen, which differs from the property name. BaseCardSet
        /// below is sent as CardSet.
        /// </summary>
        public string ChosenCardSet { set { SetParameter("CardSetChosen", value); } }
        public string BaseCardSet { set { SetParameter("CardSet", value); } }

        /// <summary>
        /// Filled with QualitySettings.GetQualityLevel, the index of the active quality level.
        /// </summary>
        public int GraphicsQuality { set { SetParameter("GraphicsQuality", value); } }

        /// <summary>
        /// TotalRuns and the three per-character counts are filled from meta-progression save data,
        /// not from the current run.
        /// </summary>
        public int TotalRuns { set { SetParameter("TotalRuns", value); } }

        public int TotalRuns_Feld { set { SetParameter("TotalRuns_Feld", value); } }
        public int TotalRuns_Alad { set { SetParameter("TotalRuns_Alad", value); } }
        public int TotalRuns_Tark { set { SetParameter("TotalRuns_Tark", value); } }

        /// <summary>
        /// Filled with the player class enum cast to int, so the recorded number follows that
        /// enum's member values.
        /// </summary>
        public int PlayerClass { set { SetParameter("PlayerClass", value); } }
        public int RunTimeSeconds { set { SetParameter("RunTimeSeconds", value); } }
        /// <summary>
        /// Comma-separated packed card list built by CardSetFormatter from the player's current
        /// card set.
        /// </summary>
        public string DeckSnapshot { set { SetParameter("DeckSnapshot", value); } }
        /// <summary>
        /// Filled from EncounterSetManager.encountersLoaded in the live senders, but from the
        /// summary's encounterHistory.Count in RunCompleted.
        /// </summary>
        public int NightNumber { set { SetParameter("NightNumber", value); } }
        public int CurrentHealth { set { SetParameter("CurrentHealth", value); } }
        public int MaxHealth { set { SetParameter("MaxHealth", value); } }
        /// <summary>
        /// Each MapVisits value is a CountByType result on the current map data. In RunCompleted it
        /// is CountEncountersOfType on the run summary instead.
        /// </summary>
        public int MapVisits_Combats { set { SetParameter("MapVisits_Combats", value); } }
        public int MapVisits_Elites { set { SetParameter("MapVisits_Elites", value); } }
        public int MapVisits_Boss { set { SetParameter("MapVisits_Boss", value); } }
        public int MapVisits_CardAdds { set { SetParameter("MapVisits_CardAdds", value); } }
        public int MapVisits_CardRemoval { set { SetParameter("MapVisits_CardRemoval", value); } }
        public int MapVisits_TileAttack { set { SetParameter("MapVisits_TileAttack", value); } }
        public int MapVisits_TileShield { set { SetParameter("MapVisits_TileShield", value); } }
        public int MapVisits_TileRemove { set { SetParameter("MapVisits_TileRemove", value); } }

        /// <summary>
        /// Filled from Steamworks SteamApps.BuildId in every sender that sets it.
        /// </summary>
        public int SteamBuildID { set { SetParameter("SteamBuildID", value); } }
        /// <summary>
        /// Filled from ControllerUIInputManager.ControllerOrKnownHandheld at the moment the event
        /// is built.
        /// </summary>
        public bool InControllerState { set { SetParameter("InControllerState", value); } }
        /// <summary>
        /// Filled with the I2 Localization current language code.
        /// </summary>
        public string CurrentLang_Code { set { SetParameter("CurrentLang_Code", value); } }

        public bool DidPlay_Demo { set { SetParameter("DidPlay_Demo", value); } }
        /// <summary>
        /// Mastery_Feld, Mastery_Alad and Mastery_Tark are filled from MasteryOfCharacter with
        /// Persist, Glass and Burn respectively. Keep that pairing if class types change.
        /// </summary>
        public int Mastery_Feld { set { SetParameter("Mastery_Feld", value); } }
        public int Mastery_Alad { set { SetParameter("Mastery_Alad", value); } }
        public int Mastery_Tark { set { SetParameter("Mastery_Tark", value); } }

        public bool GivenSoul_Feld { set { SetParameter("GivenSoul_Feld", value); } }
        public bool GivenSoul_Alad { set { SetParameter("GivenSoul_Alad", value); } }
        public bool GivenSoul_Tark { set { SetParameter("GivenSoul_Tark", value); } }

        public bool TrueWin_Feld { set { SetParameter("TrueWin_Feld", value); } }
        public bool TrueWin_Alad { set { SetParameter("TrueWin_Alad", value); } }
        public bool TrueWin_Tark { set { SetParameter("TrueWin_Tark", value); } }

        /// <summary>
        /// Filled from CardSetManager.CurrentOrbCount.
        /// </summary>
        public int AstralGem_Count { set { SetParameter("AstralGem_Count", value); } }
        /// <summary>
        /// Current items formatted by the ItemSet overload of ItemSetFormatter. This is empty when
        /// GetCurrentItems returns null.
        /// </summary>
        public string Artifacts_CurrentSet { set { SetParameter("Artifacts_CurrentSet", value); } }
        /// <summary>
        /// Active ascension keys from AscensionDataManager, joined by EclipseSetFormatter.
        /// </summary>
        public string Eclipse_CurrentSet { set { SetParameter("Eclipse_CurrentSet", value); } }
        public int Eclipse_CurrentLevel { set { SetParameter("Eclipse_CurrentLevel", value); } }
    }


    /// <summary>
    /// Records the cards offered and the card taken, plus a snapshot of the current run. Values are
    /// read straight from singletons such as MapGenerator, RunTimer, CardSetManager,
    /// EncounterSetManager and CombatManager. If any of them throws, for example because an
    /// instance is null, the catch logs the exception and no event is recorded.
    /// </summary>
    public static void CardChoiceMade(List<SigilDefinition> chosenCardSet, List<SigilDefinition> baseCardSet)
    {
        if(SuppressAnalytics())
            return;

        try
        {
            // Fetched once and passed to each of the eight CountByType calls below.
            var mapData = MapGenerator.Instance.GetMapData();

            // Property setters run in the order written, so each SetParameter call happens as the
            // initializer executes. An exception partway through leaves the half-filled event
            // unrecorded.
            var eventToSend = new CardChoiceMadeEvent()
            {
                ChosenCardSet = CardSetFormatter(chosenCardSet),
                BaseCardSet = CardSetFormatter(baseCardSet),
                GraphicsQuality = QualitySettings.GetQualityLevel(),
                TotalRuns = SaveUtility.metaProgressionData.totalRunCount,
                TotalRuns_Feld = SaveUtility.metaProgressionData.totalRunCount_Feldryn,
                TotalRuns_Alad = SaveUtility.metaProgressionData.totalRunCount_Aladara,
                TotalRuns_Tark = SaveUtility.metaProgressionData.totalRunCount_TarkThul,
                PlayerClass = (int)SaveUtility.currentPlayerClass.playerType,
                RunTimeSeconds = RunTimer.Instance.GetRunTimeSeconds(),
                DeckSnapshot = CardSetFormatter(CardSetManager.Instance.GetUnsafePlayerCardSet().cards),
                NightNumber = EncounterSetManager.Instance.encountersLoaded,
                CurrentHealth = CombatManager.Instance.playerRepresentation.state.curHealth,
                MaxHealth = CombatManager.Instance.playerRepresentation.state.maxHealth,

                MapVisits_Combats = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.Combat),
                MapVisits_Elites = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.EliteCombat),
                MapVisits_Boss = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.BossCombat),
                MapVisits_CardAdds = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.CardAddition),
                MapVisits_CardRemoval = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.CardRemoval),
                MapVisits_TileAttack = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.TileAttack),
                MapVisits_TileShield = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.TileShield),
                MapVisits_TileRemove = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.TileRemoval),


                SteamBuildID = SteamApps.BuildId,
                InControllerState = ControllerUIInputManager.Instance.ControllerOrKnownHandheld(),
                CurrentLang_Code = LocalizationManager.CurrentLanguageCode,

                DidPlay_Demo = SaveUtility.metaProgressionData.performedDemoSaveTransfer,
                Mastery_Feld = SaveUtility.metaProgressionData.masteryData.MasteryOfCharacter(PlayerClass.PlayerClassType.Persist),
                Mastery_Alad = SaveUtility.metaProgressionData.masteryData.MasteryOfCharacter(PlayerClass.PlayerClassType.Glass),
                Mastery_Tark = SaveUtility.metaProgressionData.masteryData.MasteryOfCharacter(PlayerClass.PlayerClassType.Burn),

                GivenSoul_Feld = SaveUtility.metaProgressionData.HasGivenSoulFeld,
                GivenSoul_Alad = SaveUtility.metaProgressionData.HasGivenSoulAlara,
                GivenSoul_Tark = SaveUtility.metaProgressionData.HasGivenSoulTark,

                TrueWin_Feld = SaveUtility.metaProgressionData.hasKilledTrueFinalBoss_Feld,
                TrueWin_Alad = SaveUtility.metaProgressionData.hasKilledTrueFinalBoss_Alad,
                TrueWin_Tark = SaveUtility.metaProgressionData.hasKilledTrueFinalBoss_Tark,

                AstralGem_Count = CardSetManager.Instance.CurrentOrbCount,
                Artifacts_CurrentSet = ItemSetFormatter(ItemDataManager.GetCurrentItems()),
                Eclipse_CurrentSet = EclipseSetFormatter(AscensionDataManager.GetData().ascensionSaveData),
                Eclipse_CurrentLevel = AscensionDataManager.GetData().ascensionLevel,
                
            };

            // Reached only when every value above was read without throwing.
            AnalyticsService.Instance.RecordEvent(eventToSend);
        }
        catch (Exception e)
        {
            // The full exception, including its stack trace, goes to the Unity log with a Card
            // Choice prefix. The method then returns normally, so callers never see the failure.
            Debug.LogError($"Analytics Error: Card Choice: {e}");
        }
    }

    /// <summary>
    /// Event recorded under the name ArtifactChoiceMade. It carries the same shared run snapshot as
    /// CardChoiceMadeEvent, but sends the offered and chosen rewards under Artifacts_Reward_Chosen
    /// and Artifacts_Reward_Base.
    /// </summary>
    public class ArtifactChoiceMadeEvent : Unity.Services.Analytics.Event
    {
        public ArtifactChoiceMadeEvent () : base("ArtifactChoiceMade")
        {
        }
        
        public string Artifacts_Reward_Chosen { set { SetParameter("Artifacts_Reward_Chosen", value); } }
        public string Artifacts_Reward_Base { set { SetParameter("Artifacts_Reward_Base", value); } }

        public int GraphicsQuality { set { SetParameter("GraphicsQuality", value); } }

        public int TotalRuns { set { SetParameter("TotalRuns", value); } }

        public int TotalRuns_Feld { set { SetParameter("TotalRuns_Feld", value); } }
        public int TotalRuns_Alad { set { SetParameter("TotalRuns_Alad", value); } }
        public int TotalRuns_Tark { set { SetParameter("TotalRuns_Tark", value); } }

        public int PlayerClass { set { SetParameter("PlayerClass", value); } }
        public int RunTimeSeconds { set { SetParameter("RunTimeSeconds", value); } }
        public string DeckSnapshot { set { SetParameter("DeckSnapshot", value); } }
        public int NightNumber { set { SetParameter("NightNumber", value); } }
        public int CurrentHealth { set { SetParameter("CurrentHealth", value); } }
        public int MaxHealth { set { SetParameter("MaxHealth", value); } }
        public int MapVisits_Combats { set { SetParameter("MapVisits_Combats", value); } }
        public int MapVisits_Elites { set { SetParameter("MapVisits_Elites", value); } }
        public int MapVisits_Boss { set { SetParameter("MapVisits_Boss", value); } }
        public int MapVisits_CardAdds { set { SetParameter("MapVisits_CardAdds", value); } }
        public int MapVisits_CardRemoval { set { SetParameter("MapVisits_CardRemoval", value); } }
        public int MapVisits_TileAttack { set { SetParameter("MapVisits_TileAttack", value); } }
        public int MapVisits_TileShield { set { SetParameter("MapVisits_TileShield", value); } }
        public int MapVisits_TileRemove { set { SetParameter("MapVisits_TileRemove", value); } }

        public int SteamBuildID { set { SetParameter("SteamBuildID", value); } }
        public bool InControllerState { set { SetParameter("InControllerState", value); } }
        public string CurrentLang_Code { set { SetParameter("CurrentLang_Code", value); } }

        public bool DidPlay_Demo { set { SetParameter("DidPlay_Demo", value); } }
        public int Mastery_Feld { set { SetParameter("Mastery_Feld", value); } }
        public int Mastery_Alad { set { SetParameter("Mastery_Alad", value); } }
        public int Mastery_Tark { set { SetParameter("Mastery_Tark", value); } }

        public bool GivenSoul_Feld { set { SetParameter("GivenSoul_Feld", value); } }
        public bool GivenSoul_Alad { set { SetParameter("GivenSoul_Alad", value); } }
        public bool GivenSoul_Tark { set { SetParameter("GivenSoul_Tark", value); } }

        public bool TrueWin_Feld { set { SetParameter("TrueWin_Feld", value); } }
        public bool TrueWin_Alad { set { SetParameter("TrueWin_Alad", value); } }
        public bool TrueWin_Tark { set { SetParameter("TrueWin_Tark", value); } }

        public int AstralGem_Count { set { SetParameter("AstralGem_Count", value); } }
        public string Artifacts_CurrentSet { set { SetParameter("Artifacts_CurrentSet", value); } }
        public string Eclipse_CurrentSet { set { SetParameter("Eclipse_CurrentSet", value); } }
        public int Eclipse_CurrentLevel { set { SetParameter("Eclipse_CurrentLevel", value); } }
    }


    /// <summary>
    /// Both lists go through the List overload of ItemSetFormatter, which keeps only entries that
    /// are ItemSigilDefintion and writes their item keys. For example, a list holding item sigils
    /// for keys X and Y plus one plain sigil yields X,Y. A null list yields an empty string.
    /// </summary>
    public static void ArtifactChoiceMade(List<SigilDefinition> chosenCardSet, List<SigilDefinition> baseCardSet)
    {
        if(SuppressAnalytics())
            return;

        try
        {
            // Read once and shared by all the map visit counts below.
            var mapData = MapGenerator.Instance.GetMapData();

            var eventToSend = new ArtifactChoiceMadeEvent()
            {
                Artifacts_Reward_Chosen = ItemSetFormatter(chosenCardSet),
                Artifacts_Reward_Base = ItemSetFormatter(baseCardSet),
                GraphicsQuality = QualitySettings.GetQualityLevel(),
                TotalRuns = SaveUtility.metaProgressionData.totalRunCount,
                TotalRuns_Feld = SaveUtility.metaProgressionData.totalRunCount_Feldryn,
                TotalRuns_Alad = SaveUtility.metaProgressionData.totalRunCount_Aladara,
                TotalRuns_Tark = SaveUtility.metaProgressionData.totalRunCount_TarkThul,
                PlayerClass = (int)SaveUtility.currentPlayerClass.playerType,
                RunTimeSeconds = RunTimer.Instance.GetRunTimeSeconds(),
                DeckSnapshot = CardSetFormatter(CardSetManager.Instance.GetUnsafePlayerCardSet().cards),
                NightNumber = EncounterSetManager.Instance.encountersLoaded,
                CurrentHealth = CombatManager.Instance.playerRepresentation.state.curHealth,
                MaxHealth = CombatManager.Instance.playerRepresentation.state.maxHealth,

                MapVisits_Combats = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.Combat),
                MapVisits_Elites = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.EliteCombat),
                MapVisits_Boss = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.BossCombat),
                MapVisits_CardAdds = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.CardAddition),
                MapVisits_CardRemoval = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.CardRemoval),
                MapVisits_TileAttack = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.TileAttack),
                MapVisits_TileShield = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.TileShield),
                MapVisits_TileRemove = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.TileRemoval),

                SteamBuildID = SteamApps.BuildId,
                InControllerState = ControllerUIInputManager.Instance.ControllerOrKnownHandheld(),
                CurrentLang_Code = LocalizationManager.CurrentLanguageCode,

                DidPlay_Demo = SaveUtility.metaProgressionData.performedDemoSaveTransfer,
                Mastery_Feld = SaveUtility.metaProgressionData.masteryData.MasteryOfCharacter(PlayerClass.PlayerClassType.Persist),
                Mastery_Alad = SaveUtility.metaProgressionData.masteryData.MasteryOfCharacter(PlayerClass.PlayerClassType.Glass),
                Mastery_Tark = SaveUtility.metaProgressionData.masteryData.MasteryOfCharacter(PlayerClass.PlayerClassType.Burn),

                GivenSoul_Feld = SaveUtility.metaProgressionData.HasGivenSoulFeld,
                GivenSoul_Alad = SaveUtility.metaProgressionData.HasGivenSoulAlara,
                GivenSoul_Tark = SaveUtility.metaProgressionData.HasGivenSoulTark,

                TrueWin_Feld = SaveUtility.metaProgressionData.hasKilledTrueFinalBoss_Feld,
                TrueWin_Alad = SaveUtility.metaProgressionData.hasKilledTrueFinalBoss_Alad,
                TrueWin_Tark = SaveUtility.metaProgressionData.hasKilledTrueFinalBoss_Tark,

                AstralGem_Count = CardSetManager.Instance.CurrentOrbCount,
                Artifacts_CurrentSet = ItemSetFormatter(ItemDataManager.GetCurrentItems()),
                Eclipse_CurrentSet = EclipseSetFormatter(AscensionDataManager.GetData().ascensionSaveData),
                Eclipse_CurrentLevel = AscensionDataManager.GetData().ascensionLevel
                
            };

            // As in CardChoiceMade, a failure anywhere above is logged with an Artifact Choice
            // prefix and the event is dropped.
            AnalyticsService.Instance.RecordEvent(eventToSend);
        }
        catch (Exception e)
        {
            Debug.LogError($"Analytics Error: Artifact Choice: {e}");
        }
    }

    /// <summary>
    /// Event recorded under the name CombatCompleteEvent. Its first four properties are sent under
    /// the keys CombatEncounterName, EncounterHealthDelta, EncounterTurnCount and PlayerDied.
    /// </summary>
    public class CombatCompleteEvent : Unity.Services.Analytics.Event
    {
        public CombatCompleteEvent () : base("CombatCompleteEvent")
        {
        }
        
        public string InternalEncounterName { set { SetParameter("CombatEncounterName", value); } }
        public int HealthDelta { set { SetParameter("EncounterHealthDelta", value); } }
        public int EncounterTurnCount { set { SetParameter("EncounterTurnCount", value); } }
        public bool DidPlayerDie { set { SetParameter("PlayerDied", value); } }

        public int GraphicsQuality { set { SetParameter("GraphicsQuality", value); } }

        public int TotalRuns { set { SetParameter("TotalRuns", value); } }

        public int TotalRuns_Feld { set { SetParameter("TotalRuns_Feld", value); } }
        public int TotalRuns_Alad { set { SetParameter("TotalRuns_Alad", value); } }
        public int TotalRuns_Tark { set { SetParameter("TotalRuns_Tark", value); } }

        public int PlayerClass { set { SetParameter("PlayerClass", value); } }
        public int RunTimeSeconds { set { SetParameter("RunTimeSeconds", value); } }
        public string DeckSnapshot { set { SetParameter("DeckSnapshot", value); } }
        public int NightNumber { set { SetParameter("NightNumber", value); } }
        public int CurrentHealth { set { SetParameter("CurrentHealth", value); } }
        public int MaxHealth { set { SetParameter("MaxHealth", value); } }
        public int MapVisits_Combats { set { SetParameter("MapVisits_Combats", value); } }
        public int MapVisits_Elites { set { SetParameter("MapVisits_Elites", value); } }
        public int MapVisits_Boss { set { SetParameter("MapVisits_Boss", value); } }
        public int MapVisits_CardAdds { set { SetParameter("MapVisits_CardAdds", value); } }
        public int MapVisits_CardRemoval { set { SetParameter("MapVisits_CardRemoval", value); } }
        public int MapVisits_TileAttack { set { SetParameter("MapVisits_TileAttack", value); } }
        public int MapVisits_TileShield { set { SetParameter("MapVisits_TileShield", value); } }
        public int MapVisits_TileRemove { set { SetParameter("MapVisits_TileRemove", value); } }

        public int SteamBuildID { set { SetParameter("SteamBuildID", value); } }
        public bool InControllerState { set { SetParameter("InControllerState", value); } }
        public string CurrentLang_Code { set { SetParameter("CurrentLang_Code", value); } }

        public bool DidPlay_Demo { set { SetParameter("DidPlay_Demo", value); } }
        public int Mastery_Feld { set { SetParameter("Mastery_Feld", value); } }
        public int Mastery_Alad { set { SetParameter("Mastery_Alad", value); } }
        public int Mastery_Tark { set { SetParameter("Mastery_Tark", value); } }

        public bool GivenSoul_Feld { set { SetParameter("GivenSoul_Feld", value); } }
        public bool GivenSoul_Alad { set { SetParameter("GivenSoul_Alad", value); } }
        public bool GivenSoul_Tark { set { SetParameter("GivenSoul_Tark", value); } }

        public bool TrueWin_Feld { set { SetParameter("TrueWin_Feld", value); } }
        public bool TrueWin_Alad { set { SetParameter("TrueWin_Alad", value); } }
        public bool TrueWin_Tark { set { SetParameter("TrueWin_Tark", value); } }

        public int AstralGem_Count { set { SetParameter("AstralGem_Count", value); } }
        public string Artifacts_CurrentSet { set { SetParameter("Artifacts_CurrentSet", value); } }
        public string Eclipse_CurrentSet { set { SetParameter("Eclipse_CurrentSet", value); } }
        public int Eclipse_CurrentLevel { set { SetParameter("Eclipse_CurrentLevel", value); } }
    }

     /// <summary>
     /// Passes the encounter name, health change, turn count and death flag through unchanged, and
     /// adds the live run snapshot. CurrentHealth and MaxHealth are read from CombatManager at call
     /// time, so they reflect whatever the player representation holds when this is invoked.
     /// </summary>
     public static void CombatCompleted(string internalEncounterName, int healthDelta, int encounterTurnCount, bool playerDied)
    {
        if(SuppressAnalytics())
            return;
        try
        {
            // Read once and reused for every MapVisits count in the initializer.
            var mapData = MapGenerator.Instance.GetMapData();

            var eventToSend = new CombatCompleteEvent()
            {
                InternalEncounterName = internalEncounterName,
                HealthDelta = healthDelta,
                EncounterTurnCount = encounterTurnCount,
                DidPlayerDie = playerDied,
                GraphicsQuality = QualitySettings.GetQualityLevel(),
                TotalRuns = SaveUtility.metaProgressionData.totalRunCount,
                TotalRuns_Feld = SaveUtility.metaProgressionData.totalRunCount_Feldryn,
                TotalRuns_Alad = SaveUtility.metaProgressionData.totalRunCount_Aladara,
                TotalRuns_Tark = SaveUtility.metaProgressionData.totalRunCount_TarkThul,
                PlayerClass = (int)SaveUtility.currentPlayerClass.playerType,
                RunTimeSeconds = RunTimer.Instance.GetRunTimeSeconds(),
                DeckSnapshot = CardSetFormatter(CardSetManager.Instance.GetUnsafePlayerCardSet().cards),
                NightNumber = EncounterSetManager.Instance.encountersLoaded,
                CurrentHealth = CombatManager.Instance.playerRepresentation.state.curHealth,
                MaxHealth = CombatManager.Instance.playerRepresentation.state.maxHealth,

                MapVisits_Combats = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.Combat),
                MapVisits_Elites = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.EliteCombat),
                MapVisits_Boss = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.BossCombat),
                MapVisits_CardAdds = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.CardAddition),
                MapVisits_CardRemoval = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.CardRemoval),
                MapVisits_TileAttack = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.TileAttack),
                MapVisits_TileShield = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.TileShield),
                MapVisits_TileRemove = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.TileRemoval),


                SteamBuildID = SteamApps.BuildId,
                InControllerState = ControllerUIInputManager.Instance.ControllerOrKnownHandheld(),
                CurrentLang_Code = LocalizationManager.CurrentLanguageCode,

                DidPlay_Demo = SaveUtility.metaProgressionData.performedDemoSaveTransfer,
                Mastery_Feld = SaveUtility.metaProgressionData.masteryData.MasteryOfCharacter(PlayerClass.PlayerClassType.Persist),
                Mastery_Alad = SaveUtility.metaProgressionData.masteryData.MasteryOfCharacter(PlayerClass.PlayerClassType.Glass),
                Mastery_Tark = SaveUtility.metaProgressionData.masteryData.MasteryOfCharacter(PlayerClass.PlayerClassType.Burn),

                GivenSoul_Feld = SaveUtility.metaProgressionData.HasGivenSoulFeld,
                GivenSoul_Alad = SaveUtility.metaProgressionData.HasGivenSoulAlara,
                GivenSoul_Tark = SaveUtility.metaProgressionData.HasGivenSoulTark,

                TrueWin_Feld = SaveUtility.metaProgressionData.hasKilledTrueFinalBoss_Feld,
                TrueWin_Alad = SaveUtility.metaProgressionData.hasKilledTrueFinalBoss_Alad,
                TrueWin_Tark = SaveUtility.metaProgressionData.hasKilledTrueFinalBoss_Tark,

                AstralGem_Count = CardSetManager.Instance.CurrentOrbCount,
                Artifacts_CurrentSet = ItemSetFormatter(ItemDataManager.GetCurrentItems()),
                Eclipse_CurrentSet = EclipseSetFormatter(AscensionDataManager.GetData().ascensionSaveData),
                Eclipse_CurrentLevel = AscensionDataManager.GetData().ascensionLevel,
                
            };

            AnalyticsService.Instance.RecordEvent(eventToSend);
        }
        catch (Exception e)
        {
            // Logs with a Combat Complete prefix. The event is not recorded and the exception does
            // not reach the caller.
            Debug.LogError($"Analytics Error: Combat Complete: {e}");
        }
    }

    /// <summary>
    /// Event recorded under the name HelpPopShownEvent, carrying the popup's numeric key plus the
    /// shared run snapshot.
    /// </summary>
    public class HelpPopShownEvent : Unity.Services.Analytics.Event
    {
        public HelpPopShownEvent () : base("HelpPopShownEvent")
        {
        }
        
        public int HelpPopupID { set { SetParameter("HelpPopupID", value); } }

        public int GraphicsQuality { set { SetParameter("GraphicsQuality", value); } }

        public int TotalRuns { set { SetParameter("TotalRuns", value); } }

        public int TotalRuns_Feld { set { SetParameter("TotalRuns_Feld", value); } }
        public int TotalRuns_Alad { set { SetParameter("TotalRuns_Alad", value); } }
        public int TotalRuns_Tark { set { SetParameter("TotalRuns_Tark", value); } }

        public int PlayerClass { set { SetParameter("PlayerClass", value); } }
        public int RunTimeSeconds { set { SetParameter("RunTimeSeconds", value); } }
        public string DeckSnapshot { set { SetParameter("DeckSnapshot", value); } }
        public int NightNumber { set { SetParameter("NightNumber", value); } }
        public int CurrentHealth { set { SetParameter("CurrentHealth", value); } }
        public int MaxHealth { set { SetParameter("MaxHealth", value); } }
        public int MapVisits_Combats { set { SetParameter("MapVisits_Combats", value); } }
        public int MapVisits_Elites { set { SetParameter("MapVisits_Elites", value); } }
        public int MapVisits_Boss { set { SetParameter("MapVisits_Boss", value); } }
        public int MapVisits_CardAdds { set { SetParameter("MapVisits_CardAdds", value); } }
        public int MapVisits_CardRemoval { set { SetParameter("MapVisits_CardRemoval", value); } }
        public int MapVisits_TileAttack { set { SetParameter("MapVisits_TileAttack", value); } }
        public int MapVisits_TileShield { set { SetParameter("MapVisits_TileShield", value); } }
        public int MapVisits_TileRemove { set { SetParameter("MapVisits_TileRemove", value); } }

        public int SteamBuildID { set { SetParameter("SteamBuildID", value); } }
        public bool InControllerState { set { SetParameter("InControllerState", value); } }
        public string CurrentLang_Code { set { SetParameter("CurrentLang_Code", value); } }

        public bool DidPlay_Demo { set { SetParameter("DidPlay_Demo", value); } }
        public int Mastery_Feld { set { SetParameter("Mastery_Feld", value); } }
        public int Mastery_Alad { set { SetParameter("Mastery_Alad", value); } }
        public int Mastery_Tark { set { SetParameter("Mastery_Tark", value); } }

        public bool GivenSoul_Feld { set { SetParameter("GivenSoul_Feld", value); } }
        public bool GivenSoul_Alad { set { SetParameter("GivenSoul_Alad", value); } }
        public bool GivenSoul_Tark { set { SetParameter("GivenSoul_Tark", value); } }

        public bool TrueWin_Feld { set { SetParameter("TrueWin_Feld", value); } }
        public bool TrueWin_Alad { set { SetParameter("TrueWin_Alad", value); } }
        public bool TrueWin_Tark { set { SetParameter("TrueWin_Tark", value); } }

        public int AstralGem_Count { set { SetParameter("AstralGem_Count", value); } }
        public string Artifacts_CurrentSet { set { SetParameter("Artifacts_CurrentSet", value); } }
        public string Eclipse_CurrentSet { set { SetParameter("Eclipse_CurrentSet", value); } }
        public int Eclipse_CurrentLevel { set { SetParameter("Eclipse_CurrentLevel", value); } }
    }

    /// <summary>
    /// Sends the popup key as its enum's integer value, so the recorded ID changes if that enum's
    /// members are reordered or renumbered. The rest matches CardChoiceMade, including the catch
    /// that logs and drops the event.
    /// </summary>
    public static void HelpPopupFirstOpened(FullScreenPopupManager.PopupEventKey popupKey)
    {
        if(SuppressAnalytics())
            return;
        try
        {
            var mapData = MapGenerator.Instance.GetMapData();

            var eventToSend = new HelpPopShownEvent()
            {
                HelpPopupID = (int)popupKey,
                GraphicsQuality = QualitySettings.GetQualityLevel(),
                TotalRuns = SaveUtility.metaProgressionData.totalRunCount,
                TotalRuns_Feld = SaveUtility.metaProgressionData.totalRunCount_Feldryn,
                TotalRuns_Alad = SaveUtility.metaProgressionData.totalRunCount_Aladara,
                TotalRuns_Tark = SaveUtility.metaProgressionData.totalRunCount_TarkThul,
                PlayerClass = (int)SaveUtility.currentPlayerClass.playerType,
                RunTimeSeconds = RunTimer.Instance.GetRunTimeSeconds(),
                DeckSnapshot = CardSetFormatter(CardSetManager.Instance.GetUnsafePlayerCardSet().cards),
                NightNumber = EncounterSetManager.Instance.encountersLoaded,
                CurrentHealth = CombatManager.Instance.playerRepresentation.state.curHealth,
                MaxHealth = CombatManager.Instance.playerRepresentation.state.maxHealth,

                MapVisits_Combats = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.Combat),
                MapVisits_Elites = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.EliteCombat),
                MapVisits_Boss = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.BossCombat),
                MapVisits_CardAdds = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.CardAddition),
                MapVisits_CardRemoval = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.CardRemoval),
                MapVisits_TileAttack = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.TileAttack),
                MapVisits_TileShield = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.TileShield),
                MapVisits_TileRemove = MapGenerator.MapData.CountByType(mapData, EncounterType.Type.TileRemoval),


                SteamBuildID = SteamApps.BuildId,
                InControllerState = ControllerUIInputManager.Instance.ControllerOrKnownHandheld(),
                CurrentLang_Code = LocalizationManager.CurrentLanguageCode,

                DidPlay_Demo = SaveUtility.metaProgressionData.performedDemoSaveTransfer,
                Mastery_Feld = SaveUtility.metaProgressionData.masteryData.MasteryOfCharacter(PlayerClass.PlayerClassType.Persist),
                Mastery_Alad = SaveUtility.metaProgressionData.masteryData.MasteryOfCharacter(PlayerClass.PlayerClassType.Glass),
                Mastery_Tark = SaveUtility.metaProgressionData.masteryData.MasteryOfCharacter(PlayerClass.PlayerClassType.Burn),

                GivenSoul_Feld = SaveUtility.metaProgressionData.HasGivenSoulFeld,
                GivenSoul_Alad = SaveUtility.metaProgressionData.HasGivenSoulAlara,
                GivenSoul_Tark = SaveUtility.metaProgressionData.HasGivenSoulTark,

                TrueWin_Feld = SaveUtility.metaProgressionData.hasKilledTrueFinalBoss_Feld,
                TrueWin_Alad = SaveUtility.metaProgressionData.hasKilledTrueFinalBoss_Alad,
                TrueWin_Tark = SaveUtility.metaProgressionData.hasKilledTrueFinalBoss_Tark,

                AstralGem_Count = CardSetManager.Instance.CurrentOrbCount,
                Artifacts_CurrentSet = ItemSetFormatter(ItemDataManager.GetCurrentItems()),
                Eclipse_CurrentSet = EclipseSetFormatter(AscensionDataManager.GetData().ascensionSaveData),
                Eclipse_CurrentLevel = AscensionDataManager.GetData().ascensionLevel,
                
            };

            AnalyticsService.Instance.RecordEvent(eventToSend);
        }
        catch (Exception e)
        {
            Debug.LogError($"Analytics Error: Help Popup: {e}");
        }
    }

    /// <summary>
    /// Event recorded under the name RunCompletedEvent. It adds the end condition as an integer and
    /// the internal name of the encounter that was current when the run ended.
    /// </summary>
    public class RunCompletedEvent : Unity.Services.Analytics.Event
    {
        public RunCompletedEvent () : base("RunCompletedEvent")
        {
        }
        
        public int RunCompletionID { set { SetParameter("RunCompletionID", value); } }
        public string CurrentEncounter { set { SetParameter("CurrentEncounter", value); } }
        
        public int GraphicsQuality { set { SetParameter("GraphicsQuality", value); } }

        public int TotalRuns { set { SetParameter("TotalRuns", value); } }

        public int TotalRuns_Feld { set { SetParameter("TotalRuns_Feld", value); } }
        public int TotalRuns_Alad { set { SetParameter("TotalRuns_Alad", value); } }
        public int TotalRuns_Tark { set { SetParameter("TotalRuns_Tark", value); } }

        public int PlayerClass { set { SetParameter("PlayerClass", value); } }
        public int RunTimeSeconds { set { SetParameter("RunTimeSeconds", value); } }
        public string DeckSnapshot { set { SetParameter("DeckSnapshot", value); } }
        public int NightNumber { set { SetParameter("NightNumber", value); } }
        public int CurrentHealth { set { SetParameter("CurrentHealth", value); } }
        public int MaxHealth { set { SetParameter("MaxHealth", value); } }
        public int MapVisits_Combats { set { SetParameter("MapVisits_Combats", value); } }
        public int MapVisits_Elites { set { SetParameter("MapVisits_Elites", value); } }
        public int MapVisits_Boss { set { SetParameter("MapVisits_Boss", value); } }
        public int MapVisits_CardAdds { set { SetParameter("MapVisits_CardAdds", value); } }
        public int MapVisits_CardRemoval { set { SetParameter("MapVisits_CardRemoval", value); } }
        public int MapVisits_TileAttack { set { SetParameter("MapVisits_TileAttack", value); } }
        public int MapVisits_TileShield { set { SetParameter("MapVisits_TileShield", value); } }
        public int MapVisits_TileRemove { set { SetParameter("MapVisits_TileRemove", value); } }
        public int SteamBuildID { set { SetParameter("SteamBuildID", value); } }
        public bool InControllerState { set { SetParameter("InControllerState", value); } }
        public string CurrentLang_Code { set { SetParameter("CurrentLang_Code", value); } }

        public bool DidPlay_Demo { set { SetParameter("DidPlay_Demo", value); } }
        public int Mastery_Feld { set { SetParameter("Mastery_Feld", value); } }
        public int Mastery_Alad { set { SetParameter("Mastery_Alad", value); } }
        public int Mastery_Tark { set { SetParameter("Mastery_Tark", value); } }

        public bool GivenSoul_Feld { set { SetParameter("GivenSoul_Feld", value); } }
        public bool GivenSoul_Alad { set { SetParameter("GivenSoul_Alad", value); } }
        public bool GivenSoul_Tark { set { SetParameter("GivenSoul_Tark", value); } }

        public bool TrueWin_Feld { set { SetParameter("TrueWin_Feld", value); } }
        public bool TrueWin_Alad { set { SetParameter("TrueWin_Alad", value); } }
        public bool TrueWin_Tark { set { SetParameter("TrueWin_Tark", value); } }

        public int AstralGem_Count { set { SetParameter("AstralGem_Count", value); } }
        public string Artifacts_CurrentSet { set { SetParameter("Artifacts_CurrentSet", value); } }
        public string Eclipse_CurrentSet { set { SetParameter("Eclipse_CurrentSet", value); } }
        public int Eclipse_CurrentLevel { set { SetParameter("Eclipse_CurrentLevel", value); } }


    }

    /// <summary>
    /// Mixes two sources. Class, run time, health, night count, encounter counts and deck come from
    /// the passed RunSummary. Total runs, mastery, souls, true wins, orb count, current items and
    /// eclipse data are read live from save data and managers at the moment of the call.
    /// </summary>
    public static void RunCompleted(RunSummary runSummary)
    {
        if(SuppressAnalytics())
            return;
        
        try
        {
            var gameEndCondition = runSummary.gameEndCondition;
            SaveUtility.RunHistoryCardSet cardSet;

            // Loads the deck saved for this run by wrapping the summary in a RunHistorySummary.
            // cardSet is used only when the result is Success.
            var cardStatus = SaveUtility.TryLoadRunCardSet(new SaveUtility.RunHistorySummary(){summary = runSummary}, out cardSet);

            // Stays empty for any other load result, so the event is still sent, just with an
            // empty DeckSnapshot.
            string deck = "";

            if(cardStatus == RunSummary.CardSetResult.Success)
            {
                deck = CardSetFormatter(cardSet.runCardSet.cards);
            }
            
            // NightNumber here is the length of the summary's encounter history. CurrentEncounter
            // checks both the manager instance and its current encounter for null, and falls back
            // to an empty string instead of throwing.
            var eventToSend = new RunCompletedEvent()
            {
                RunCompletionID = (int)gameEndCondition,
                CurrentEncounter = (EncounterSetManager.Instance != null && EncounterSetManager.Instance.currentEncounter != null ? EncounterSetManager.Instance.currentEncounter.GetInternalName() : ""),
                GraphicsQuality = QualitySettings.GetQualityLevel(),
                TotalRuns = SaveUtility.metaProgressionData.totalRunCount,
                TotalRuns_Feld = SaveUtility.metaProgressionData.totalRunCount_Feldryn,
                TotalRuns_Alad = SaveUtility.metaProgressionData.totalRunCount_Aladara,
                TotalRuns_Tark = SaveUtility.metaProgressionData.totalRunCount_TarkThul,
                PlayerClass = (int)runSummary.playerClass.playerType,
                RunTimeSeconds = (runSummary.runTime.value),
                DeckSnapshot = deck,
                NightNumber = runSummary.encounterHistory.Count,
                CurrentHealth = runSummary.currentHealth,
                MaxHealth = runSummary.maxHealth,
                MapVisits_Combats = runSummary.CountEncountersOfType(EncounterType.Type.Combat),
                MapVisits_Elites = runSummary.CountEncountersOfType(EncounterType.Type.EliteCombat),
                MapVisits_Boss = runSummary.CountEncountersOfType(EncounterType.Type.BossCombat),
                MapVisits_CardAdds = runSummary.CountEncountersOfType(EncounterType.Type.CardAddition),
                MapVisits_CardRemoval = runSummary.CountEncountersOfType(EncounterType.Type.CardRemoval),
                MapVisits_TileAttack = runSummary.CountEncountersOfType(EncounterType.Type.TileAttack),
                MapVisits_TileShield = runSummary.CountEncountersOfType(EncounterType.Type.TileShield),
                MapVisits_TileRemove = runSummary.CountEncountersOfType(EncounterType.Type.TileRemoval),
                
                SteamBuildID = SteamApps.BuildId,
                InControllerState = ControllerUIInputManager.Instance.ControllerOrKnownHandheld(),
                CurrentLang_Code = LocalizationManager.CurrentLanguageCode,

                DidPlay_Demo = SaveUtility.metaProgressionData.performedDemoSaveTransfer,
                Mastery_Feld = SaveUtility.metaProgressionData.masteryData.MasteryOfCharacter(PlayerClass.PlayerClassType.Persist),
                Mastery_Alad = SaveUtility.metaProgressionData.masteryData.MasteryOfCharacter(PlayerClass.PlayerClassType.Glass),
                Mastery_Tark = SaveUtility.metaProgressionData.masteryData.MasteryOfCharacter(PlayerClass.PlayerClassType.Burn),

                GivenSoul_Feld = SaveUtility.metaProgressionData.HasGivenSoulFeld,
                GivenSoul_Alad = SaveUtility.metaProgressionData.HasGivenSoulAlara,
                GivenSoul_Tark = SaveUtility.metaProgressionData.HasGivenSoulTark,

                TrueWin_Feld = SaveUtility.metaProgressionData.hasKilledTrueFinalBoss_Feld,
                TrueWin_Alad = SaveUtility.metaProgressionData.hasKilledTrueFinalBoss_Alad,
                TrueWin_Tark = SaveUtility.metaProgressionData.hasKilledTrueFinalBoss_Tark,

                AstralGem_Count = CardSetManager.Instance.CurrentOrbCount,
                Artifacts_CurrentSet = ItemSetFormatter(ItemDataManager.GetCurrentItems()),
                Eclipse_CurrentSet = EclipseSetFormatter(AscensionDataManager.GetData().ascensionSaveData),
                Eclipse_CurrentLevel = AscensionDataManager.GetData().ascensionLevel,
                
            };

            // Errors above are caught and logged with a Run Completed prefix, and the event is
            // then not recorded.
            AnalyticsService.Instance.RecordEvent(eventToSend);
        }
        catch (Exception e)
        {
            Debug.LogError($"Analytics Error: Run Completed: {e}");
        }
    }

    /// <summary>
    /// Event recorded under the name DiscordClickedEvent. It carries only run counts, graphics
    /// quality and the Steam build ID.
    /// </summary>
    public class DiscordClickedEvent : Unity.Services.Analytics.Event
    {
        public DiscordClickedEvent () : base("DiscordClickedEvent")
        {
        }
        
        public int TotalRuns { set { SetParameter("TotalRuns", value); } }

        public int TotalRuns_Feld { set { SetParameter("TotalRuns_Feld", value); } }
        public int TotalRuns_Alad { set { SetParameter("TotalRuns_Alad", value); } }
        public int TotalRuns_Tark { set { SetParameter("TotalRuns_Tark", value); } }
        
        public int GraphicsQuality { set { SetParameter("GraphicsQuality", value); } }


        public int SteamBuildID { set { SetParameter("SteamBuildID", value); } }


    }

    /// <summary>
    /// Builds and records the event directly. There is no SuppressAnalytics check and no try/catch
    /// here, so an exception from SaveUtility, SteamApps or the analytics service reaches the
    /// caller.
    /// </summary>
    public static void DiscordClicked()
    {
        var eventToSend = new DiscordClickedEvent()
        {
            GraphicsQuality = QualitySettings.GetQualityLevel(),
            TotalRuns = SaveUtility.metaProgressionData.totalRunCount,
            TotalRuns_Feld = SaveUtility.metaProgressionData.totalRunCount_Feldryn,
            TotalRuns_Alad = SaveUtility.metaProgressionData.totalRunCount_Aladara,
            TotalRuns_Tark = SaveUtility.metaProgressionData.totalRunCount_TarkThul,
            SteamBuildID = SteamApps.BuildId,
        };
        AnalyticsService.Instance.RecordEvent(eventToSend);
    }

    /// <summary>
    /// Event recorded under the name WishlistClickedEvent, with the same five fields as
    /// DiscordClickedEvent.
    /// </summary>
    public class WishlistClickedEvent : Unity.Services.Analytics.Event
    {
        public WishlistClickedEvent () : base("WishlistClickedEvent")
        {
        }
        
        public int TotalRuns { set { SetParameter("TotalRuns", value); } }

        public int TotalRuns_Feld { set { SetParameter("TotalRuns_Feld", value); } }
        public int TotalRuns_Alad { set { SetParameter("TotalRuns_Alad", value); } }
        public int TotalRuns_Tark { set { SetParameter("TotalRuns_Tark", value); } }

        public int GraphicsQuality { set { SetParameter("GraphicsQuality", value); } }


        public int SteamBuildID { set { SetParameter("SteamBuildID", value); } }


    }

    /// <summary>
    /// Same shape as DiscordClicked. It has no SuppressAnalytics check, and any exception
    /// propagates to the caller.
    /// </summary>
    public static void WishlistClicked()
    {
        var eventToSend = new WishlistClickedEvent()
        {
            GraphicsQuality = QualitySettings.GetQualityLevel(),
            TotalRuns = SaveUtility.metaProgressionData.totalRunCount,
            TotalRuns_Feld = SaveUtility.metaProgressionData.totalRunCount_Feldryn,
            TotalRuns_Alad = SaveUtility.metaProgressionData.totalRunCount_Aladara,
            TotalRuns_Tark = SaveUtility.metaProgressionData.totalRunCount_TarkThul,
            SteamBuildID = SteamApps.BuildId,
        };
        AnalyticsService.Instance.RecordEvent(eventToSend);
    }

    /// <summary>
    /// Event recorded under the name SystemHeartbeatEvent, describing hardware, display, scene and
    /// frame rate rather than run progress. Several keys are lowercase, such as gpuType, ramTotal
    /// and screenWidth, and SteamAppID is sent as AppID.
    /// </summary>
    public class SystemHeartbeatEvent : Unity.Services.Analytics.Event
    {
        public SystemHeartbeatEvent () : base("SystemHeartbeatEvent")
        {
        }
        
        public int SteamAppID { set { SetParameter("AppID", value); } }
        public string SceneName { set { SetParameter("SceneName", value); } }

        public int GraphicsQuality { set { SetParameter("GraphicsQuality", value); } }


        public float AverageFPS { set { SetParameter("AverageFPS", value); } }

        public int SteamBuildID { set { SetParameter("SteamBuildID", value); } }
        public int RunTimeSeconds { set { SetParameter("RunTimeSeconds", value); } }

        public string GpuType { set { SetParameter("gpuType", value); } }
        public string CpuType { set { SetParameter("cpuType", value); } }
        public int CpuCores { set { SetParameter("cpuCores", value); } }
        public int RamTotal { set { SetParameter("ramTotal", value); } }
        public string OsVersion { set { SetParameter("osVersion", value); } }
        public string DeviceModel { set { SetParameter("deviceModel", value); } }
        public int ScreenWidth { set { SetParameter("screenWidth", value); } }
        public int ScreenHeight { set { SetParameter("screenHeight", value); } }
        public bool InControllerState { set { SetParameter("InControllerState", value); } }
        public string CurrentLang_Code { set { SetParameter("CurrentLang_Code", value); } }

    }

    /// <summary>
    /// Records the frame rate supplied by the caller together with system details from
    /// UnityEngine.SystemInfo and Screen. It skips the SuppressAnalytics check, but still catches
    /// and logs any exception, for example a null RunTimer or ControllerUIInputManager instance.
    /// </summary>
    public static void SystemHeartbeat(float fps)
    {
        try
        {
            // systemMemorySize is reported by Unity in megabytes. Screen.width and Screen.height
            // give the current window size in pixels.
            var eventToSend = new SystemHeartbeatEvent()
            {
                GraphicsQuality = QualitySettings.GetQualityLevel(),
                SteamBuildID = SteamApps.BuildId,
                RunTimeSeconds = RunTimer.Instance.GetRunTimeSeconds(),
                SceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name,
                SteamAppID = 0,
                AverageFPS = fps,
                CpuType = UnityEngine.SystemInfo.processorType,
                CpuCores = UnityEngine.SystemInfo.processorCount,
                GpuType = UnityEngine.SystemInfo.graphicsDeviceName,
                RamTotal = UnityEngine.SystemInfo.systemMemorySize,
                ScreenWidth = Screen.width,
                ScreenHeight = Screen.height,
                OsVersion = UnityEngine.SystemInfo.operatingSystem,
                DeviceModel = UnityEngine.SystemInfo.deviceModel,
                InControllerState = ControllerUIInputManager.Instance.ControllerOrKnownHandheld(),
                CurrentLang_Code = LocalizationManager.CurrentLanguageCode
            };

            // Recorded only if every value above was read. Otherwise the catch logs it with a
            // System Heartbeat prefix.
            AnalyticsService.Instance.RecordEvent(eventToSend);
        }
        catch (Exception e)
        {
            Debug.LogError($"Analytics Error: System Heartbeat: {e}");
        }
    }

    /// <summary>
    /// Event recorded under the name RunStartedEvent, with run counts, graphics quality, the Steam
    /// build ID and the chosen class.
    /// </summary>
    public class RunStartedEvent : Unity.Services.Analytics.Event
    {
        public RunStartedEvent () : base("RunStartedEvent")
        {
        }
        
        public int TotalRuns { set { SetParameter("TotalRuns", value); } }

        public int TotalRuns_Feld { set { SetParameter("TotalRuns_Feld", value); } }
        public int TotalRuns_Alad { set { SetParameter("TotalRuns_Alad", value); } }
        public int TotalRuns_Tark { set { SetParameter("TotalRuns_Tark", value); } }

        public int GraphicsQuality { set { SetParameter("GraphicsQuality", value); } }
        public int PlayerClass { set { SetParameter("PlayerClass", value); } }

        public int SteamBuildID { set { SetParameter("SteamBuildID", value); } }


    }

    /// <summary>
    /// The class comes from the argument rather than SaveUtility.currentPlayerClass. This method
    /// respects SuppressAnalytics but has no try/catch, so exceptions reach the caller.
    /// </summary>
    public static void RunStartedClicked(PlayerClass playerClass)
    {
        if(SuppressAnalytics())
            return;
        var eventToSend = new RunStartedEvent()
        {
            GraphicsQuality = QualitySettings.GetQualityLevel(),
            TotalRuns = SaveUtility.metaProgressionData.totalRunCount,
            TotalRuns_Feld = SaveUtility.metaProgressionData.totalRunCount_Feldryn,
            TotalRuns_Alad = SaveUtility.metaProgressionData.totalRunCount_Aladara,
            TotalRuns_Tark = SaveUtility.metaProgressionData.totalRunCount_TarkThul,
            PlayerClass = (int)playerClass.playerType,
            SteamBuildID = SteamApps.BuildId,
        };
        AnalyticsService.Instance.RecordEvent(eventToSend);
    }

    /// <summary>
    /// Event recorded under the name RunResumeEvent, with the same fields as RunStartedEvent.
    /// </summary>
    public class RunResumeEvent : Unity.Services.Analytics.Event
    {
        public RunResumeEvent () : base("RunResumeEvent")
        {
        }
        
        public int TotalRuns { set { SetParameter("TotalRuns", value); } }

        public int TotalRuns_Feld { set { SetParameter("TotalRuns_Feld", value); } }
        public int TotalRuns_Alad { set { SetParameter("TotalRuns_Alad", value); } }
        public int TotalRuns_Tark { set { SetParameter("TotalRuns_Tark", value); } }

        public int GraphicsQuality { set { SetParameter("GraphicsQuality", value); } }
        public int PlayerClass { set { SetParameter("PlayerClass", value); } }

        public int SteamBuildID { set { SetParameter("SteamBuildID", value); } }


    }

    /// <summary>
    /// Same fields and behaviour as RunStartedClicked, including the SuppressAnalytics check and
    /// the lack of a try/catch. The only difference is that the event is recorded as
    /// RunResumeEvent.
    /// </summary>
    public static void RunResumeClicked(PlayerClass playerClass)
    {
        if(SuppressAnalytics())
            return;
        var eventToSend = new RunResumeEvent()
        {
            GraphicsQuality = QualitySettings.GetQualityLevel(),
            TotalRuns = SaveUtility.metaProgressionData.totalRunCount,
            TotalRuns_Feld = SaveUtility.metaProgressionData.totalRunCount_Feldryn,
            TotalRuns_Alad = SaveUtility.metaProgressionData.totalRunCount_Aladara,
            TotalRuns_Tark = SaveUtility.metaProgressionData.totalRunCount_TarkThul,
            PlayerClass = (int)playerClass.playerType,
            SteamBuildID = SteamApps.BuildId,
        };
        AnalyticsService.Instance.RecordEvent(eventToSend);
    }

    /// <summary>
    /// Joins each card's GetPackedAnalyticsInfo with commas and no spaces. For example, three cards
    /// packing to a, b and c give a,b,c, and an empty list gives an empty string. A null list
    /// throws when ForEach is called, and the senders' catch blocks then drop the event.
    /// </summary>
    public static string CardSetFormatter(List<SigilDefinition> cards)
    {
        cardSetStringBuilder.Clear();
        cards.ForEach(card => { 
            // Comma placement depends on the builder length, not the index. If the first card
            // packs to an empty string, the second one gets no leading comma.
            if(cardSetStringBuilder.Length == 0)
            {
                cardSetStringBuilder.Append($"{card.GetPackedAnalyticsInfo()}"); 
            }
            else
            {
                cardSetStringBuilder.Append($",{card.GetPackedAnalyticsInfo()}"); 
            }
        });

        return cardSetStringBuilder.ToString();
    }

    /// <summary>
    /// Joins the enum names of the ascension keys with commas in list order, so two keys named A
    /// and B give A,B. It uses its own builder, so it can run in the same initializer as the card
    /// and item formatters without interference. A null list throws at ForEach.
    /// </summary>
    public static string EclipseSetFormatter(List<AscensionOption.AscensionKey> eclipseModifiers)
    {
        eclipseSetStringBuilder.Clear();
        eclipseModifiers.ForEach(eclipse => { 
            if(eclipseSetStringBuilder.Length == 0)
            {
                eclipseSetStringBuilder.Append($"{eclipse.ToString()}"); 
            }
            else
            {
                eclipseSetStringBuilder.Append($",{eclipse.ToString()}"); 
            }
        });

        return eclipseSetStringBuilder.ToString();
    }

    /// <summary>
    /// Overload for the run's current items. A null set gives an empty string; otherwise each item
    /// key's enum name is joined with commas in list order, using the same length-based comma rule
    /// as CardSetFormatter.
    /// </summary>
    public static string ItemSetFormatter(ItemSet itemSet)
    {
        if(itemSet == null)
            return "";

        itemSetStringBuilder.Clear();
        itemSet.items.ForEach(itemKey => { 
            if(itemSetStringBuilder.Length == 0)
            {
                itemSetStringBuilder.Append($"{itemKey.ToString()}"); 
            }
            else
            {
                itemSetStringBuilder.Append($",{itemKey.ToString()}"); 
            }
        });

        return itemSetStringBuilder.ToString();
    }

    /// <summary>
    /// Overload for reward lists. It walks the sigils, keeps only those that cast to
    /// ItemSigilDefintion, and joins their itemkey names. The as-cast returns null for other sigil
    /// types and for null entries, so both are skipped without throwing.
    /// </summary>
    public static string ItemSetFormatter(List<SigilDefinition> items_sigilform)
    {
        if(items_sigilform == null)
            return "";

        itemSetStringBuilder.Clear();
        items_sigilform.ForEach(potentialItemSigil => { 
            var itemSigil = potentialItemSigil as ItemSigilDefintion;
            if(itemSigil != null)
            {
                // Because this checks the builder length rather than the index, skipped non-item
                // entries at the start do not produce a leading comma.
                if(itemSetStringBuilder.Length == 0)
                {
                    itemSetStringBuilder.Append($"{itemSigil.itemkey.ToString()}"); 
                }
                else
                {
                    itemSetStringBuilder.Append($",{itemSigil.itemkey.ToString()}"); 
                }
            }
        });

        return itemSetStringBuilder.ToString();
    }
}
