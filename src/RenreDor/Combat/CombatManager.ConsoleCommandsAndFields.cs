/*
 * Provides debug console commands and declares the combat manager's state fields. The commands
 * list project-defined console commands, grant every unacquired item one after another, and
 * force-load an encounter picked by case-insensitive internal name from a serialized list. A
 * nested attribute and suggestor feed those encounter names to the console's autocompletion. The
 * fields hold the card piles as linked lists, the shared board, buffered sigil effects, queued
 * enemy death effects, and UnityEvents for enemy preparation, sigil placement and removal, spread,
 * game over and combat completion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RenreDor.Geometry;
using UnityEngine;
using RenreDor.Sigils.Definitions;
using RenreDor.Items;
using QFSW.QC;
using UnityEngine.Events;
using RenreDor.Encounters;
using RenreDor.Combat.Enemies;
using RenreDor.Sigils.Effects;
using RenreDor.Combat.EnemyEffects;
using Cysharp.Threading.Tasks;

namespace RenreDor.Combat
{
    public partial class CombatManager : MonoBehaviour
    {
        public static IEnumerable<string> Debug_ListAllCommands ()
        {
            // Drops every command whose declaring assembly name starts with "QFSW.QC", which
            // leaves out the console's built-in commands, then formats each remaining name as an
            // indented bullet line.
            return QuantumConsoleProcessor.GetUniqueCommands()
                .Where((x) => !x.MethodData.DeclaringType.Assembly.FullName.StartsWith("QFSW.QC"))
                .Select((x) => $"   - {x.CommandName}");
        }

        public static bool allowCheats = false;

        public static void AddAllItems ()
        {
            // Starts the async grant without awaiting it, so this returns before any item is
            // added, and exceptions from the grant do not reach the caller.
            AddAllItemsAsync().Forget();
        }

        private static async UniTask AddAllItemsAsync ()
        {
            List<ItemKey> allItems = ItemDataManager.AllNonAcquiredItems(true, true, true, true);

            // Each add is awaited before the next begins, so items are granted one at a time in
            // list order.
            foreach (var item in allItems)
            {
                await ItemDataManager.AddItemByKey(item);
            }
        }

        public static string Encounter_Load ([EncounterName] string encounterInternalName)
        {
            foreach (var item in Instance.consoleLoadableEncounters)
            {
                // Both names are lowercased before comparing, so "Forest_01" matches "forest_01".
                // The first match in list order is loaded, and null is returned to mark success.
                if (item.GetData().GetInternalName().ToLower() == encounterInternalName.ToLower())
                {
                    item.Debug_ForceLoadEncounter();
                    return null;
                }
            }

            // Reached only when no entry in consoleLoadableEncounters matches the given name.
            return "No encounters found";
        }

        public static CombatStatCollection combatStats = new CombatStatCollection();

        [SerializeField] private int maxHandSize = 10;
        [SerializeField] private int startingHandSize = 5;

        /// <summary>
        /// Tags a command parameter with EncounterNameTag so that suggestors which check for this
        /// tag can offer completions for it.
        /// </summary>
        public class EncounterNameAttribute : SuggestorTagAttribute
        {
            public override IQcSuggestorTag[] GetSuggestorTags()
            {
                return this._tags;
            }
            private readonly IQcSuggestorTag[] _tags = new IQcSuggestorTag[] { new EncounterNameTag() };
        }

        public class AbilityNameSuggestor : BasicCachedQcSuggestor<string>
        {
            protected override IQcSuggestion ItemToSuggestion(string abilityName)
            {
                return new RawSuggestion(abilityName, true);
            }

            protected override bool CanProvideSuggestions(SuggestionContext context, SuggestorOptions options)
            {
                // Offers suggestions only for parameters that carry EncounterNameTag, which is how
                // it ties to Encounter_Load's parameter.
                return context.HasTag<EncounterNameTag>();
            }
            protected override IEnumerable<string> GetItems(SuggestionContext context, SuggestorOptions options)
            {
                // Yields nothing when no manager instance exists. Names are lowercased to match
                // the comparison Encounter_Load performs.
                if (CombatManager.Instance != null)
                {
                    foreach (var item in CombatManager.Instance.consoleLoadableEncounters)
                    {
                        yield return item.GetData().GetInternalName().ToLower();
                    }
                }
            }
        }

        public static ShapeCollection<SigilDefinition> mainBoard = new ShapeCollection<SigilDefinition>();

        private LinkedList<SigilDefinition> inHandCards_avoidDirectAccess = new LinkedList<SigilDefinition>();
        private LinkedList<SigilDefinition> playAreaCards_avoidDirectAccess = new LinkedList<SigilDefinition>();
        private LinkedList<SigilDefinition> drawPileCards_avoidDirectAccess = new LinkedList<SigilDefinition>();

        private LinkedList<SigilDefinition> discardPileCards = new LinkedList<SigilDefinition>();
        private LinkedList<SigilDefinition> trashPileCards = new LinkedList<SigilDefinition>();
        private LinkedList<SigilDefinition> onBoardSigils = new LinkedList<SigilDefinition>();

        public Dictionary<CombatPileType, LinkedList<SigilDefinition>> combatPiles = new Dictionary<CombatPileType, LinkedList<SigilDefinition>>();

        public LinkedList<SigilEffect> SigilEffectBuffer = new LinkedList<SigilEffect>();

        public bool previewTargetingFinalized = true;
        [SerializeField] private List<SigilDefinition.SigilReference> firstRewardSigils = new List<SigilDefinition.SigilReference>();

        public UnityEvent OnAfterEnemyPreparation = new UnityEvent();

        public UnityEvent OnBeforeSigilPlaced = new UnityEvent();
        public UnityEvent OnSigilCommited = new UnityEvent();
        public UnityEvent OnAfterSigilPlaced = new UnityEvent();
        public UnityEvent OnAfterSigilRemoved = new UnityEvent();

        public UnityEvent OnAfterGameOver = new UnityEvent();

        public UnityEvent OnAfterSpread = new UnityEvent();

        public UnityEvent OnCombatComplete = new UnityEvent();

        private List<SigilDefinition> sigilsPlayedThisTurn = new List<SigilDefinition>();

        [SerializeField] private List<EncounterContainer> consoleLoadableEncounters = new List<EncounterContainer>();

        /// <summary>
        /// Holds each pending death effect together with the enemy it came from, in first-in,
        /// first-out order.
        /// </summary>
        private Queue<(EnemyEffect enemyEffect, Enemy enemy)> enemyDeathEffects = new Queue<(EnemyEffect, Enemy)>();
        public List<EnemyBoardChangeEffect.BoardEdit> boardEditsBoss2_OpenMoon = new List<EnemyBoardChangeEffect.BoardEdit>();
        public List<EnemyBoardChangeEffect.BoardEdit> boardEditsBoss2_CloseMoon = new List<EnemyBoardChangeEffect.BoardEdit>();
    }
}
