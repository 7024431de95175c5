/*
 * Stores every pool of encounter assets the map draws from, each pool an EncounterCategorySet
 * keyed by act and split into floor bands. GenerateEncounter switches on the map's encounter type
 * to pick a pool, or a fixed asset for act depth 3 combat and for the first-run elite.
 * GetEncounter then finds the floor band and draws one container by weight, and the chosen data is
 * stamped with the request before it is returned. GetVisualDefintion maps the same types to the
 * icon definition of the matching pool, with separate boss, final boss and unknown definitions.
 * GetEncounterInfo builds a request for a given act and floor, always typed as plain combat.
 */
using System.Collections.Generic;
using System;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using UnityEngine.Serialization;
using RenreDor.Map;
using RenreDor.Shared;
using EncounterType_Simple = RenreDor.Map.EncounterType;

namespace RenreDor.Encounters
{
    /// <summary>
    /// Odin-serialized asset, so the Dictionary and generic nested types below can be saved, which
    /// Unity's own serializer cannot store.
    /// </summary>
    [CreateAssetMenu(fileName = "Encounter Dataset", menuName = "Encounters/Dataset", order = 100)]
    public class EncounterDatasetDefinition : SerializedScriptableObject
    {
        /// <summary>
        /// Icon for BossCombat nodes outside act depth 3; boss nodes take their icon from these
        /// fields rather than from a pool.
        /// </summary>
        [OdinSerialize]
        private EncounterTypeVisualDefinition bossVisualDefintion;
        /// <summary>
        /// Icon for BossCombat nodes when the act's depth is 3.
        /// </summary>
        [OdinSerialize]
        private EncounterTypeVisualDefinition finalBossVisualDefinition;
        /// <summary>
        /// Icon for Unknown nodes. Only GetVisualDefintion has a case for Unknown;
        /// GenerateEncounter sends it to its default branch.
        /// </summary>
        [OdinSerialize]
        private EncounterTypeVisualDefinition unknownVisualDefinition;
        /// <summary>
        /// Fixed elite returned instead of a weighted draw when the meta progression reports a
        /// first run and the act depth is 0.
        /// </summary>
        [OdinSerialize]
        private CombatEncounterContainer firstRunEliteEncounter;

        /// <summary>
        /// Main combat pool: drawn for Combat and BossCombat outside act depth 3, and used by both
        /// switches' default branches as the fallback.
        /// </summary>
        [OdinSerialize, Space]
        //Combat
        private EncounterCategorySet<CombatEncounterContainer> combatEncounters = new();
        /// <summary>
        /// Drawn for EliteCombat except in the first-run, depth 0 case.
        /// </summary>
        [OdinSerialize]
        private EncounterCategorySet<CombatEncounterContainer> eliteCombatEncounters = new();
        /// <summary>
        /// NonSerialized keeps Unity's serializer off this field while OdinSerialize lets Odin save
        /// it, so its value lives only in Odin's data.
        /// </summary>
        [NonSerialized, OdinSerialize, Space]
        public CombatEncounterContainer tutorialEncounter;

        /// <summary>
        /// Holds stage event containers rather than combat containers, and unlike the other combat
        /// branches its draw leaves forceUnique false.
        /// </summary>
        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> combatRewardOnlyEncounters = new();

        /// <summary>
        /// Returned by both Combat and BossCombat whenever the act depth is 3, bypassing the floor
        /// bands entirely.
        /// </summary>
        [NonSerialized, OdinSerialize]
        public StageEventEncounterContainer finalBossContainer;

        /// <summary>
        /// Serialized by Odin only, in the same way as the tutorial field.
        /// </summary>
        [NonSerialized, OdinSerialize]
        public CombatEncounterContainer finalBossEncounter;

        //Stage Events

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> cardRewardStageEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> cardRewardMultiCharStageEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> moonCardStageEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> cardTrashStageEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> tileEditStageEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> tileRemoveStageEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> tileShieldStageEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> tileDamageStageEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> infuseFocusEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> infuseInherentEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> infuseBolsterEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> infuseAshenEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> infuseFragileEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> infuseRunestormEncounters = new();


        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> infuseEagerEncounters = new();

         [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> infuseMutatingEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> infuseRetainEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> infuseExaltedEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> infuseMultistrikeEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> infuseResonateEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> infuseStatusFocusEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> upgradeSlotEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> healEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> crossroadsEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> emptyEncounters = new();

        /// <summary>
        /// Public, unlike the other pools, and typed with AstralEncounterContainer; GetEncounter
        /// still admits only items that are EncounterContainer.
        /// </summary>
        [OdinSerialize]
        public EncounterCategorySet<AstralEncounterContainer> astralEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> astralCardEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> astralItemEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> cardDuplicateEncounters = new();

        [OdinSerialize]
        private EncounterCategorySet<StageEventEncounterContainer> shapeSwapEncounters = new();

        /// <summary>
        /// Explicit, gapped values. The switches in this class dispatch on the map's EncounterType
        /// (the EncounterType_Simple alias), not on this nested enum.
        /// </summary>
        public enum EncounterType
        {
            Combat = 0,
            CardReward = 10,
            CardTrash = 11,
            TileEdits = 50,
            Unknown = 100,
            Heal = 200
        }

        /// <summary>
        /// Only wraps act and floor into a context; the type is always Combat, so any other type
        /// has to be set on the result.
        /// </summary>
        public EncounterInfo GetEncounterInfo(Act act, int floorNumber)
        {
            EncounterInfo encounterInfo = new();

            encounterInfo.type = new EncounterType_Simple(){
                type = EncounterType_Simple.Type.Combat
            };

            encounterInfo.context = new EncounterContext()
            {
                act = act,
                floorNum = floorNumber
            };
            return encounterInfo;
        }

        /// <summary>
        /// Chooses which pool or fixed asset serves the request, draws from it, and returns that
        /// container's data with sourceInfo set to the request. forceUnique comes back true only
        /// for Combat, BossCombat and EliteCombat; every other branch leaves it false.
        /// </summary>
        public EncounterData GenerateEncounter(EncounterInfo encounterInfo, out bool forceUnique)
        {
            forceUnique = false;

            EncounterData data;

            switch(encounterInfo.type.type)
            {
                case EncounterType_Simple.Type.Combat:
                    EncounterContainer encounter;
                    forceUnique = true;
                    // Act depth 3 overrides the type's own pool: a plain Combat node there also
                    // yields the final boss container's data.
                    if (encounterInfo.context.act.actDepth == 3){
                        data = finalBossContainer.GetData();
                    }
                    else {
                        encounter = GetEncounter(encounterInfo, combatEncounters);
                        data = encounter.GetData();
                    }
                break;

                // Same logic as Combat: outside act depth 3 a boss node draws from the regular
                // combat pool, and only its icon differs.
                case EncounterType_Simple.Type.BossCombat:
                    forceUnique = true;
                    if (encounterInfo.context.act.actDepth == 3){
                        data = finalBossContainer.GetData();
                    }
                    else{
                        encounter = GetEncounter(encounterInfo, combatEncounters);
                        data = encounter.GetData();
                    }
                break;

                case EncounterType_Simple.Type.Combat_RewardOnly:
                    encounter = GetEncounter(encounterInfo, combatRewardOnlyEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.EliteCombat:
                    forceUnique = true;
                    // Both conditions are needed: on a first run the fixed elite is used only at
                    // act depth 0, while deeper acts, or any later run, draw from the elite pool.
                    if (SaveUtility.metaProgressionData.IsFirstRun() && encounterInfo.context.act.actDepth == 0){
                        data = firstRunEliteEncounter.GetData();
                    }
                    else{
                        encounter = GetEncounter(encounterInfo, eliteCombatEncounters);
                        data = encounter.GetData();
                    }
                break;

                case EncounterType_Simple.Type.CardAddition_Basic:
                    encounter = GetEncounter(encounterInfo, cardRewardStageEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.CardAddition_Moon:
                    encounter = GetEncounter(encounterInfo, moonCardStageEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.CardAddition_MultiCharacter:
                    encounter = GetEncounter(encounterInfo, cardRewardMultiCharStageEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.CardRemoval:
                    encounter = GetEncounter(encounterInfo, cardTrashStageEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.TileModification:
                    encounter = GetEncounter(encounterInfo, tileEditStageEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.TileShield:
                     encounter = GetEncounter(encounterInfo, tileShieldStageEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.TileAttack:
                     encounter = GetEncounter(encounterInfo, tileDamageStageEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.TileRemoval:
                     encounter = GetEncounter(encounterInfo, tileRemoveStageEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.InfuseFocus:
                    encounter = GetEncounter(encounterInfo, infuseFocusEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.InfuseInherent:
                    encounter = GetEncounter(encounterInfo, infuseInherentEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.InfuseBolster:
                    encounter = GetEncounter(encounterInfo, infuseBolsterEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.InfuseRunestorm:
                     encounter = GetEncounter(encounterInfo, infuseRunestormEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.InfuseEager:
                     encounter = GetEncounter(encounterInfo, infuseEagerEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.InfuseFragile:
                     encounter = GetEncounter(encounterInfo, infuseFragileEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.InfuseAshen:
                     encounter = GetEncounter(encounterInfo, infuseAshenEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.InfuseMutating:
                     encounter = GetEncounter(encounterInfo, infuseMutatingEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.InfuseRetain:
                    encounter = GetEncounter(encounterInfo, infuseRetainEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.InfuseExalted:
                     encounter = GetEncounter(encounterInfo, infuseExaltedEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.InfuseMultistrike:
                     encounter = GetEncounter(encounterInfo, infuseMultistrikeEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.InfuseResonate:
                     encounter = GetEncounter(encounterInfo, infuseResonateEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.InfuseStatusFocus:
                     encounter = GetEncounter(encounterInfo, infuseStatusFocusEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.UpgradeSlots:
                    encounter = GetEncounter(encounterInfo, upgradeSlotEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.Heal:
                    encounter = GetEncounter(encounterInfo, healEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.Crossroads:
                    encounter = GetEncounter(encounterInfo, crossroadsEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.Empty:
                    encounter = GetEncounter(encounterInfo, emptyEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.Astral:
                    encounter = GetEncounter(encounterInfo, astralEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.Astral_Card:
                    encounter = GetEncounter(encounterInfo, astralCardEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.Astral_Item:
                     encounter = GetEncounter(encounterInfo, astralItemEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.CardDuplicate:
                    encounter = GetEncounter(encounterInfo, cardDuplicateEncounters);
                    data = encounter.GetData();
                break;

                case EncounterType_Simple.Type.ShapeSwap:
                    encounter = GetEncounter(encounterInfo, shapeSwapEncounters);
                    data = encounter.GetData();
                break;

                // Reached by any type without a case here, including Unknown; it logs a warning
                // and draws from the combat pool with forceUnique left false.
                default:
                    Debug.LogWarning($"Using Default Case for encounter generation: {encounterInfo.type}, {encounterInfo.context}");
                     encounter = GetEncounter(encounterInfo, combatEncounters);
                    data = encounter.GetData();
                break;
            }

            // If GetEncounter returned null, the GetData call above has already thrown a
            // NullReferenceException, so this line runs only with real data. For stage event
            // containers GetData returns the asset's own instance, so this assignment writes onto
            // the shared asset data.
            data.sourceInfo = encounterInfo;
            return data;
        }

        /// <summary>
        /// Finds the act's floor bands and picks the first band whose maxFloorNum is at least the
        /// floor, or the last band when the floor is above every bound, then draws one container
        /// from it by weight. Bands must therefore be listed in ascending maxFloorNum order.
        /// Example: bands with maxFloorNum 3 and 7 give floor 2 the first band, floor 5 the second,
        /// and floor 9 also the second, since it is last.
        /// </summary>
        private EncounterContainer GetEncounter<T> (EncounterInfo encounterInfo, EncounterCategorySet<T> dataset)
        {
            // Dictionary indexer: an act with no entry throws KeyNotFoundException rather than
            // reaching the not-found log below.
            List<EncounterGroup<T>> groupList = dataset.encounters[encounterInfo.context.act];

            // With an empty band list the loop never runs, and the method logs and returns null.
            for (int i = 0; i < groupList.Count; i++)
            {
                // The i + 1 >= Count test makes the last band a catch-all, so once the list has
                // any band a selection is always attempted.
                if (encounterInfo.context.floorNum <= groupList[i].maxFloorNum || i + 1 >= groupList.Count)
                {
                    //Either within the max floor bounds, or above the highest possible bound, so guaranteed to be within at least one now

                    List<T> encountersToUse = groupList[i].possibleEncounters;
                    WeightedRandom<EncounterContainer> weightedRandom = new WeightedRandom<EncounterContainer>(null);

                    foreach (var item in encountersToUse)
                    {
                        // Items of any other type are logged and left out of the draw rather than
                        // aborting it.
                        if (item is EncounterContainer encounterContainer)
                        {
                            // Each container supplies its own weight; for stage events that is its
                            // data's weight field.
                            weightedRandom.AddWeight(encounterContainer, encounterContainer.GetWeight());
                        }
                        else
                        {
                            Debug.LogError("Unknown/Unsupported type in possible encounters list");
                        }
                    }

                    EncounterContainer selectedContainer = weightedRandom.SelectRandom(null);

                    // A null draw is logged but still returned; later bands are not tried.
                    if (selectedContainer == null)
                    {
                        Debug.LogError("Returning NULL encounter container!");
                    }

                    return selectedContainer; 
                }
            }
            Debug.LogError($"Valid encounter not found!");
            return null;
        }


        /// <summary>
        /// Returns the icon definition for the request's type, usually the matching pool's own
        /// visualDefinition. BossCombat and Unknown use the dedicated fields, and any unlisted type
        /// logs a warning and gets the combat icon.
        /// </summary>
        public EncounterTypeVisualDefinition GetVisualDefintion(EncounterInfo encounterInfo)
        {
            switch (encounterInfo.type.type)
            {
                case EncounterType_Simple.Type.Combat:
                    return combatEncounters.visualDefinition;

                case EncounterType_Simple.Type.Combat_RewardOnly:
                    return combatRewardOnlyEncounters.visualDefinition;

                case EncounterType_Simple.Type.EliteCombat:
                    return eliteCombatEncounters.visualDefinition;

                case EncounterType_Simple.Type.BossCombat:
                    // Mirrors GenerateEncounter's depth 3 rule so the final boss node shows its
                    // own icon; a plain Combat node at depth 3 still shows the combat icon.
                    if (encounterInfo.context.act.actDepth == 3){
                        return finalBossVisualDefinition;
                    } 
                    return bossVisualDefintion;

                case EncounterType_Simple.Type.Unknown:
                    return unknownVisualDefinition;

                case EncounterType_Simple.Type.CardAddition_Basic:
                    return cardRewardStageEncounters.visualDefinition;

                case EncounterType_Simple.Type.CardAddition_Moon:
                    return moonCardStageEncounters.visualDefinition;

                case EncounterType_Simple.Type.CardAddition_MultiCharacter:
                    return cardRewardMultiCharStageEncounters.visualDefinition;

                case EncounterType_Simple.Type.CardRemoval:
                    return cardTrashStageEncounters.visualDefinition;
                
                case EncounterType_Simple.Type.TileModification:
                    return tileEditStageEncounters.visualDefinition;

                case EncounterType_Simple.Type.TileShield:
                    return tileShieldStageEncounters.visualDefinition;

                case EncounterType_Simple.Type.TileAttack:
                    return tileDamageStageEncounters.visualDefinition;

                case EncounterType_Simple.Type.TileRemoval:
                    return tileRemoveStageEncounters.visualDefinition;

                case EncounterType_Simple.Type.ShapeSwap:
                    return shapeSwapEncounters.visualDefinition;

                case EncounterType_Simple.Type.InfuseFocus:
                    return infuseFocusEncounters.visualDefinition;

                case EncounterType_Simple.Type.InfuseInherent:
                    return infuseInherentEncounters.visualDefinition;

                case EncounterType_Simple.Type.InfuseBolster:
                    return infuseBolsterEncounters.visualDefinition;

                case EncounterType_Simple.Type.InfuseFragile:
                    return infuseFragileEncounters.visualDefinition;

                case EncounterType_Simple.Type.InfuseRunestorm:
                    return infuseRunestormEncounters.visualDefinition;

                case EncounterType_Simple.Type.InfuseEager:
                    return infuseEagerEncounters.visualDefinition;

                case EncounterType_Simple.Type.InfuseAshen:
                    return infuseAshenEncounters.visualDefinition;

                case EncounterType_Simple.Type.InfuseMutating:
                    return infuseMutatingEncounters.visualDefinition;

                case EncounterType_Simple.Type.InfuseRetain:
                    return infuseRetainEncounters.visualDefinition;

                case EncounterType_Simple.Type.InfuseExalted:
                    return infuseExaltedEncounters.visualDefinition;

                case EncounterType_Simple.Type.InfuseMultistrike:
                    return infuseMultistrikeEncounters.visualDefinition;

                case EncounterType_Simple.Type.InfuseResonate:
                    return infuseResonateEncounters.visualDefinition;

                case EncounterType_Simple.Type.InfuseStatusFocus:
                    return infuseStatusFocusEncounters.visualDefinition;

                case EncounterType_Simple.Type.CardDuplicate:
                    return cardDuplicateEncounters.visualDefinition;

                case EncounterType_Simple.Type.UpgradeSlots:
                    return upgradeSlotEncounters.visualDefinition;

                case EncounterType_Simple.Type.Heal:
                    return healEncounters.visualDefinition;

                case EncounterType_Simple.Type.Crossroads:
                    return crossroadsEncounters.visualDefinition;

                case EncounterType_Simple.Type.Empty:
                    return emptyEncounters.visualDefinition;

                case EncounterType_Simple.Type.Astral:
                    return astralEncounters.visualDefinition;

                case EncounterType_Simple.Type.Astral_Card:
                    return astralCardEncounters.visualDefinition;

                case EncounterType_Simple.Type.Astral_Item:
                    return astralItemEncounters.visualDefinition;

                default:
                    Debug.LogWarning("Using Default Case for visual definition!");
                    return combatEncounters.visualDefinition;
            }
        }

        /// <summary>
        /// One floor band of a pool. maxFloorNum is an inclusive upper bound, since GetEncounter
        /// compares with &lt;=.
        /// </summary>
        public class EncounterGroup<T>
        {
            public int maxFloorNum;
            /// <summary>
            /// Candidates for this band; only entries that are EncounterContainer take part in a
            /// draw.
            /// </summary>
            public List<T> possibleEncounters = new();
        }

        /// <summary>
        /// A whole pool for one encounter category: one icon definition plus, for each act, its
        /// floor bands in ascending order.
        /// </summary>
        public class EncounterCategorySet<T>
        {
            public EncounterTypeVisualDefinition visualDefinition = new();
            public Dictionary<Act, List<EncounterGroup<T>>> encounters = new();
        }
    }

    /// <summary>
    /// Plain serializable holder for the sprite shown on the map for a category.
    /// </summary>
    [System.Serializable]
    public class EncounterTypeVisualDefinition
    {
        public Sprite mapIcon;
    }

}
