using System;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using RenreDor.Ascension;
using RenreDor.Items;
using RenreDor.Map;
using RenreDor.Shared;
using UnityEngine;

/// <summary>
/// Saved record of a finished or abandoned run, kept in the run history. It feeds the history and
/// game-over screens, analytics, mastery experience and the lifetime stats.
/// </summary>
[Serializable]
public class RunSummary
{
    /// <summary>
    /// Values are saved, and lifetime stats are listed in this order.
    /// </summary>
    public enum StatType
    {
        RunTime,
        AscensionLevel,
        DamageDealt,
        DamageTaken,
        DamageHealed,
        EnemiesDefeated,
        CardsAcquired,
        SigilsPlaced
    }

    [Serializable]
    public struct IntegerGameplayStat
    {
        public StatType type;
        public int value;
    }

    public enum EncounterCompletedType
    {
        Won,
        Lost
    }

    [Serializable]
    public class CompletedEncounter
    {
        public EncounterCompletedType completionType;
        public EncounterType.Type encounterType;
    }

    public enum CardSetResult
    {
        Success,
        FileMissing,
        LoadError
    }

    public int runNumber;
    public int runSeed;
    public PlayerClass playerClass;
    public SaveUtility.RunData.RunConclusion gameEndCondition;
    public DateTime dateOfRun;
    public Act currentAct;
    public IntegerGameplayStat runTime;
    public IntegerGameplayStat ascensionLevel;
    public string gameVersion;
    public RuntimePlatform platform;
    public int currentHealth;
    public int maxHealth;
    public List<ItemKey> items = new();
    public List<AscensionOption.AscensionKey> ascensionOptions = new();
    public List<CompletedEncounter> encounterHistory = new();
    /// <summary>
    /// The run's own counters (damage, kills, cards...), added to the lifetime stats once saved.
    /// </summary>
    public List<IntegerGameplayStat> stats = new();

    public void PopulateStatsFrom(SaveUtility.RunData runData)
    {
        stats = new List<IntegerGameplayStat>(runData.stats?.stats ?? new List<IntegerGameplayStat>());
    }

    /// <summary>
    /// Records every node the player picked, act by act. A lost run ended in the last node picked
    /// on the act it reached, so that one is marked Lost.
    /// </summary>
    public void AddEncounterTypes(MapGenerator mapGenerator)
    {
        encounterHistory = new List<CompletedEncounter>();
        bool lost = gameEndCondition == SaveUtility.RunData.RunConclusion.Loss;
        foreach (var act in mapGenerator.GetMapData().OrderBy(pair => pair.Key))
        {
            foreach (MapNode node in act.Value.playerPathNodes)
            {
                encounterHistory.Add(new CompletedEncounter
                {
                    completionType = lost && act.Key == currentAct.actDepth && node == act.Value.lastSelecetedMapNode
                        ? EncounterCompletedType.Lost : EncounterCompletedType.Won,
                    encounterType = act.Value.locatedNodes[node].encounterType.type
                });
            }
        }
    }

    public void ApplyStatsToSaveData()
    {
        foreach (IntegerGameplayStat stat in stats)
        {
            SaveUtility.metaProgressionData.AddToStat(stat.type, stat.value);
        }
    }

    public int CountEncountersOfType(EncounterType.Type type)
    {
        return encounterHistory.Count(encounter => encounter.encounterType == type);
    }

    /// <summary>
    /// Base mastery experience: 10 per combat won, 25 per elite, 50 per boss, plus 100 for a
    /// victory. The eclipse bonus is applied by the caller.
    /// </summary>
    public int CalculateExperienceGain()
    {
        int experience = gameEndCondition == SaveUtility.RunData.RunConclusion.Win ? 100 : 0;
        foreach (CompletedEncounter encounter in encounterHistory)
        {
            if (encounter.completionType != EncounterCompletedType.Won)
            {
                continue;
            }

            experience += encounter.encounterType switch
            {
                EncounterType.Type.Combat or EncounterType.Type.Combat_RewardOnly => 10,
                EncounterType.Type.EliteCombat => 25,
                EncounterType.Type.BossCombat => 50,
                _ => 0
            };
        }

        return experience;
    }

    public string GameEndConditionAsString()
    {
        switch (gameEndCondition)
        {
            case SaveUtility.RunData.RunConclusion.Win:
                return ScriptLocalization.UI_RunSummary_GameEnd.Victory;
            case SaveUtility.RunData.RunConclusion.Loss:
                return ScriptLocalization.UI_RunSummary_GameEnd.Defeat;
            case SaveUtility.RunData.RunConclusion.Abandoned:
                return ScriptLocalization.UI_RunSummary_GameEnd.Abandoned;
            default:
                return ScriptLocalization.UI_RunSummary_GameEnd.Error;
        }
    }

    /// <summary>
    /// "" when the run has no date. Months count as 30 days; past a year there is one text.
    /// </summary>
    public string TimeSinceRunString()
    {
        if (dateOfRun == default)
        {
            return "";
        }

        TimeSpan ago = DateTime.Now - dateOfRun;
        if (ago.TotalMinutes < 1)
        {
            return ScriptLocalization.UI_RunSummaryScreen.JustNow;
        }
        if (ago.TotalHours < 1)
        {
            return Ago((int)ago.TotalMinutes, ScriptLocalization.UI_RunSummaryScreen.MinuteAgo, ScriptLocalization.UI_RunSummaryScreen.MinutesAgo);
        }
        if (ago.TotalDays < 1)
        {
            return Ago((int)ago.TotalHours, ScriptLocalization.UI_RunSummaryScreen.HourAgo, ScriptLocalization.UI_RunSummaryScreen.HoursAgo);
        }
        if (ago.TotalDays < 7)
        {
            return Ago((int)ago.TotalDays, ScriptLocalization.UI_RunSummaryScreen.DayAgo, ScriptLocalization.UI_RunSummaryScreen.DaysAgo);
        }
        if (ago.TotalDays < 30)
        {
            return Ago((int)ago.TotalDays / 7, ScriptLocalization.UI_RunSummaryScreen.WeekAgo, ScriptLocalization.UI_RunSummaryScreen.WeeksAgo);
        }
        if (ago.TotalDays < 365)
        {
            return Ago((int)ago.TotalDays / 30, ScriptLocalization.UI_RunSummaryScreen.MonthAgo, ScriptLocalization.UI_RunSummaryScreen.MonthsAgo);
        }
        return ScriptLocalization.UI_RunSummaryScreen.MoreThanAYearAgo;
    }

    static string Ago(int count, string singular, string plural)
    {
        return string.Format(count == 1 ? singular : plural, count);
    }

    /// <summary>
    /// The newest run in the saved history, or null if there is none.
    /// </summary>
    public static RunSummary MostRecentRun()
    {
        List<SaveUtility.RunHistorySummary> latest = SaveUtility.GetRunSummarySliceFromMostRecent(1);
        return latest.Count == 0 ? null : latest[0].summary;
    }

    public static bool FoughtBossInMostRecentRun()
    {
        return MostRecentRun()?.CountEncountersOfType(EncounterType.Type.BossCombat) > 0;
    }

    /// <summary>
    /// Run time as h:mm:ss (m:ss under an hour); other stats as the plain number.
    /// </summary>
    public static string LocalizeGameplayStat(IntegerGameplayStat stat)
    {
        if (stat.type != StatType.RunTime)
        {
            return stat.value.ToString();
        }

        TimeSpan time = TimeSpan.FromSeconds(stat.value);
        return time.TotalHours >= 1 ? $"{(int)time.TotalHours}:{time.Minutes:00}:{time.Seconds:00}" : $"{time.Minutes}:{time.Seconds:00}";
    }

    public static string LocalizeStatType(StatType type)
    {
        switch (type)
        {
            case StatType.RunTime:
                return ScriptLocalization.UI_Stats.RunTime;
            case StatType.AscensionLevel:
                return ScriptLocalization.UI_Stats.AscensionLevel;
            case StatType.DamageDealt:
                return ScriptLocalization.UI_RunSummaryScreen_Stat.DamageDealt;
            case StatType.DamageTaken:
                return ScriptLocalization.UI_RunSummaryScreen_Stat.DamageTaken;
            case StatType.DamageHealed:
                return ScriptLocalization.UI_RunSummaryScreen_Stat.DamageHealed;
            case StatType.EnemiesDefeated:
                return ScriptLocalization.UI_RunSummaryScreen_Stat.EnemiesDefeated;
            case StatType.CardsAcquired:
                return ScriptLocalization.UI_RunSummaryScreen_Stat.CardsAcquired;
            default:
                return ScriptLocalization.UI_RunSummaryScreen_Stat.SigilsPlaced;
        }
    }
}
