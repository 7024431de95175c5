using System;
using System.Collections.Generic;
using System.Linq;
using RenreDor.Items;
using RenreDor.Shared;
using Sirenix.OdinInspector;
using UnityEngine;

/// <summary>
/// Scene singleton over the mastery definitions, one per character. Reaching level n grants entry
/// n - 1 of that character's unlockLevels. Cards, items and starting decks a definition lists stay
/// locked until that character reaches their level; anything no definition lists is always
/// unlocked. Progress lives in SaveUtility.metaProgressionData.masteryData. While no instance is
/// awake nothing is locked and there are no levels.
/// </summary>
public class MasteryManager : SerializedMonoBehaviour
{
    [Serializable]
    public struct ExperiencePerLevel
    {
        public int requiredExperience;
        /// <summary>
        /// Width of the game-over meter for this level.
        /// </summary>
        public int triangleSegments;
    }

    public static MasteryManager Instance;

    public Dictionary<PlayerClass.PlayerClassType, MasteryDefinition> masteryDefinitions = new();
    /// <summary>
    /// Entry n is what level n needs to reach n + 1; levels past the end reuse the last entry.
    /// </summary>
    public List<ExperiencePerLevel> experiencePerLevel = new();
    /// <summary>
    /// Highest level a demo save carries over.
    /// </summary>
    public int maxMasteryInDemo;

    void Awake()
    {
        Instance = this;
    }

    public static MasterySaveData.MasteryStatus GetSavedMasteryInfo(PlayerClass.PlayerClassType character)
    {
        return SaveUtility.metaProgressionData.masteryData.StatusOf(character);
    }

    public static void UpdateSavedMasteryInfo(MasterySaveData.MasteryStatus status)
    {
        SaveUtility.metaProgressionData.masteryData.SetStatus(status);
    }

    /// <summary>
    /// Levels up as often as the experience allows, up to the build's maximum, unlocking the
    /// characters each new level lists. At the top level the meter stays full. Not saved to disk.
    /// </summary>
    public static void GainExperience(PlayerClass.PlayerClassType character, int experience)
    {
        var status = GetSavedMasteryInfo(character);
        status.currentExperience += experience;
        int maxLevel = MaximumMasteryInBuild();
        while (status.masteryLevel < maxLevel && status.currentExperience >= RequiredXPForNextLevel(status).requiredExperience)
        {
            status.currentExperience -= RequiredXPForNextLevel(status).requiredExperience;
            status.masteryLevel++;
            var characters = Instance.UnlockForMasteryStatus(status).contentsToUnlock?.characters;
            if (characters != null)
            {
                SaveUtility.metaProgressionData.UnlockedClasses.UnionWith(PlayerClass.AllClasses().Where(c => characters.Contains(c.GetMainArchetype())));
            }
        }

        if (status.masteryLevel >= maxLevel)
        {
            status.currentExperience = Math.Min(status.currentExperience, RequiredXPForNextLevel(status).requiredExperience);
        }

        UpdateSavedMasteryInfo(status);
    }

    public static ExperiencePerLevel RequiredXPForNextLevel(MasterySaveData.MasteryStatus status)
    {
        if (Instance == null)
        {
            return default;
        }

        return Instance.experiencePerLevel[Math.Clamp(status.masteryLevel, 0, Instance.experiencePerLevel.Count - 1)];
    }

    /// <summary>
    /// Experience earned between the two statuses, counting the levels crossed.
    /// </summary>
    public static int ExperienceDifference(MasterySaveData.MasteryStatus newer, MasterySaveData.MasteryStatus older)
    {
        int difference = newer.currentExperience - older.currentExperience;
        for (var status = older; status.masteryLevel < newer.masteryLevel; status.masteryLevel++)
        {
            difference += RequiredXPForNextLevel(status).requiredExperience;
        }

        return difference;
    }

    /// <summary>
    /// What reaching the status's level grants; empty (null contents) outside the definition.
    /// </summary>
    public MasteryDefinition.UnlockLevel UnlockForMasteryStatus(MasterySaveData.MasteryStatus status)
    {
        if (masteryDefinitions.TryGetValue(status.character.playerType, out var definition)
            && status.masteryLevel >= 1 && status.masteryLevel <= definition.unlockLevels.Count)
        {
            return definition.unlockLevels[status.masteryLevel - 1];
        }

        return default;
    }

    public static bool SigilIsUnlocked(string internalName)
    {
        return IsUnlocked(contents => contents.cards.Any(card => card.internalName == internalName));
    }

    public static bool ItemIsUnlocked(ItemKey item)
    {
        return IsUnlocked(contents => contents.items.Contains(item));
    }

    /// <summary>
    /// Locked only if every level listing it is one its character has not reached.
    /// </summary>
    static bool IsUnlocked(Func<MasteryDefinition.UnlockContents, bool> lists)
    {
        if (Instance == null)
        {
            return true;
        }

        bool listed = false;
        foreach (var (character, definition) in Instance.masteryDefinitions)
        {
            int level = SaveUtility.metaProgressionData.masteryData.MasteryOfCharacter(character);
            for (int i = 0; i < definition.unlockLevels.Count; i++)
            {
                var contents = definition.unlockLevels[i].contentsToUnlock;
                if (contents != null && lists(contents))
                {
                    if (level > i)
                    {
                        return true;
                    }
                    listed = true;
                }
            }
        }

        return !listed;
    }

    public static IEnumerable<int> StartingDecksUnlockedThroughMastery(PlayerClass.PlayerClassType character)
    {
        if (Instance == null || !Instance.masteryDefinitions.TryGetValue(character, out var definition))
        {
            return Enumerable.Empty<int>();
        }

        return definition.unlockLevels.Take(GetSavedMasteryInfo(character).masteryLevel)
            .Where(unlock => unlock.contentsToUnlock != null)
            .SelectMany(unlock => unlock.contentsToUnlock.startingDecks);
    }

    public static int MaximumMasteryLevel()
    {
        return Instance == null ? 0 : Instance.masteryDefinitions.Values.Select(definition => definition.unlockLevels.Count).DefaultIfEmpty().Max();
    }

    /// <summary>
    /// This build has no demo cap, so every level is playable.
    /// </summary>
    public static int MaximumMasteryInBuild()
    {
        return MaximumMasteryLevel();
    }

    /// <summary>
    /// Testing only: every character at the top level, saved at once.
    /// </summary>
    public static void GainMaximumMasteryLevelForAllCharacters()
    {
        foreach (PlayerClass character in PlayerClass.AllClasses())
        {
            UpdateSavedMasteryInfo(new MasterySaveData.MasteryStatus { character = character, masteryLevel = MaximumMasteryInBuild() });
        }

        SaveUtility.SaveMetaprogressionData();
    }
}
