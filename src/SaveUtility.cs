/*
 * Saves and restores the game's data with ES3 files kept under a folder for the current Steam
 * user: the run in progress, meta progression, the compendium, and one history file per finished
 * run. During a run, SaveCurrentRun copies state from the game's singleton managers into a RunData
 * and writes it. LoadRun pushes a RunData back into those managers and keeps it in
 * unsafe_cachedRunData, which supplies the encounter list and stats at the next save. Meta
 * progression and compendium data sit in static caches that load on first access. Compendium edits
 * only set a dirty flag and are written when SaveMetaprogressionData runs. Building any path needs
 * a valid Steam client, otherwise GetPath throws.
 */
using Cysharp.Threading.Tasks;
using RenreDor.Ascension;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Encounters;
using RenreDor.GameState;
using RenreDor.Items;
using RenreDor.Map;
using RenreDor.Shared;
using RenreDor.Shared.RichText;
using RenreDor.Sigils.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;
using Sirenix.Utilities;
using Steamworks;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Events;
using Random = UnityEngine.Random;

/// <summary>
/// Simple save class. Contains strongly typed methods to access each area of save data.
/// </summary>
public static class SaveUtility
{
    /// <summary>
    /// ES3 key for each kind of data. Each file holds a single value under one of these keys, so a
    /// reader must use the same key the writer used.
    /// </summary>
    private const string METAPROGRESSION_SAVE_KEY = "MetaProgressionData";
    private const string COMPENDIUM_SAVE_KEY = "CompendiumData";
    private const string CURRENT_RUN_SAVE_KEY = "RunData";
    private const string HISTORY_SAVE_KEY = "History";

    /// <summary>
    /// Top-level folder names that SteamFilePath.GetPath and GetPathDemoOnly put after the Steam
    /// id, which keeps demo saves apart from the full game's saves.
    /// </summary>
    public static readonly string TOP_LEVEL_SAVE_FOLDER = "SAVES";
    public static readonly string TOP_LEVEL_DEMOONLY_SAVE_FOLDER = "DEMO_SAVES";

    /// <summary>
    /// Stores the details about the current game when a run is ongoing. If the player quits without completeing their run,
    /// nothing may be saved within this file.
    /// </summary>
    public static SteamFilePath currentRunSteampath = new SteamFilePath("CurrentRun.sigil", "RunData");

    /// <summary>
    /// Stores details about the users' meta progression, such as which characters are unlocked, and which upgrades they have.
    /// </summary>
    public static SteamFilePath metaProgressionSteampath = new SteamFilePath("Progression.sigil", "Progress");

    /// <summary>
    /// Stores details about what the user has seen, experienced, or wishes to known more about.
    /// </summary>
    public static SteamFilePath compendiumSteampath = new SteamFilePath("Compendium.sigil", "Progress");

    /// <summary>
    /// Stores details about the user's play history.
    /// </summary>
    public static SteamFilePath runHistoryMetadataSteampath = new SteamFilePath("RunSummaryMetadata.sigil", "RunHistory");

    /// <summary>
    /// Stores details about the user's play history.
    /// </summary>
    public static SteamFilePath runHistorySummarySteampath = new SteamFilePath("RunSummaryData.sigil", "RunHistory");
    /// <summary>
    /// Stores details about the final decklist the user had for a specific run
    /// </summary>
    public static SteamFilePath runHistoryCardSetSteampath = new SteamFilePath("RunSummaryCardSet.sigil", "RunHistory");

    /// <summary>
    /// Stores the user's audio/graphics settings.
    /// </summary>
    public static SteamFilePath settingsFilename = new SteamFilePath("Settings.sigil", "Settings");

    /// <summary>
    /// Stores the user's audio/graphics settings.
    /// </summary>
    public static SteamFilePath LOCALONLY_settingsFilename = new SteamFilePath("LocalSettings.graphics", "Settings");

    /// <summary>
    /// One ES3 settings object for every load, save, exists check and delete in this class: data
    /// goes to disk files, as indented text, with a 4096-byte buffer.
    /// </summary>
    private static readonly ES3Settings saveSettings = new ES3Settings()
    {
        location = ES3.Location.File,
        prettyPrint = true,
        bufferSize = 4096
    };

    /// <summary>
    /// LoadRun invokes this as its last step, after every manager and unsafe_cachedRunData hold the
    /// loaded run, so listeners see the finished state.
    /// </summary>
    public static UnityEvent OnSaveGameLoaded = new UnityEvent();

    #region Wrappers
    /// <summary>
    /// Stores information about the current meta progression. On the circular logic of steam filenames: When this variable is retrieved, a path is constructed.
    /// The path requires the current user's steam id, so this will fail if a user is not logged into steam. (The steam id is 0 in this case.)
    /// Never try to use this wrapper or get any saved information without first verifying that the user has a steam account and is connected
    /// with steamworks. Use StartupSceneManager to determine what the user is doing at startup.
    /// </summary>
    public static MetaProgressionData metaProgressionData
    {
        // The object loads on first access. If GetMetaProgression returns null after a failed
        // load, the field stays null and the next access tries the disk again.
        get
        {
            // A null cache, set at startup or by assigning null, makes the next read go back to
            // disk.
            if (_metaProgressionData == null)
            {
                _metaProgressionData = GetMetaProgression();
            }

            return _metaProgressionData;
        }
        set
        {
            _metaProgressionData = value;
        }
    }
    /// <summary>
    /// Data about encountered as well as obtained sigils/items. During gameplay, this reference
    /// is stale and should not be read from or saved to. Save files should read/save to disk from this wrapper
    /// or from a temporarily redundant Get/SaveData call.
    /// </summary>
    public static CompendiumnData compendiumnData
    {
        // The compendium also loads on first access. It has no setter, so after it loads it stays
        // in memory for the session and reaches disk only through SaveCompendiumData_IfDirty.
        get
        {
            if (_compendiumnData == null)
            {
                _compendiumnData = GetCompendiumData();
            }

            return _compendiumnData;
        }
    }
    #endregion

    #region Meta Progression
    /// <summary>
    /// Backing caches for the two lazy properties above. They are null until the first get.
    /// </summary>
    private static MetaProgressionData _metaProgressionData;
    private static CompendiumnData _compendiumnData;
    /// <summary>
    /// Forcefully clear the static game object that persists upgrades
    /// </summary>
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.SubsystemRegistration)]
    static void ClearStaticMetaprogressionObject()
    {
        // This runs before the first scene loads. It drops any MetaProgressionData left in the
        // static field so that the first access reads the file again.
        metaProgressionData = null;
    }
    /// <summary>
    /// Reads the disk without any check and replaces the cached object. Any change in memory that
    /// was never saved is lost.
    /// </summary>
    static void ReloadStaticMetaprogressionObject() { metaProgressionData = GetMetaProgression(); }
    /// <summary>
    /// When true, CreateNewRun ignores the player's stored ascension settings and starts from a
    /// fresh AscensionData.
    /// </summary>
    public static bool forceTutorial = false;
    #endregion

    #region Run History
    /// <summary>
    /// Back up run, in case a single fuckup fails to load or has incompatible data
    /// </summary>
    public static RunData unsafe_cachedRunData;
    /// <summary>
    /// Created for backwards compatibility for historical crash guards. Never.. use this variable, get it from GetCurrentRunData instead, cvb. 
    /// This should probably be a save data variable tbqh 
    /// </summary>
    public static PlayerClass currentPlayerClass;
    #endregion

    /// <summary>
    /// Turns an unfinished run into a history entry marked Abandoned, updates the counters, then
    /// deletes the saved run.
    /// </summary>
    public static void SaveAbandonedRunFromRunData(RunData runData)
    {
        // Every step is in one try with an empty catch. A throw at any point skips the steps after
        // it, such as writing history or counting the run, with nothing logged.
        try
        {
            // The ascension data is packed first, so both the card-set record and the
            // ascensionOptions list copied below take its save form.
            runData.packedAscensionData.PackToSaveData();

            var historyCardSet = new RunHistoryCardSet()
            {
                runCardSet = runData.cardSet,
                ascensionData = runData.packedAscensionData
            };
            
            // The saved run keeps only encounter types, so each encounter is recorded as Won.
            var convertedEncounters = new List<RunSummary.CompletedEncounter>();
            foreach (var encounterId in runData.encounters)
            {
                // One entry per element of runData.encounters, in order. An empty list gives an
                // empty history.
                convertedEncounters.Add(new RunSummary.CompletedEncounter()
                {
                    completionType = RunSummary.EncounterCompletedType.Won,
                    encounterType = encounterId.type
                });
            }

            var historicalRunSummary = new RunHistorySummary()
            {
                summary = new RunSummary()
                {
                    gameEndCondition = RunData.RunConclusion.Abandoned,
                    playerClass = runData.playerClass,
                    runNumber = runData.runCount,
                    runSeed = runData.runSeed,
                    gameVersion = runData.gameVersion,
                    dateOfRun = DateTime.Now,
                    currentAct = runData.currentAct,
                    encounterHistory = convertedEncounters,
                    currentHealth = runData.playerState.curHealth,
                    maxHealth = runData.playerState.maxHealth,
                    items = new List<ItemKey>(runData.items.items),
                    ascensionOptions = new List<AscensionOption.AscensionKey>(runData.packedAscensionData.ascensionSaveData)
                }
            };

            // Copies the run's statistics into the summary. Runtime and ascension level are set
            // just after, as their own stat entries.
            historicalRunSummary.summary.PopulateStatsFrom(runData);

            // GetTotalRuntimeSeconds turns the stored ticks into whole seconds.
            historicalRunSummary.summary.runTime = new RunSummary.IntegerGameplayStat() { type = RunSummary.StatType.RunTime, value = runData.GetTotalRuntimeSeconds() };
            // The stored ascension level is shifted up by one for the summary. For example, a run
            // level of 0 is saved and reported as 1.
            historicalRunSummary.summary.ascensionLevel = new RunSummary.IntegerGameplayStat() { type = RunSummary.StatType.AscensionLevel, value = runData.ascensionLevel + 1 };

            // The summary goes to analytics before the ascension data is unpacked again and before
            // anything is written.
            AnalyticsManager.RunCompleted(historicalRunSummary.summary);

            // Returns the run's ascension data to its unpacked form now that the packed copies are
            // taken.
            runData.packedAscensionData.UnpackFromSaveData();

            // Writes the history files and moves the history's highest run number to this run.
            // Both the run count and meta progression are then saved.
            SaveUtility.SaveNewRunSummary(historicalRunSummary, historyCardSet);
            SaveGameLoader.IncrementRunCount(runData.playerClass);
            SaveUtility.SaveMetaprogressionData();
        }
        catch { }

        // Outside the try, so the in-progress run key is removed even when building or saving the
        // history failed.
        SaveUtility.DeleteCurrentRun();
    }

    /// <summary>
    ///  Create a new run.
    /// </summary>
    public static async UniTask CreateNewRun(PlayerClass playerClass)
    {
        // With no map generator there is nothing to build a map with, so no run is created and
        // nothing is saved.
        if (MapGenerator.Instance == null) { return; }

        // Reloads meta progression from disk, so the ascension settings read below are the saved
        // ones.
        ReloadStaticMetaprogressionObject();

        // Ticks are positive, so the seed is in the range 0 to int.MaxValue - 1.
        int runSeed = (int)(DateTime.Now.Ticks % int.MaxValue);
        // Fields that are not assigned below, such as dustCount, keep their default values.
        RunData runData = new RunData();

        runData.gameVersion = Application.version;
        runData.runSavePoint = RunData.RunSavePoint.GameStart;
        runData.playTimeTicks = 0;
        runData.startTime = DateTime.Now; ;
        runData.conclusion = RunData.RunConclusion.InProgress;
        runData.playerState = new CombatantState(playerClass.GetStartingMaxHealth(), playerClass.GetStartingMaxHealth());
        // The new run takes the number after the highest one in the history. With no history file,
        // metadata is created with 0, so the first run is 1.
        RunHistoryMetadata history = LoadRunHistoryMetadata();
        runData.runCount = history.highestRunCount + 1;
        runData.runSeed = runSeed;
        runData.rareLikelyhood = CardSetManager.Instance.cardRewardManager.GetStartingRareLikelyhood();

        // If we would save the random state of Unity, then it means starting and finishing a combat / drafting a new card
        // would progress the RNG of the entire game. More sketchy ways to circumvent save scumming exist, but this feels
        // at least like a sensible solution

        var unityRNGState = Random.state;
        // An int's hash code is the int itself, so both RNG streams start from the run seed.
        Random.InitState(runSeed.GetHashCode());
        // Card rewards and combat start from the same saved state. The global Unity state is
        // restored next, so creating a run does not move the game's shared sequence.
        runData.cardRewardRandomState = Random.state;
        runData.combatRandomState = Random.state;
        Random.state = unityRNGState;

        runData.playerClass = playerClass;
        // The static copy is kept in step for code that reads currentPlayerClass.
        currentPlayerClass = playerClass;

        // Returns the stored settings unpacked, or a new AscensionData when this class has none
        // stored.
        AscensionData ascensionSettings = metaProgressionData.GetAscensionSettings(playerClass.playerType);

        if (forceTutorial)
        {
            // The tutorial path discards any stored ascension choices.
            ascensionSettings = new AscensionData();
        }
        
        // Always pack data that may have been changed locally
        ascensionSettings.PackToSaveData();

        // The run stores the packed form. The same settings object is handed to
        // AscensionDataManager further down.
        runData.packedAscensionData = ascensionSettings;

        // Don't go above current max

        int lowerAscension = math.min(ascensionSettings.GetRawAscensionLevel(), metaProgressionData.GetHighestAscensionLevel(playerClass.playerType) + 1);

        // The run's level is the lower of the chosen level and one above the highest level
        // reached. For example, chosen 5 with a highest of 3 gives 4. With no record, the highest
        // is -2, so the cap is -1.
        runData.ascensionLevel = lowerAscension;
        // The starting deck comes from the class's main archetype. This is the only await before
        // the run is saved.
        runData.cardSet = await CardSetManager.Instance.GetStartingDeck(playerClass.GetMainArchetype());
        runData.currentAct = new Act(0);
        runData.nightNumber = 0;
        runData.completedTutorialThisRun = false;
        runData.orbCount = 0;
        runData.items = new ItemSet();
        runData.stats = new(); // This is for the current run
        runData.visitedEncounters = new HashSet<string>();
        runData.encounters = new List<EncounterType>();
        // A run starts on the initial boot encounter of act 0.
        runData.currentEncounter = EncounterSetManager.Instance.CreateInitialActBootEncounter();

        // The reward manager has to be on act 0 before the map and rewards for the run are worked
        // out.
        CardSetManager.Instance.cardRewardManager.UpdateAct(runData.currentAct);
        // The map is built from the same seed as the RNG streams, so a seed gives the same map.
        var mapData = MapGenerator.Instance.Calculate(runSeed);

        // Only the packed map goes into the save. SaveData then clears the generator's raw graph,
        // so packing has to come first.
        runData.packedMapDataByAct = MapGenerator.MapData.PackedData.Pack(mapData);

        // Ascension options are applied to the manager before the deck substitutions and
        // OnRunStart, which can depend on them.
        AscensionDataManager.ForceSetCurrentData(ascensionSettings.currentAscensionOptions);

        // -- Starting Deck Sigil Substitutions ---
        // Apply replacement cards based on initial ascension mods
        CardSetManager.Instance.ApplyStartingDeckSubstitutions(runData);

        AscensionDataManager.OnRunStart(runData);
        
        // We're in a transitory state currently.
        SaveData(runData);
        // These meta fields change only after the run file is written, and are then saved along
        // with any dirty compendium data.
        metaProgressionData.newCharacterUnlockedLastGame = false; // Reset for new run
        metaProgressionData.mostRecentRunStartCharacter = (int)playerClass.playerType;
        SaveUtility.SaveMetaprogressionData();
    }

    /// <summary>
    /// Automatically serializes the current ORB data and all current progression in the same file location.
    /// </summary>
    /// <returns></returns>
    public static async UniTask<RunData> SaveCurrentRun(RunData.RunSavePoint savePoint, RunData currentRunData = null)
    {
        // Returns null without saving when there is no map generator. Callers that use the result
        // need to allow for this.
        if (MapGenerator.Instance == null) { return null; }

        // Only load if we're not passing it in
        if (currentRunData == null)
        {
            // Without a passed-in run, the last saved run is read from disk. Its fields not set
            // below, such as seed, class and RNG states, carry over unchanged.
            currentRunData = await GetCurrentRunData();
        }

        // The save point records where in play this snapshot was taken.
        currentRunData.runSavePoint = savePoint;

        currentRunData.gameVersion = Application.version;
        // Play time comes from the running timer rather than wall clock, so paused time is not
        // counted.
        currentRunData.playTimeTicks = RunTimer.Instance.GetRunTimeTicks();

        // Packs the current map for every act from the live generator.
        currentRunData.packedMapDataByAct = MapGenerator.MapData.PackedData.Pack(MapGenerator.Instance.GetMapData());
        // Player health and state are taken from the scene's player object.
        currentRunData.playerState = PlayerRepresentation.Instance.state;
        currentRunData.rareLikelyhood = CardSetManager.Instance.cardRewardManager.currentRareLikelihood;

        // A copy of the deck is stored, so later deck changes do not alter this RunData.
        currentRunData.cardSet = CardSetManager.Instance.GetCardSetCopy();
        currentRunData.currentAct = CardSetManager.Instance.cardRewardManager.currentAct;
        // The manager's encountersLoaded count is stored as nightNumber, and LoadRun writes it
        // back the same way.
        currentRunData.nightNumber = EncounterSetManager.Instance.encountersLoaded;
        currentRunData.completedTutorialThisRun = CardSetManager.Instance.cardRewardManager.completedTutorialThisRun;

        // Save state
        currentRunData.packedAscensionData = AscensionDataManager.GetPackedData();

        // Orbs, dust and items are read from the managers. Items are copied.
        currentRunData.orbCount = CardSetManager.Instance.CurrentOrbCount;
        currentRunData.dustCount = CardSetManager.Instance.CurrentDustCount;
        currentRunData.items = ItemDataManager.GetCurrentItems().Copy();
        // The visited set is the manager's own set, so it is shared rather than copied.
        currentRunData.visitedEncounters = EncounterSetManager.Instance.visitedEncounters;
        currentRunData.currentEncounter = EncounterSetManager.Instance.currentEncounter;
        // Encounters and run stats are not held by any manager. They come from
        // unsafe_cachedRunData, so LoadRun or LoadCurrentRun must have run earlier in the session.
        currentRunData.encounters = unsafe_cachedRunData.encounters;
        currentRunData.stats = unsafe_cachedRunData.stats; // This is for the current run

        // Writes the run file and clears the generator's raw map graph.
        SaveData(currentRunData);

        // Meta progression and dirty compendium data are saved with every run save.
        SaveMetaprogressionData();

        return currentRunData;
    }

    /// <summary>
    /// Convenience method for loading system, always returns a valid runData if it exists.
    /// </summary>
    /// <returns></returns>
    public static async UniTask<RunData> LoadCurrentRun()
    {
        // GetCurrentRunData may create and return a fresh default run if the saved one fails to
        // load.
        var data = await GetCurrentRunData();
        LoadRun(data);
        // Also set here because LoadRun returns early when there is no map generator, and the
        // cache is still wanted in that case.
        unsafe_cachedRunData = data;

        return data;
    }

    /// <summary>
    /// Load from stuff
    /// </summary>
    /// <param name="data"></param>
    public static void LoadRun(RunData data)
    {
        // A missing map generator or null data leaves every manager and the cache untouched, and
        // no event fires.
        if (MapGenerator.Instance == null || data == null) { return; }
		
        // The reward manager's act and tutorial flag are restored before anything else.
        CardSetManager.Instance.cardRewardManager.UpdateAct(data.currentAct);
        CardSetManager.Instance.cardRewardManager.completedTutorialThisRun = data.completedTutorialThisRun;

        // Unpacks the per-act map data and hands it to the generator.
        MapGenerator.Instance.LoadMap(MapGenerator.MapData.PackedData.UnpackByAct(data.packedMapDataByAct));

        currentPlayerClass = data.playerClass;

        // Ascension data is restored in its packed form.
        AscensionDataManager.SetData(data.packedAscensionData);
        // The timer restarts from the saved tick count and keeps running.
        RunTimer.Instance.SetTimerRaw(data.playTimeTicks);
        RunTimer.Instance.ResumeTimer();
        CardSetManager.Instance.MarkArchetypeAsAllowed(data.playerClass.GetMainArchetype(), true);
        CardSetManager.Instance.AssignCardSet(data.cardSet);
        CardSetManager.Instance.cardRewardManager.currentRareLikelihood = data.rareLikelyhood;
        // Must be set before InitializeAllRNGStates below, which reads encountersLoaded back.
        EncounterSetManager.Instance.encountersLoaded = data.nightNumber;

        // The orb count is forced directly rather than added to.
        CardSetManager.Instance.ForceOrbCount_Unsafe(data.orbCount);
        CardSetManager.Instance.CurrentDustCount = data.dustCount;
        ItemDataManager.SetCurrentItems(data.items);
        PlayerRepresentation.Instance.Initialize(data.playerState);
        EncounterSetManager.Instance.SetVisitedEncounters(data.visitedEncounters);

        // The reward RNG streams are rebuilt from the seed and the number of nights loaded. The
        // stored Random.State fields are not used here.
        CardSetManager.Instance.cardRewardManager.InitializeAllRNGStates(data.runSeed,
            EncounterSetManager.Instance.encountersLoaded,
            0);


        // Later calls to SaveCurrentRun take encounters and stats from this object.
        unsafe_cachedRunData = data;

        OnSaveGameLoaded?.Invoke();
    }

    #region Act Progression
    /// <summary>
    /// Immedietly increments the act forwards, and saves run progess.
    /// </summary>
    public static void Debug_ForceIncrementAct()
    {
        // Starts the act change without waiting for it, so the call returns before the save
        // finishes.
        SaveAndIncrementAct().Forget();
    }

    /// <summary>
    /// Immedietly increments the act forwards, and saves run progess.
    /// Returns the new act.
    /// </summary>
    /// <returns></returns>
    public static async UniTask<Act> SaveAndIncrementAct()
    {
        // The saved run supplies the current act depth. For example, depth 1 makes a new act of
        // depth 2.
        var load = await GetCurrentRunData();
        var newAct = new Act(load.currentAct.actDepth + 1);
        // The reward manager must hold the new act first, because SaveCurrentRun reads currentAct
        // back from it.
        CardSetManager.Instance.cardRewardManager.UpdateAct(newAct);

        // Save current act progress
        load = await SaveCurrentRun(RunData.RunSavePoint.EncounterEnd, null);

        // Load new act 
        LoadRun(load);

        // Reset scroll pos
        MapGenerator.ResetMapScroll();

        // This is the act as saved and reloaded, which equals the new act built above.
        return load.currentAct;
    }
    #endregion

    #region Meta Bulk
    /// <summary>
    /// Loads meta progression, upgrading its version stamp. A first launch creates and writes a
    /// new-player file. A failed load returns null.
    /// </summary>
    public static MetaProgressionData GetMetaProgression()
    {
        MetaProgressionData data = null;

        // A file that exists but fails to parse is not replaced. The method logs and returns null
        // instead.
        if (ES3.FileExists(metaProgressionSteampath.GetPath(), saveSettings))
        {
            try
            {
                // load the file
                data = ES3.Load<MetaProgressionData>(METAPROGRESSION_SAVE_KEY, metaProgressionSteampath.GetPath(), SaveUtility.saveSettings);
                // Version handling runs inside the try, so an exception there also makes the
                // result null.
                OnAfterLoadMetaprogressionData(data, data.appVersion, Application.version);
            }
            catch
            {
                data = null;
                Debug.LogError("CRITICAL ERROR! Loading Meta Progression Failed!");
            }
        }
        else
        {
            // With no file, defaults are written straight away, so the next launch finds a file.
            data = MetaProgressionData.NewPlayer();
            ES3.Save(METAPROGRESSION_SAVE_KEY, data, metaProgressionSteampath.GetPath(), saveSettings);
        }
    
        // Data loaded without mastery data gets an empty set. This is not saved until the next
        // write.
        if (data != null && data.masteryData == null)
        {
            data.masteryData = MasterySaveData.Empty();
        }

        return data;
    }

    /// <summary>
    /// Runs after each load. When the stored version differs from the running one, it restamps the
    /// data and saves only if a known upgrade point was crossed.
    /// </summary>
    private static void OnAfterLoadMetaprogressionData(MetaProgressionData data, string oldVersion, string newVersion)
    {
        // An unchanged version needs no work, so data loaded in the same build is never rewritten
        // here.
        if (oldVersion == newVersion)
        {
            return;
        }

        bool shouldSave = false;

        // The new stamp is set in memory whether or not a save follows. If no threshold is
        // crossed, it reaches disk with the next save.
        data.appVersion = newVersion;

        if (WasVersionReachedThisLaunch(oldVersion, newVersion, "0.3.2.10"))
        {
            Debug.Log("Upgraded to version 0.3.2.10");
            shouldSave = true;
        }

        if (shouldSave)
        {
            SaveData(data);
        }
    }
    #endregion

    #region Meta Upgrades
    /// <summary>
    /// The usual entry point for saving progress. It writes meta progression and then the
    /// compendium if it was marked dirty.
    /// </summary>
    public static void SaveMetaprogressionData()
    {
        // Reading through the property loads the data from disk if the cache is empty.
        SaveData(metaProgressionData);
        SaveCompendiumData_IfDirty();
    }

    #endregion

    #region Compendium
    /// <summary>
    /// Set only when an UpdateData call changes an entry, and cleared once the compendium is
    /// written.
    /// </summary>
    private static bool compendiumDataIsDirty = false;

    private static void SaveCompendiumData_IfDirty()
    {
        // Clean data is skipped, so saving progress without compendium changes does not rewrite
        // that file.
        if (compendiumDataIsDirty == true)
        {
            SaveData(compendiumnData);
            compendiumDataIsDirty = false;
        }
    }

    private static void MarkCompendiumAsDirty()
    {
        compendiumDataIsDirty = true;
    }

    /// <summary>
    /// Same pattern as GetMetaProgression: load if the file exists, create and write defaults if
    /// not, return null on a failed load.
    /// </summary>
    public static CompendiumnData GetCompendiumData()
    {
        CompendiumnData data = null;

        if (ES3.FileExists(compendiumSteampath.GetPath(), saveSettings))
        {
            try
            {
                // load the file
                data = ES3.Load<CompendiumnData>(COMPENDIUM_SAVE_KEY, compendiumSteampath.GetPath(), SaveUtility.saveSettings);
            }
            catch
            {
                data = null;
                Debug.LogError("CRITICAL ERROR! Loading Meta Progression Failed!");
            }
        }
        else
        {
            // A first launch writes an empty compendium to disk.
            data = CompendiumnData.NewPlayer();
            ES3.Save(COMPENDIUM_SAVE_KEY, data, compendiumSteampath.GetPath(), saveSettings);
        }

        return data;
    }

    /// <summary>
    /// Marks the compendium dirty only if the entry was added or raised to a higher state.
    /// </summary>
    public static void SetCompendiumValue_Single(SigilDefinition target, CompendiumnData.CompendiumnState compendiumnState)
    {
        if (compendiumnData.UpdateData(target, compendiumnState))
        {
            MarkCompendiumAsDirty();
        }
    }

    public static void SetCompendiumValue_Single(SigilDefinition.SigilReference target, CompendiumnData.CompendiumnState compendiumnState)
    {
        if (compendiumnData.UpdateData(target, compendiumnState))
        {
            MarkCompendiumAsDirty();
        }
    }

    public static void SetCompendiumValue_Single(ItemKey target, CompendiumnData.CompendiumnState compendiumnState)
    {
        if (compendiumnData.UpdateData(target, compendiumnState))
        {
            MarkCompendiumAsDirty();
        }
    }

    /// <summary>
    /// A null or empty list does nothing. Otherwise every entry is updated and the flag is set once
    /// if any of them changed.
    /// </summary>
    public static void SetCompendiumValues(List<SigilDefinition> targets, CompendiumnData.CompendiumnState compendiumnState)
    {
        if (targets.IsNullOrEmpty())
        {
            return;
        }

        // Records whether any entry changed, since UpdateData returns false when the stored state
        // is already as high.
        bool hasDirtied = false;
        for (int i = 0; i < targets.Count; i++)
        {
            if (compendiumnData.UpdateData(targets[i], compendiumnState))
            {
                hasDirtied = true;
            }
        }

        if (hasDirtied)
        {
            MarkCompendiumAsDirty();
        }
    }

    public static void SetCompendiumValues(List<SigilDefinition.SigilReference> targets, CompendiumnData.CompendiumnState compendiumnState)
    {
        if (targets.IsNullOrEmpty())
        {
            return;
        }

        bool hasDirtied = false;
        for (int i = 0; i < targets.Count; i++)
        {
            if (compendiumnData.UpdateData(targets[i], compendiumnState))
            {
                hasDirtied = true;
            }
        }

        if (hasDirtied)
        {
            MarkCompendiumAsDirty();
        }
    }

    public static void SetCompendiumValues(List<ItemKey> targets, CompendiumnData.CompendiumnState compendiumnState)
    {
        if (targets.IsNullOrEmpty())
        {
            return;
        }

        bool hasDirtied = false;
        for (int i = 0; i < targets.Count; i++)
        {
            if (compendiumnData.UpdateData(targets[i], compendiumnState))
            {
                hasDirtied = true;
            }
        }

        if (hasDirtied)
        {
            MarkCompendiumAsDirty();
        }
    }

    /// <summary>
    /// Deletes and resets all meta progression save data.
    /// </summary>
    public static MetaProgressionData DeleteAndResetMetaprogressionData()
    {
        // Removes the whole meta progression file, so the GetMetaProgression call below takes the
        // new-player path and writes defaults.
        ES3.DeleteFile(SaveUtility.metaProgressionSteampath.GetPath(), SaveUtility.saveSettings);

        // The result is returned but not stored in the metaProgressionData cache. A caller that
        // wants it in use must assign it.
        var newData = SaveUtility.GetMetaProgression();
        return newData;
    }

    /// <summary>
    /// Deletes and resets all settings to default values.
    /// </summary>
    public static void DeleteSettings()
    {
        // Only the settings file is removed. LocalSettings.graphics has its own path and is left
        // in place.
        ES3.DeleteFile(SaveUtility.settingsFilename.GetPath(), SaveUtility.saveSettings);
    }

	public static void ResetTutorial()
    {
        // Clears the flag and saves it at once.
        metaProgressionData.hasCompletedTutorial = false;
        SaveUtility.SaveMetaprogressionData();
    }

	/// <summary>
	/// Only for testing purposes.
	/// </summary>
	public static void UnlockAllMastery()
	{
		// Passes straight through to MasteryManager.
		MasteryManager.GainMaximumMasteryLevelForAllCharacters();
	}

	/// <summary>
	/// Only for testing purposes. Maximizes the ascension
	/// </summary>
	public static void UnlockAllAscension()
	{
		// SetHighestAscensionLevel only raises the value, so 99 is stored for each of the three
		// classes unless a higher level is already recorded.
		metaProgressionData.SetHighestAscensionLevel(PlayerClass.PlayerClassType.Persist, 99);
		metaProgressionData.SetHighestAscensionLevel(PlayerClass.PlayerClassType.Glass, 99);
		metaProgressionData.SetHighestAscensionLevel(PlayerClass.PlayerClassType.Burn, 99);
		SaveUtility.SaveMetaprogressionData();
	}

    public static void UnlockAllCharacters_Editor()
    {
        // Adds the three classes to the unlocked set and saves. Whether a repeat adds a second
        // entry depends on PlayerClass equality.
        metaProgressionData.UnlockedClasses.Add(new PlayerClass() { playerType = PlayerClass.PlayerClassType.Persist });
        metaProgressionData.UnlockedClasses.Add(new PlayerClass() { playerType = PlayerClass.PlayerClassType.Glass });
        metaProgressionData.UnlockedClasses.Add(new PlayerClass() { playerType = PlayerClass.PlayerClassType.Burn });

        SaveMetaprogressionData();
    }
    #endregion

    #region Bulk Saving
    /// <summary>
    /// Saves information about the user's progress in the game to disk. This will always save to disk.
    /// When choosing whether to save, it is assumed that any game state that should be saved is ready to be saved,
    /// and we are almost certain we want to save this to disk.
    /// </summary>
    public static void SaveData(MetaProgressionData data)
    {
        // Clear the old data to make room for anything new, in case something changed.
        ES3.DeleteFile(SaveUtility.metaProgressionSteampath.GetPath(), SaveUtility.saveSettings);
        // The file was deleted just before, so after this it holds only the meta progression key.
        ES3.Save(METAPROGRESSION_SAVE_KEY, data, metaProgressionSteampath.GetPath(), saveSettings);
    }

    /// <summary>
    /// Replaces the compendium file with a single value. Only SaveCompendiumData_IfDirty calls this
    /// within this class.
    /// </summary>
    public static void SaveData(CompendiumnData data)
    {
        // Clear the old data to make room for anything new
        ES3.DeleteFile(compendiumSteampath.GetPath(), saveSettings);
        // Delete then save, like the other SaveData overloads.
        ES3.Save(COMPENDIUM_SAVE_KEY, data, compendiumSteampath.GetPath(), saveSettings);
    }
    #endregion

    #region Current Run

    public static async UniTask<RunData> GetCurrentRunData()
    {
        try
        {
            // On a failed load, this replaces the saved run with a fresh default-class run and
            // loads that instead. Any caller can therefore create a new run as a side effect.
            // If the retry also fails, the exception propagates.
            var runData = ES3.Load<RunData>(CURRENT_RUN_SAVE_KEY, currentRunSteampath.GetPath(), SaveUtility.saveSettings);
            return runData;
        }
        catch
        {
            // If the saved run cannot be read, a default-class run is created and saved so that
            // the retry below has something to load.
            Debug.LogError("Failed to Load in-progress Run! Replacing with new run with default Character");
            // CreateNewRun returns without saving when there is no map generator. In that case the
            // retry reads the same file as before.
            await CreateNewRun(PlayerClass.Default());
            try
            {
                return ES3.Load<RunData>(CURRENT_RUN_SAVE_KEY, currentRunSteampath.GetPath(), SaveUtility.saveSettings);
            }
            catch (Exception e)
            {
                Debug.LogError("CRITICAL ERROR! Failed to load backup run!");
                throw e;
            }
        }
    }


    /// <summary>
    /// This is designed to be a last resort
    /// If you intend to use this in code, your code architecture is likely the bigger error
    /// </summary>
    public static RunData GetCurrentRunData_UnsafeSyncronous()
    {
        // Has no fallback: it never creates a run and returns null on any load error.
        try
        {
            var runData = ES3.Load<RunData>(CURRENT_RUN_SAVE_KEY, currentRunSteampath.GetPath(), SaveUtility.saveSettings);
            return runData;
        }
        catch
        {
            Debug.LogError("Failed to Load in-progress Run! Returning null");
            return null;
        }
    }

    public static bool HasCurrentRun()
    {
        // Checks only that the key exists, not that the run can be loaded or matches this build.
        return ES3.KeyExists(CURRENT_RUN_SAVE_KEY, currentRunSteampath.GetPath(), SaveUtility.saveSettings);
    }

    public static async UniTask<bool> HasValidCurrentRun()
    {
        // Reads the disk directly. The method does nothing asynchronous despite its signature.
        var run = GetCurrentRunData_UnsafeSyncronous();

        // Possibly handle any other version checks here
        if (run == null || run.gameVersion.IsNullOrWhitespace())
        {
            return false;
        }

        // Needs an exact string match with the running build, so a run saved by any other version,
        // newer or older, is not valid.
        return run.gameVersion == Application.version;
    }

    public static void DeleteCurrentRun()
    {
        // Removes only the run key and leaves the file, so HasCurrentRun returns false afterwards.
        ES3.DeleteKey(CURRENT_RUN_SAVE_KEY, currentRunSteampath.GetPath(), SaveUtility.saveSettings);
    }

    /// <summary>
    /// Every run save replaces the whole file.
    /// </summary>
    public static void SaveData(RunData data)
    {
        // Always delete old data
        Debug.Log("Saving Data");
        ES3.DeleteFile(currentRunSteampath.GetPath(), SaveUtility.saveSettings);
        ES3.Save(CURRENT_RUN_SAVE_KEY, data, currentRunSteampath.GetPath(), SaveUtility.saveSettings);

        // Clears the generator's raw per-act graph after writing. The run file holds the packed
        // map, so callers must pack before calling. The null-conditional calls let this run
        // without a generator.
        MapGenerator.Instance?.GetUnsafeRawMapGraphByAct()?.Clear();
    }


    #endregion

    #region Run History Files

    /// <summary>
    /// Creates a history metadata file with highestRunCount 0 if none exists. A load failure logs
    /// and returns a default object without touching the file.
    /// </summary>
    public static RunHistoryMetadata LoadRunHistoryMetadata()
    {
        if (!ES3.FileExists(runHistoryMetadataSteampath.GetPath(), saveSettings))
        {
            var newMetadata = new RunHistoryMetadata();
            ES3.Save(HISTORY_SAVE_KEY, newMetadata, runHistoryMetadataSteampath.GetPath(), saveSettings);
        }

        try
        {
            return ES3.Load<RunHistoryMetadata>(HISTORY_SAVE_KEY, runHistoryMetadataSteampath.GetPath(), saveSettings);
        }
        catch
        {
            Debug.LogError("Run History Metadata load failure!");
            return new RunHistoryMetadata();
        }
    }

    /// <summary>
    /// Each run's card set lives in its own file whose name starts with the run number. For run 12
    /// the file is RunSummaryCardSet.sigil with 12 put in front, in the RunHistory folder.
    /// </summary>
    public static RunSummary.CardSetResult TryLoadRunCardSet(RunHistorySummary runSummary, out RunHistoryCardSet cardSet)
    {
        // A missing file gives FileMissing with an empty card set, so the out value is never null.
        if (!ES3.FileExists(runHistoryCardSetSteampath.GetPath($"{runSummary.summary.runNumber}"), saveSettings))
        {
            cardSet = new RunHistoryCardSet();
            return RunSummary.CardSetResult.FileMissing;
        }

        try
        {
            // A read error gives LoadError, again with an empty card set.
            cardSet = ES3.Load<RunHistoryCardSet>(HISTORY_SAVE_KEY, runHistoryCardSetSteampath.GetPath($"{runSummary.summary.runNumber}"), saveSettings);
            return RunSummary.CardSetResult.Success;
        }
        catch
        {
            cardSet = new RunHistoryCardSet();
            Debug.LogError("Run History card set load failure!");
            return RunSummary.CardSetResult.LoadError;
        }
    }

    /// <summary>
    /// Returns false with a null summary when the file is missing or cannot be read, and true with
    /// the summary otherwise.
    /// </summary>
    public static bool TryLoadRunHistorySummary(int runNumber, out RunHistorySummary runSummary)
    {
        if (!ES3.FileExists(runHistorySummarySteampath.GetPath($"{runNumber}"), saveSettings))
        {
            runSummary = null;
            return false;
        }

        try
        {
            runSummary = ES3.Load<RunHistorySummary>(HISTORY_SAVE_KEY, runHistorySummarySteampath.GetPath($"{runNumber}"), saveSettings);
            return true;
        }
        catch
        {
            Debug.LogError("Run History Summary load failure!");
            runSummary = null;
            return false;
        }
    }

    /// <summary>
    /// Always returns exactly length entries, one per run number. Runs that are missing or
    /// unreadable are filled with an empty RunHistorySummary whose summary is null, so list
    /// positions stay lined up with run numbers.
    /// </summary>
    public static List<RunHistorySummary> GetRunSummarySlice(int startingRunIndex, int length, bool backwards)
    {
        var slice = new List<RunHistorySummary>(length);

        for (int i = 0; i < length; i++)
        {
            // Steps down when backwards is true. For example, a start of 10 with length 3 reads
            // runs 10, 9 and 8.
            int runNumber = backwards ? startingRunIndex - i : startingRunIndex + i;

            if (TryLoadRunHistorySummary(runNumber, out var summary))
            {
                slice.Add(summary);
            }
            else
            {
                // The placeholder keeps the slot so that the UI's row index still matches the run
                // number.
                slice.Add(new RunHistorySummary());
            }
        }

        return slice;
    }

    public static List<RunHistorySummary> GetRunSummarySliceFromMostRecent(int runCount)
    {
        var metadata = LoadRunHistoryMetadata();

        // Without any recorded run, the result is an empty list instead of placeholders.
        if (metadata.highestRunCount == 0)
        {
            return new List<RunHistorySummary>();
        }

        // Counts down from the newest run number in the history.
        return GetRunSummarySlice(metadata.highestRunCount, runCount, true);
    }

    public static int GetHighestRunCount()
    {
        return LoadRunHistoryMetadata().highestRunCount;
    }

    /// <summary>
    /// The offset moves the newest end back. For example, a highest run of 20 with offset 5 and
    /// runCount 3 reads runs 15, 14 and 13.
    /// </summary>
    public static List<RunHistorySummary> GetRunSummarySliceFromMostRecent(int runCount, int offset)
    {
        var metadata = LoadRunHistoryMetadata();

        if (metadata.highestRunCount == 0)
        {
            return new List<RunHistorySummary>();
        }

        return GetRunSummarySlice(metadata.highestRunCount - offset, runCount, true);
    }

    /// <summary>
    /// Writes the three history files for one run, points the metadata at this run's number, then
    /// applies the run's stats to save data.
    /// </summary>
    public static void SaveNewRunSummary(RunHistorySummary runSummary, RunHistoryCardSet cardSet)
    {
        // A null summary, card set or deck stops the save and leaves every history file as it was.
        if (runSummary == null || runSummary.summary == null || cardSet == null || cardSet.runCardSet == null)
        {
            Debug.LogError("Attempted to save run summary with bad data");
            return;
        }

        // These deletes use paths without a run-number prefix. The per-run files written below
        // have the prefix and so are different files.
        ES3.DeleteKey(HISTORY_SAVE_KEY, runHistoryMetadataSteampath.GetPath(), saveSettings);
        ES3.DeleteKey(HISTORY_SAVE_KEY, runHistorySummarySteampath.GetPath(), saveSettings);
        ES3.DeleteKey(HISTORY_SAVE_KEY, runHistoryCardSetSteampath.GetPath(), saveSettings);

        // The metadata is overwritten with this run's number, so slices taken from the most recent
        // run begin here.
        var metadata = new RunHistoryMetadata() { highestRunCount = runSummary.summary.runNumber };

        ES3.Save(HISTORY_SAVE_KEY, metadata, runHistoryMetadataSteampath.GetPath(), saveSettings);
        // Summary and card set go to files named by run number, so each run keeps its own pair.
        ES3.Save(HISTORY_SAVE_KEY, runSummary, runHistorySummarySteampath.GetPath($"{runSummary.summary.runNumber}"), saveSettings);
        ES3.Save(HISTORY_SAVE_KEY, cardSet, runHistoryCardSetSteampath.GetPath($"{runSummary.summary.runNumber}"), saveSettings);

        // Runs after the files are written.
        runSummary.summary.ApplyStatsToSaveData();
    }

    #endregion

    #region Versioning

    /// <summary>
    /// True if the old version is below the checked version, and the new version is at or above it.
    /// </summary>
    public static bool WasVersionReachedThisLaunch(string oldVersion, string newVersion, string versionToCheck)
    {
        // Equal versions mean no upgrade happened on this launch.
        if (CompareVersionNumber(oldVersion, newVersion) == 0)
        {
            return false;
        }

        if (CompareVersionNumber(oldVersion, versionToCheck) <= 0)
        {
            return false;
        }

        if (CompareVersionNumber(newVersion, versionToCheck) > 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns 1 if v2 is newer than v1, -1 if v2 is older, and 0 if they are equal.
    /// </summary>
    public static int CompareVersionNumber(string v1, string v2)
    {
        // A blank string counts as the oldest version: blank v1 against any real v2 gives 1, and
        // the reverse gives -1.
        if (string.IsNullOrWhiteSpace(v1) && string.IsNullOrWhiteSpace(v2))
        {
            return 0;
        }

        if (string.IsNullOrWhiteSpace(v1))
        {
            return 1;
        }

        if (string.IsNullOrWhiteSpace(v2))
        {
            return -1;
        }

        // Identical strings return early without parsing.
        if (v1 == v2)
        {
            return 0;
        }

        // Compares the parts split on dots from left to right. The first part that differs decides
        // the result.
        string[] v1Parts = v1.Split('.');
        string[] v2Parts = v2.Split('.');

        for (int i = 0; i < v1Parts.Length; i++)
        {
            // v1 has more parts while all earlier parts matched. For example, 1.2.1 against 1.2
            // gives -1.
            if (i >= v2Parts.Length)
            {
                return -1;
            }

            // Non-digit characters are removed before parsing, so a part such as 2b reads as 2.
            string v1Part = new string(v1Parts[i].Where(c => char.IsDigit(c)).ToArray());
            string v2Part = new string(v2Parts[i].Where(c => char.IsDigit(c)).ToArray());

            // A part with no digits fails to parse and counts as 0.
            int.TryParse(v1Part, out int v1Number);
            int.TryParse(v2Part, out int v2Number);

            if (v2Number > v1Number)
            {
                return 1;
            }

            if (v2Number < v1Number)
            {
                return -1;
            }
        }

        // All of v1's parts matched and v2 has more. For example, 1.2 against 1.2.1 gives 1.
        if (v2Parts.Length > v1Parts.Length)
        {
            return 1;
        }

        return 0;
    }

    #endregion

    #region Run History

    /// <summary>
    ///  Most recent played card set + ascension data
    /// </summary>
    [Serializable]
    public class RunData
    {
        /// <summary>
        /// Where in play the run was last saved. CreateNewRun uses GameStart, and
        /// SaveAndIncrementAct uses EncounterEnd.
        /// </summary>
        public enum RunSavePoint
        {
            EncounterStart,
            EncounterEnd,
            GameStart
        }

        /// <summary>
        /// How a run ended. A new run is InProgress, and SaveAbandonedRunFromRunData writes
        /// Abandoned into the history summary.
        /// </summary>
        public enum RunConclusion
        {
            InProgress,
            Loss,
            Win,
            Abandoned,
        }

        /// <summary>
        /// Stamped with the running build on every save. HasValidCurrentRun accepts only an exact
        /// match.
        /// </summary>
        public string gameVersion;

        public RunSavePoint runSavePoint;

        /// <summary>
        /// The run's number in the history, one above the highest when the run was created. It also
        /// names this run's history files.
        /// </summary>
        public int runCount;
        public int runSeed;

        // Choice

        public PlayerClass playerClass;

        // Ascension

        public int ascensionLevel;
        /// <summary>
        /// Kept in packed form in the save, and unpacked by the code that reads it.
        /// </summary>
        public AscensionData packedAscensionData;

        /// <summary>
        /// Per act night
        /// </summary>
        public int nightNumber;

        /// <summary>
        /// This is used to avoid spawning cards if the player has already drafted
        /// </summary>
        public bool completedTutorialThisRun;

        // Conclusion

        public RunConclusion conclusion;
        /// <summary>
        /// Play time as TimeSpan ticks of 100 nanoseconds, taken from RunTimer when the run is
        /// saved.
        /// </summary>
        public long playTimeTicks;
        public DateTime startTime;
        public DateTime endTime;

        // this is essentially the current game map, and all available card states

        public CardSetDefinition cardSet;
        /// <summary>
        /// Rare-card likelihood, set at creation and on each save, and restored on load.
        /// </summary>
        public float rareLikelyhood;
        /// <summary>
        /// Seeded once in CreateNewRun from the run seed. SaveCurrentRun does not change these
        /// fields, so they keep their starting values.
        /// </summary>
        public Random.State cardRewardRandomState;
        public Random.State combatRandomState; // Possibly not necessary, pending changes 

        public CombatantState playerState;

        // MAP STATE

        public Dictionary<int, MapGenerator.MapData.PackedData> packedMapDataByAct;

        public HashSet<string> visitedEncounters;


        // ENCOUNTER STATE

        public EncounterData currentEncounter;


        // //orbs
        public int orbCount;
        public int dustCount;
        public ItemSet items;

        /// <summary>
        /// Creates stats if it is missing, so runs loaded without it read 0.
        /// </summary>
        public int GetStatValue_Run(RunSummary.StatType statType)
        {
            stats ??= new(); // Backwards compat
            return stats.GetStatValue(statType);
        }

        /// <summary>
        /// Creates the entry on first use. The default amount of 1 counts one occurrence.
        /// </summary>
        public void AddToStat_Run(RunSummary.StatType statType, int amount = 1)
        {
            stats ??= new(); // Backwards compat
            stats.AddToStat(statType, amount);
        }

        /// <summary>
        /// Converts ticks to rounded whole seconds, clamped to the int range. For example,
        /// 12,345,000,000 ticks is 1234.5 s, which rounds to 1234 because Math.Round rounds halves
        /// to even.
        /// </summary>
        public int GetTotalRuntimeSeconds()
        {
            return (int)math.clamp(Math.Round(new TimeSpan(playTimeTicks).TotalSeconds), 0, int.MaxValue);
        }

        /// <summary>
        /// Defaults to act depth 0 for a RunData built without an act.
        /// </summary>
        public Act currentAct = new Act() { actDepth = 0 };

        /// <summary>
        /// The list of encounter types SaveCurrentRun copies from unsafe_cachedRunData. The abandon
        /// path reads it to build the history.
        /// </summary>
        public List<EncounterType> encounters;
        public CumulativeStats stats;
    }

    #endregion

    /// <summary>
    /// Progress that lasts across runs: counters, unlocks, flags and per-class ascension and deck
    /// choices, saved as one ES3 value.
    /// </summary>
    [System.Serializable]
    public class MetaProgressionData
    {
        /// <summary>
        /// Useful metadata for display purposes in the Run History/Game logic. Essentially, what class we last used to make a run
        /// </summary>
        public int mostRecentRunStartCharacter = -1;

        /// <summary>
        /// Total and per-class run counters. NewPlayer sets them all to 0.
        /// </summary>
        public int totalRunCount;
        public int totalRunCount_Feldryn;
        public int totalRunCount_Aladara;
        public int totalRunCount_TarkThul;

        public int totalVictoryCount;
        public int totalTrueVictoryCount;


        /// <summary>
        /// Stores the game version this data was last loaded/saved in.
        /// </summary>
        public string appVersion = "";

        /// <summary>
        /// Help-popup state, created empty for a new player.
        /// </summary>
        public FullScreenPopupManager.HelpPopupData popupData;

        /// <summary>
        /// Can be null in a loaded file, and GetMetaProgression fills it with an empty set in that
        /// case.
        /// </summary>
        public MasterySaveData masteryData;


        #region AscensionData
        /// <summary>
        /// These dictionaries are private but marked for ES3 so they are saved. Each accessor below
        /// creates them if they are null, since a loaded file may not have them.
        /// </summary>
        [ES3Serializable]
        private Dictionary<PlayerClass.PlayerClassType, AscensionData> AscensionSettingsByCharacter;
        [ES3Serializable]
        private Dictionary<PlayerClass.PlayerClassType, int> HighestAscensionByCharacter;
        //Starting Deck index per Character
        [ES3Serializable]
        private Dictionary<PlayerClass.PlayerClassType, int> CurrentStartingDeckByCharacter;
        [ES3Serializable]
        private Dictionary<PlayerClass.PlayerClassType, List<int>> UnlockedStartingDecksByCharacter;

        #endregion

        /// <summary>
        /// A new player starts with only the Persist class unlocked. The demo transfer checks for
        /// more than one entry.
        /// </summary>
        public HashSet<PlayerClass> UnlockedClasses;

        /// <summary>
        /// Flag to mark first time orb completion, so that the game doesn't recommend completions every step.
        /// </summary>
        public bool hasSeenOrb;
        public bool analyticsNoticeShown;

        public LocalizedParamaterManager.LanguageCode languageCode;

        /// <summary>
        /// Specifies wether the user has completed the tutorial.
        /// </summary>
        public bool hasCompletedTutorial;
        public bool foughtBossLastGame;
        public bool newCharacterUnlockedLastGame;

        public bool HasGivenSoulFeld;
        public bool HasGivenSoulAlara;
        public bool HasGivenSoulTark;

        public bool hasFoughtTrueFinalBoss;
        public bool hasKilledTrueFinalBoss_Feld;
        public bool hasKilledTrueFinalBoss_Alad;
        public bool hasKilledTrueFinalBoss_Tark;

        /// <summary>
        /// Specifies wether the user has attempted to save transfer demo files
        /// </summary>
        public bool hasAttemptedDemoSaveTransfer;

        /// <summary>
        /// Specifies wether the user has attempted to save transfer demo files
        /// </summary>
        public bool performedDemoSaveTransfer;

        public CumulativeStats stats;

        /// <summary>
        /// Builds defaults with every counter and flag cleared and the version stamped with the
        /// running build.
        /// </summary>
        public static MetaProgressionData NewPlayer()
        {
            var toReturn = new MetaProgressionData()
            {
                totalRunCount = 0,
                totalRunCount_Feldryn = 0,
                totalRunCount_Aladara = 0,
                totalRunCount_TarkThul = 0,

                popupData = new FullScreenPopupManager.HelpPopupData()
                {

                },
                masteryData = MasterySaveData.Empty(),

                UnlockedClasses = new HashSet<PlayerClass>() { new PlayerClass(PlayerClass.PlayerClassType.Persist) },
                AscensionSettingsByCharacter = new Dictionary<PlayerClass.PlayerClassType, AscensionData>(),
                CurrentStartingDeckByCharacter = new Dictionary<PlayerClass.PlayerClassType, int>(),
                UnlockedStartingDecksByCharacter = new Dictionary<PlayerClass.PlayerClassType, List<int>>(),
                hasSeenOrb = false,
                analyticsNoticeShown = false,
                hasCompletedTutorial = false,
                foughtBossLastGame = false,
                newCharacterUnlockedLastGame = false,
                HasGivenSoulFeld = false,
                HasGivenSoulAlara = false,
                HasGivenSoulTark = false,
                hasFoughtTrueFinalBoss = false,
                hasKilledTrueFinalBoss_Feld = false,
                hasKilledTrueFinalBoss_Alad = false,
                hasKilledTrueFinalBoss_Tark = false,
                hasAttemptedDemoSaveTransfer = false,
                performedDemoSaveTransfer = false,

                appVersion = Application.version,
                stats = new CumulativeStats(),
                mostRecentRunStartCharacter = -1
            };

            return toReturn;
        }


        #region AscensionData



        /// <summary>
        /// Returns the stored settings for the class, unpacked, because they are stored in packed
        /// form. With no entry, it returns a new AscensionData that is not stored.
        /// </summary>
        public AscensionData GetAscensionSettings(PlayerClass.PlayerClassType playerClass)
        {
            AscensionSettingsByCharacter ??= new Dictionary<PlayerClass.PlayerClassType, AscensionData>();

            if (AscensionSettingsByCharacter.TryGetValue(playerClass, out var settings))
            {
                // Must unpack! Everything is stored as strings!
                settings.UnpackFromSaveData();
                return settings;
            }

            return new AscensionData();
        }

        /// <summary>
        /// Returns 0 when nothing is recorded. A null dictionary is created here as a side effect.
        /// </summary>
        public int GetCurrentStartingDeckForCharacter(PlayerClass.PlayerClassType playerClass)
        {
            if (CurrentStartingDeckByCharacter == null) 
            {
                CurrentStartingDeckByCharacter = new Dictionary<PlayerClass.PlayerClassType, int>();
                return 0;
            }

            if (CurrentStartingDeckByCharacter.ContainsKey(playerClass))
            {
                return CurrentStartingDeckByCharacter[playerClass];
            }

            return 0;
        }

        /// <summary>
        /// Checks only the decks saved through UnlockStartingDeckForCharacter. Decks unlocked
        /// through mastery are not counted here, unlike in GetUnlockedStartingDecksForCharacter.
        /// </summary>
        public bool AlternateStartingDeckIsUnlocked(PlayerClass.PlayerClassType playerClass, int deckIdx)
        {
            if (UnlockedStartingDecksByCharacter == null) 
            {
                UnlockedStartingDecksByCharacter = new Dictionary<PlayerClass.PlayerClassType, List<int>>();
                return false;
            }

            if (UnlockedStartingDecksByCharacter.ContainsKey(playerClass))
            {
                foreach(var item in UnlockedStartingDecksByCharacter[playerClass])
                {
                    if(item == deckIdx)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Joins the mastery-unlocked and saved deck indices, keeps only those valid for the class,
        /// and returns them sorted.
        /// </summary>
        public List<int> GetUnlockedStartingDecksForCharacter(PlayerClass.PlayerClassType playerClass)
        {
            var validIds = CardSetManager.Instance.AllPossibleStartingDecksForCharacter(new PlayerClass(playerClass));

            UnlockedStartingDecksByCharacter ??= new ();

            var result = new List<int>();

            // Decks unlocked through mastery
            var masteryData = MasteryManager.StartingDecksUnlockedThroughMastery(playerClass);

            // Mastery decks are added first. Each is kept only if it is a valid starting deck for
            // the class.
            foreach(var idx in masteryData)
            {
                if(validIds.Contains(idx))
                {
                    result.Add(idx);
                }
            }

            // Saved decks are added only if valid and not already present. For example, with valid
            // {0,1,2}, mastery [2] and saved [1,2,5], the list builds as [2,1] and sorts to [1,2].
            if (UnlockedStartingDecksByCharacter.ContainsKey(playerClass))
            {
                foreach (var item in UnlockedStartingDecksByCharacter[playerClass])
                {
                    if (validIds.Contains(item) && !result.Contains(item))
                    {
                        result.Add(item);
                    }
                }
            }

            result.Sort();
            return result;
        }

        /// <summary>
        /// Cumulative stats across all runs, with stats created if it is missing.
        /// </summary>
        public int GetStatValue(RunSummary.StatType stat)
        {
            stats ??= new(); // Backwards compat
            return stats.GetStatValue(stat);
        }

        public void AddToStat(RunSummary.StatType stat, int amount)
        {
            stats ??= new(); // Backwards compat
            stats.AddToStat(stat, amount);
        }


        /// <summary>
        /// Records an unlocked deck index for a class and keeps the list without repeats and in
        /// order.
        /// </summary>
        public void UnlockStartingDeckForCharacter(PlayerClass.PlayerClassType playerClass, int startingDeck)
        {
            if (UnlockedStartingDecksByCharacter == null)
            {
                UnlockedStartingDecksByCharacter = new Dictionary<PlayerClass.PlayerClassType, List<int>>();
            }

            if (UnlockedStartingDecksByCharacter.ContainsKey(playerClass) == false)
            {
                UnlockedStartingDecksByCharacter.Add(playerClass, new List<int>());
            }
            
            // Do not allow duplicates to save file
            if (UnlockedStartingDecksByCharacter[playerClass].Contains(startingDeck) == false)
            {
                UnlockedStartingDecksByCharacter[playerClass].Add(startingDeck);
                UnlockedStartingDecksByCharacter[playerClass].Sort();
            }
        }

        /// <summary>
        /// Reads the global metaProgressionData rather than this instance.
        /// </summary>
        public bool ShouldShowDemoSaveTransfer()
        {
            // Can't show if you've started any runs
            if(SaveUtility.metaProgressionData.totalRunCount > 0) { return false; }

            // Offers the transfer only when it was never attempted and the demo save has more than
            // one unlocked class.
            if (!SaveUtility.metaProgressionData.hasAttemptedDemoSaveTransfer)
            {
                try
                {
                    // A missing demo file gives null, and reading it then throws. A missing Steam
                    // client also throws. Both end in the catch below and return false.
                    var demoData = GetDEMOMetaProgression();

                    if (demoData.UnlockedClasses.Count > 1)
                    {
                        return true;
                    }
                }
                catch
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Transfers data from demo to base game, since paths have changed.
        /// </summary>
        public bool AttemptDemoSaveTransfer()
        {
            // Does not set hasAttemptedDemoSaveTransfer itself. The caller has to record the
            // attempt.
            try
            {
                var demoData = GetDEMOMetaProgression();

                // The demo's progress counts only when a second class was unlocked there.
                if(demoData.UnlockedClasses.Count > 1)
                {
                    // Characters unlockable in demo, retain some progression quality of life
                    SaveUtility.metaProgressionData.UnlockedClasses.Add(new PlayerClass() { playerType = PlayerClass.PlayerClassType.Glass });

                    // Mastery for Persist and Glass is copied with experience reset and the level
                    // capped at the demo limit. For example, a demo level of 7 with a cap of 5
                    // becomes 5.
                    MasteryManager.UpdateSavedMasteryInfo(new MasterySaveData.MasteryStatus()
                    { 
                        character = new PlayerClass(PlayerClass.PlayerClassType.Persist),
                        currentExperience = 0,
                        masteryLevel = math.min(MasteryManager.Instance.maxMasteryInDemo, demoData.masteryData.MasteryOfCharacter(PlayerClass.PlayerClassType.Persist))
                    });
                    MasteryManager.UpdateSavedMasteryInfo(new MasterySaveData.MasteryStatus()
                    { 
                        character = new PlayerClass(PlayerClass.PlayerClassType.Glass),
                        currentExperience = 0,
                        masteryLevel = math.min(MasteryManager.Instance.maxMasteryInDemo, demoData.masteryData.MasteryOfCharacter(PlayerClass.PlayerClassType.Glass))
                    });

                    // Saves the unlock and the mastery changes to the full game's meta progression
                    // file.
                    SaveUtility.SaveMetaprogressionData();

                    return true;
                }

                return false;

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads meta progression from the demo folder. It never creates the file or upgrades the
        /// version, and returns null if the file is missing or the load fails.
        /// </summary>
        public static MetaProgressionData GetDEMOMetaProgression()
        {
            MetaProgressionData data = null;

            if (ES3.FileExists(SaveUtility.metaProgressionSteampath.GetPathDemoOnly(), SaveUtility.saveSettings))
            {
                try
                {
                    // load the file
                    data = ES3.Load<MetaProgressionData>(METAPROGRESSION_SAVE_KEY, SaveUtility.metaProgressionSteampath.GetPathDemoOnly(), SaveUtility.saveSettings);
                }
                catch
                {
                    data = null;
                    Debug.LogError("CRITICAL ERROR! Loading Meta Progression Failed!");
                }
            }

            return data;
        }

        /// <summary>
        /// Adds or replaces the chosen starting deck index for the class.
        /// </summary>
        public void SetStartingDeckForCharacter(PlayerClass.PlayerClassType playerClass, int startingDeck)
        {
            CurrentStartingDeckByCharacter ??= new Dictionary<PlayerClass.PlayerClassType, int>();

            if (CurrentStartingDeckByCharacter.ContainsKey(playerClass) == false)
            {
                CurrentStartingDeckByCharacter.Add(playerClass, startingDeck);
            }
            else
            {
                CurrentStartingDeckByCharacter[playerClass] = startingDeck;
            }
        }

        /// <summary>
        /// Packs the data before storing it, so every stored entry is in save form.
        /// GetAscensionSettings unpacks it when read.
        /// </summary>
        public void SetAscensionSettings(PlayerClass.PlayerClassType playerClass, AscensionData data)
        {
            AscensionSettingsByCharacter ??= new Dictionary<PlayerClass.PlayerClassType, AscensionData>();

            data.PackToSaveData();

            AscensionSettingsByCharacter[playerClass] = data;
        }

        /// <summary>
        /// Returns -2 when the class has no record. Callers add 1 to this, giving a cap of -1.
        /// </summary>
        public int GetHighestAscensionLevel(PlayerClass.PlayerClassType playerClass)
        {
            HighestAscensionByCharacter ??= new Dictionary<PlayerClass.PlayerClassType, int>();

            if (HighestAscensionByCharacter.TryGetValue(playerClass, out var result))
            {
                return result;
            }

            return -2;
        }

        /// <summary>
        /// The largest of the three classes' records, or -2 when none of them has one.
        /// </summary>
        public int GetHighestAscensionLevelAmongAllCharacters()
        {
            int maxAscension = -2;

            maxAscension = math.max(maxAscension, GetHighestAscensionLevel(PlayerClass.PlayerClassType.Persist));
            maxAscension = math.max(maxAscension, GetHighestAscensionLevel(PlayerClass.PlayerClassType.Burn));
            maxAscension = math.max(maxAscension, GetHighestAscensionLevel(PlayerClass.PlayerClassType.Glass));

            return maxAscension;
        }

        /// <summary>
        /// Only ever raises the record. For example, with 3 stored, setting 2 changes nothing. With
        /// no record, any level above -2 is stored.
        /// </summary>
        public void SetHighestAscensionLevel(PlayerClass.PlayerClassType playerClass, int level)
        {
            HighestAscensionByCharacter ??= new Dictionary<PlayerClass.PlayerClassType, int>();

            if (level > GetHighestAscensionLevel(playerClass))
            {
                HighestAscensionByCharacter[playerClass] = level;
            }

        }

        #endregion

        /// <summary>
        /// True only before any run has been counted.
        /// </summary>
        public bool IsFirstRun()
        {
            return totalRunCount == 0;
        }

        /// <summary>
        /// True when fewer than n runs are counted. For example, n = 3 holds for counts 0, 1 and 2.
        /// </summary>
        public bool IsNthOrLessRun(int n)
        {
            return totalRunCount < n;
        }
    }

    #region Gameplay Stats
    /// <summary>
    /// A list of typed integer stats that is saved, plus a type-to-index dictionary that is not
    /// saved and is rebuilt when it is empty.
    /// </summary>
    [Serializable]
    [ES3Serializable]
    public class CumulativeStats
    {
        /// <summary>
        /// The only saved part. Entries are meant to be unique by type, which SortStats enforces.
        /// </summary>
        public List<RunSummary.IntegerGameplayStat> stats = new();

        /// <summary>
        /// Kept out of both serializers, so it has to be rebuilt from stats whenever it is null or
        /// empty.
        /// </summary>
        [NonSerialized]
        [ES3NonSerializable]
        public Dictionary<RunSummary.StatType, int> statsIndexCache = new();

        public CumulativeStats()
        {
            GenerateIndexCache();
        }

        /// <summary>
        /// Covers an empty cache while the list has entries, so lookups do not miss existing stats.
        /// </summary>
        private void GenerateIndexCache_IfNullOrEmpty()
        {
            if (statsIndexCache == null || statsIndexCache.Count == 0)
            {
                GenerateIndexCache();
            }
        }

        /// <summary>
        /// Sorts by the numeric value of the stat type. After that, the merge step only has to
        /// compare neighbours.
        /// </summary>
        public void SortStats()
        {
            if (stats != null)
            {
                stats = stats.OrderBy(stat => (int)stat.type).ToList();
            }

            // Must run after sorting, since only adjacent duplicates are merged.
            DeduplicateSortedStats();
            GenerateIndexCache();
        }

        private void DeduplicateSortedStats()
        {
            // i does not advance after a merge, so a run of three equal types folds into one. For
            // example, [A1, A2, B5] becomes [A3, B5].
            for (int i = 0; i < stats.Count - 1;)
            {
                if (stats[i].type == stats[i + 1].type)
                {
                    // Combine the duplicate entries.
                    stats[i] = new RunSummary.IntegerGameplayStat { type = stats[i].type, value = stats[i].value + stats[i + 1].value };
                    stats.RemoveAt(i + 1); // Remove the duplicate entry.
                }
                else
                {
                    i++;
                }
            }
        }

        private void GenerateIndexCache()
        {
            stats ??= new();

            // The old entries are cleared before rebuilding from the list.
            statsIndexCache?.Clear();

            int newIndex = 0;
            foreach (var stat in stats)
            {
                // A repeated type keeps its first index, and the later entry is skipped with an
                // error log.
                if (statsIndexCache.ContainsKey(stat.type))
                {
                    Debug.LogError($"Duplicate stat in gameplay stats: {stat.type}");
                    continue;
                }

                statsIndexCache.Add(stat.type, newIndex);
                newIndex++;
            }
        }

        /// <summary>
        /// Adds to an existing stat, or appends a new entry whose value is the amount.
        /// </summary>
        public void AddToStat(RunSummary.StatType statType, int amount)
        {
            stats ??= new();
            GenerateIndexCache_IfNullOrEmpty();

            int existingIndex = -1;
            if (statsIndexCache.ContainsKey(statType))
            {
                existingIndex = statsIndexCache[statType];
            }
            else
            {
                // Falls back to a linear search when the cache has no entry for the type.
                existingIndex = stats.FindIndex(stat => stat.type == statType);
            }

            if (existingIndex == -1)
            {
                // It doesn't exist, so create the entry
                stats.Add(new RunSummary.IntegerGameplayStat()
                {
                    type = statType,
                    value = amount,
                });
                // A new entry is appended at the end, so its index is Count - 1. For example,
                // [A=2] plus B 3 gives [A=2, B=3] with B at index 1.
                statsIndexCache.Add(statType, stats.Count - 1);

                return;
            }

            // Replaces the whole entry with the summed value. For example, A=2 plus 1 gives A=3.
            stats[existingIndex] = new RunSummary.IntegerGameplayStat()
            {
                type = statType,
                value = stats[existingIndex].value + amount,
            };
        }

        /// <summary>
        /// A missing stat reads as 0 and no entry is created.
        /// </summary>
        public int GetStatValue(RunSummary.StatType statType)
        {
            stats ??= new();

            GenerateIndexCache_IfNullOrEmpty();

            int existingIndex = -1;
            if (statsIndexCache.ContainsKey(statType))
            {
                existingIndex = statsIndexCache[statType];
            }

            if (existingIndex == -1)
            {
                return 0;
            }

            return stats[existingIndex].value;
        }
    }
    #endregion

    /// <summary>
    /// Stores progression in finding sigils, as well as track some 'first time' encounters with things.
    /// </summary>
    [Serializable]
    public class CompendiumnData
    {
        /// <summary>
        /// States are ordered None &lt; Encountered &lt; Aquired, and UpdateData relies on that
        /// order to only ever go up.
        /// </summary>
        public enum CompendiumnState
        {
            None = 0,
            Encountered = 10, // Do not change numeric values; these can be saved
            Aquired = 20
        }

        /// <summary>
        /// Per-sigil and per-item states. Any key with no entry reads as None.
        /// </summary>
        public Dictionary<SigilDefinition.SigilReference, CompendiumnState> unsafe_SigilCompendiumnData = new Dictionary<SigilDefinition.SigilReference, CompendiumnState>();
        public Dictionary<ItemKey, CompendiumnState> unsafe_ItemCompendiumnData = new Dictionary<ItemKey, CompendiumnState>();

        public static CompendiumnData NewPlayer()
        {
            var toReturn = new CompendiumnData()
            {
                unsafe_SigilCompendiumnData = new Dictionary<SigilDefinition.SigilReference, CompendiumnState>(),
                unsafe_ItemCompendiumnData = new Dictionary<ItemKey, CompendiumnState>()
            };

            return toReturn;
        }

        /// <summary>
        /// A null definition, or a sigil with no entry, gives None.
        /// </summary>
        public CompendiumnState GetCompendiumnState(SigilDefinition card)
        {
            if (card == null)
            {
                return CompendiumnState.None;
            }

            if (!unsafe_SigilCompendiumnData.TryGetValue(card.GetReference(), out var state))
            {
                return CompendiumnState.None;
            }

            return state;
        }

        public CompendiumnState GetCompendiumnState(SigilDefinition.SigilReference card)
        {
            if (!unsafe_SigilCompendiumnData.TryGetValue(card, out var state))
            {
                return CompendiumnState.None;
            }

            return state;
        }

        public CompendiumnState GetCompendiumnState(ItemKey item)
        {
            if (!unsafe_ItemCompendiumnData.TryGetValue(item, out var state))
            {
                return CompendiumnState.None;
            }

            return state;
        }


        public bool UpdateData(SigilDefinition card, CompendiumnState newState)
        {
            return UpdateData(card.GetReference(), newState);
        }

        /// <summary>
        /// A missing key is added with the given state, even None, and counts as a change.
        /// </summary>
        public bool UpdateData(SigilDefinition.SigilReference card, CompendiumnState newState)
        {
            if(unsafe_SigilCompendiumnData.TryGetValue(card, out var data) == false)
            {
                unsafe_SigilCompendiumnData.Add(card, newState);
                return true;
            }

            // A stored state is replaced only by a higher one. For example, Aquired stored and
            // Encountered given returns false with no change.
            if (newState > data)
            {
                unsafe_SigilCompendiumnData[card] = newState;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same rule for items: insert if missing, raise only if higher.
        /// </summary>
        public bool UpdateData(ItemKey item, CompendiumnState newState)
        {
            if (unsafe_ItemCompendiumnData.TryGetValue(item, out var data) == false)
            {
                unsafe_ItemCompendiumnData.Add(item, newState);
                return true;
            }

            if (newState > data)
            {
                unsafe_ItemCompendiumnData[item] = newState;
                return true;
            }

            return false;
        }
    }

    #region Run History

    /// <summary>
    /// Holds only the highest run number. It is created at 0 and overwritten by SaveNewRunSummary.
    /// </summary>
    [Serializable]
    public class RunHistoryMetadata
    {
        // Generate Lazily
        public int highestRunCount;
    }

    /// <summary>
    /// Wrapper for one run's summary. GetRunSummarySlice uses it with a null summary as the
    /// placeholder for a missing run.
    /// </summary>
    [Serializable]
    public class RunHistorySummary
    {
        // Info that goes with file name
        public RunSummary summary;
    }

    /// <summary>
    /// The run's final deck and ascension data. Both start as new objects, so a failed load still
    /// gives usable empty values.
    /// </summary>
    [Serializable]
    public class RunHistoryCardSet
    {
        public CardSetDefinition runCardSet = new CardSetDefinition();
        public AscensionData ascensionData = new AscensionData();
    }

    #endregion

    /// <summary>
    /// A file name and a subfolder that together build a save path under the current Steam user.
    /// </summary>
    public class SteamFilePath
    {
        public string filename;
        public string mainPath;

        public SteamFilePath(string filename, string mainPath)
        {
            this.filename = filename;
            this.mainPath = mainPath;
        }

        /// <summary>
        /// This could (eventually) allow us to reorganize the steam file structure without having to 
        /// move players' files to the new location. Alternativly, we could just do that. 
        /// Since ES3 is already a robust file loader/saver, returning empty values on empty files, 
        /// this is, I think, the simpliest way to maintain sensible compatability.
        /// </summary>
        public string GetPath(string prependedToFilename = "")
        {
            // Every path needs a valid Steam client, since the user's Steam id is the first
            // folder.
            if (SteamClient.IsValid)
            {
                // Layout is steamId/SAVES/mainPath/prefix+filename. For example, GetPath("12") on
                // the run summary path ends in RunHistory/12RunSummaryData.sigil.
                return SteamClient.SteamId + "/" + SaveUtility.TOP_LEVEL_SAVE_FOLDER + "/" + mainPath + "/" + prependedToFilename + filename;
            }
            else
            {
                // Thrown whenever the Steam client is not valid, so every load or save that builds
                // a path fails without one.
                throw new Exception("App not owned by user!");
            }
        }

        /// <summary>
        /// Special path for the demo only, so that separate saves can exist for demo vs steam
        /// release
        /// </summary>
        public string GetPathDemoOnly(string prependedToFilename = "")
        {
            // Same layout as GetPath but under DEMO_SAVES, so demo and full-game files never share
            // a path.
            if (SteamClient.IsValid)
            {
                return SteamClient.SteamId + "/" + SaveUtility.TOP_LEVEL_DEMOONLY_SAVE_FOLDER + "/" + mainPath + "/" + prependedToFilename + filename;
            }
            else
            {
                throw new Exception("App not owned by user!");
            }
        }
    }
}
