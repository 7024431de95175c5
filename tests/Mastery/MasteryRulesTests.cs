/*
 * Exercises the mastery rules against a MasteryManager built by hand. The constructor gives each
 * test a new player save and a Persist definition with three unlock levels, then installs it as
 * MasteryManager.Instance; xunit builds a new instance for each test, so this reset runs every
 * time. The tests cover how a RunSummary turns encounters into experience, how GainExperience
 * carries experience over levels and caps at the top, and how each level's unlocks show up in
 * starting decks, classes, items and card rewards.
 */
using System.Collections.Generic;
using System.Linq;
using RenreDor.Cards;
using RenreDor.Items;
using RenreDor.Map;
using RenreDor.Shared;
using RenreDor.Sigils.Definitions;
using Tests.Support;
using UnityEngine;
using Xunit;
using static MasterySaveData;

namespace Tests.Mastery
{
    /// <summary>
    /// Mastery needs 100 XP for level 1 and 200 for each level after; the Persist definition has
    /// three levels: 1 unlocks the card "locked" and the Glass character, 2 unlocks starting deck 1,
    /// 3 unlocks the first item.
    /// </summary>
    [Collection(EngineCollection.Name)]
    public class MasteryRulesTests
    {
        const PlayerClass.PlayerClassType Persist = PlayerClass.PlayerClassType.Persist;
        const ItemKey item = ItemKey.Persist_Placeholder;

        public MasteryRulesTests()
        {
            // GainExperience results are read back from this save data, so a fresh player save
            // keeps each test starting from level 0.
            SaveUtility.metaProgressionData = SaveUtility.MetaProgressionData.NewPlayer();
            var definition = ScriptableObject.CreateInstance<MasteryDefinition>();
            definition.unlockLevels = new List<MasteryDefinition.UnlockLevel>
            {
                new() { contentsToUnlock = new() { cards = { new SigilDefinition.SigilReference("locked") }, characters = { SigilArchetype.Glass } } },
                new() { contentsToUnlock = new() { startingDecks = { 1 } } },
                new() { contentsToUnlock = new() { items = { item } } }
            };
            var manager = new GameObject("mastery").AddComponent<MasteryManager>();
            manager.masteryDefinitions = new() { [Persist] = definition };
            // There are only two entries. The later tests expect the second entry (200 XP, 5
            // segments) to serve every level after the first.
            manager.experiencePerLevel = new()
            {
                new() { requiredExperience = 100, triangleSegments = 3 },
                new() { requiredExperience = 200, triangleSegments = 5 }
            };
            // Assigning Instance makes the static MasteryManager calls below use this object and
            // its definitions.
            MasteryManager.Instance = manager;
        }

        /// <summary>
        /// The result defaults to Won, so only a lost fight has to be spelled out.
        /// </summary>
        static RunSummary.CompletedEncounter Encounter(EncounterType.Type type, RunSummary.EncounterCompletedType result = RunSummary.EncounterCompletedType.Won)
        {
            return new RunSummary.CompletedEncounter { encounterType = type, completionType = result };
        }

        [Fact]
        public void ExperienceCountsWonFightsByKindPlusAVictoryBonus()
        {
            var lost = new RunSummary
            {
                gameEndCondition = SaveUtility.RunData.RunConclusion.Loss,
                encounterHistory = new()
                {
                    Encounter(EncounterType.Type.Combat),
                    Encounter(EncounterType.Type.CardAddition),
                    Encounter(EncounterType.Type.EliteCombat),
                    Encounter(EncounterType.Type.BossCombat, RunSummary.EncounterCompletedType.Lost)
                }
            };
            // In the lost run, Combat gives 10 and Elite gives 25. The card addition and the lost
            // boss fight give nothing, for a total of 35.
            Assert.Equal(10 + 25, lost.CalculateExperienceGain());

            lost.gameEndCondition = SaveUtility.RunData.RunConclusion.Win;
            lost.encounterHistory[3].completionType = RunSummary.EncounterCompletedType.Won;
            // Winning the boss fight and the run adds 50 + 100 between the boss fight and the
            // victory bonus, for 185.
            Assert.Equal(10 + 25 + 50 + 100, lost.CalculateExperienceGain());
        }

        [Fact]
        public void ExperienceCarriesOverLevelsAndStopsFullAtTheTop()
        {
            MasteryStatus before = MasteryManager.GetSavedMasteryInfo(Persist);
            // From level 0, 350 XP pays 100 for level 1 and 200 for level 2, leaving 50 toward
            // level 3.
            MasteryManager.GainExperience(Persist, 350);
            MasteryStatus after = MasteryManager.GetSavedMasteryInfo(Persist);

            Assert.Equal(2, after.masteryLevel);
            Assert.Equal(50, after.currentExperience);
            // The difference counts across levels and gives back the full 350, not the 50 that now
            // shows.
            Assert.Equal(350, MasteryManager.ExperienceDifference(after, before));
            Assert.Equal(5, MasteryManager.RequiredXPForNextLevel(after).triangleSegments);
            // Gaining experience for Persist leaves the other characters at level 0.
            Assert.Equal(0, MasteryManager.GetSavedMasteryInfo(PlayerClass.PlayerClassType.Glass).masteryLevel);

            // Level 3 is the last of the three unlock levels. Extra experience stops at 200, the
            // cost of that level, and the rest is dropped.
            MasteryManager.GainExperience(Persist, 10000);
            after = MasteryManager.GetSavedMasteryInfo(Persist);
            Assert.Equal(3, after.masteryLevel);
            Assert.Equal(200, after.currentExperience);
        }

        [Fact]
        public void EachLevelUnlocksOnlyItsOwnContents()
        {
            Assert.Empty(MasteryManager.StartingDecksUnlockedThroughMastery(Persist));
            Assert.DoesNotContain(new PlayerClass(PlayerClass.PlayerClassType.Glass), SaveUtility.metaProgressionData.UnlockedClasses);

            // 300 XP is exactly 100 + 200, which reaches level 2 with nothing left over. Levels 1
            // and 2 unlock, but level 3 does not.
            MasteryManager.GainExperience(Persist, 300);

            Assert.Equal(new[] { 1 }, MasteryManager.StartingDecksUnlockedThroughMastery(Persist));
            Assert.Contains(new PlayerClass(PlayerClass.PlayerClassType.Glass), SaveUtility.metaProgressionData.UnlockedClasses);
            // The level-3 item stays locked. Burn_Placeholder appears in no unlock list and is
            // reported as unlocked.
            Assert.False(MasteryManager.ItemIsUnlocked(item));
            Assert.True(MasteryManager.ItemIsUnlocked(ItemKey.Burn_Placeholder));
            // A status at level 2 selects the second unlock entry, the one that holds starting
            // deck 1.
            Assert.Equal(new[] { 1 }, MasteryManager.Instance.UnlockForMasteryStatus(new MasteryStatus { character = new(Persist), masteryLevel = 2 }).contentsToUnlock.startingDecks);
        }

        [Fact]
        public void LockedCardStaysOutOfRewardsUntilItsLevel()
        {
            // The name "locked" matches the card reference in level 1's unlocks; "open" is in no
            // unlock list.
            var cards = new CardSetDefinition();
            foreach (string name in new[] { "open", "locked" })
            {
                var card = ScriptableObject.CreateInstance<SigilDefinition>();
                card.SetInternalName_Unsafe(name);
                cards.cards.Add(card);
            }

            // However many cards GetRandom(6) returns, none may be the locked card.
            Assert.All(cards.GetRandom(6), card => Assert.Equal("open", card._internalName));

            // 100 XP reaches level 1, which releases "locked".
            MasteryManager.GainExperience(Persist, 100);

            // Both cards must now come back. The names are sorted first because the draw order is
            // random.
            Assert.Equal(new[] { "locked", "open" }, cards.GetRandom(2).Select(card => card._internalName).OrderBy(name => name));
        }
    }
}
