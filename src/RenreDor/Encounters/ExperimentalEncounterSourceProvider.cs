/*
 * Defines a dialog dataset asset and the base types for encounter assets. When the dataset is
 * validated, OnValidate hands off to OnWasValidated, which walks every single dialog, weighted
 * pool, per-act list and the nested soul-chain and final-boss groups. Null entries are skipped,
 * each weighted pool has its rarities reset, and each dialog key is then validated. Encounter
 * containers stamp their lowercased asset name onto their data during validation, and encounters
 * refer to one another through that name via EncounterContainerLinkedName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenreDor.GameState;
using RenreDor.Map;
using RenreDor.Shared;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;

namespace RenreDor.Encounters
{
    [CreateAssetMenu(fileName = "Dialog Dataset", menuName = "Dialog/Dataset", order = 99)]
    public class DialogDatasetDefinition : SerializedScriptableObject
    {
        /// <summary>
        /// Unity's serializer skips these fields and Odin serializes them instead, which lets the
        /// asset hold weighted pools, lists of pools and nested classes.
        /// </summary>
        [NonSerialized, OdinSerialize] public SpecialDialogData introDialog;
        [NonSerialized, OdinSerialize] public SpecialDialogData introDialog_Alad;
        [NonSerialized, OdinSerialize] public SpecialDialogData introDialog_Tark;
        [NonSerialized, OdinSerialize] public WeightedRandom<SpecialDialogData> gameStartDialog = new(null);
        [NonSerialized, OdinSerialize] public SpecialDialogData firstVictoryDialog;
        [NonSerialized, OdinSerialize] public SpecialDialogData victoryDialogue_fullGame;
        /// <summary>
        /// One weighted pool per entry; OnWasValidated checks them in list order, and a null entry
        /// is passed over by ValidateWeightedRandom rather than throwing.
        /// </summary>
        [NonSerialized, OdinSerialize] public List<WeightedRandom<SpecialDialogData>> endRunVictoryDialogByAct = new();
        [NonSerialized, OdinSerialize] public List<WeightedRandom<SpecialDialogData>> bossKillDialogByAct = new();
        [NonSerialized, OdinSerialize] public List<WeightedRandom<SpecialDialogData>> actLoadDialogByAct = new();
        [NonSerialized, OdinSerialize] public Act3SoulChainDialogData act3SoulChainDialogData = new();
        [NonSerialized, OdinSerialize] public Act4FinalBossDialogData act4FinalBossDialogData = new();

        /// <summary>
        /// Singles are checked first, then the game-start pool, the three per-act lists, and
        /// finally the two nested groups. Each step tolerates null, so a partly filled asset
        /// validates without exceptions.
        /// </summary>
        public void OnWasValidated()
        {
            ValidateSpecialDialog(introDialog);
            ValidateSpecialDialog(introDialog_Alad);
            ValidateSpecialDialog(introDialog_Tark);
            ValidateSpecialDialog(firstVictoryDialog);
            ValidateSpecialDialog(victoryDialogue_fullGame);
            ValidateWeightedRandom(gameStartDialog);

            for (int i = 0; i < endRunVictoryDialogByAct.Count; i++)
                ValidateWeightedRandom(endRunVictoryDialogByAct[i]);

            for (int i = 0; i < bossKillDialogByAct.Count; i++)
                ValidateWeightedRandom(bossKillDialogByAct[i]);

            for (int i = 0; i < actLoadDialogByAct.Count; i++)
                ValidateWeightedRandom(actLoadDialogByAct[i]);

            act3SoulChainDialogData?.OnWasValidated();
            act4FinalBossDialogData?.OnWasValidated();
        }

        /// <summary>
        /// Unity calls this in the editor when the asset loads or an inspector value changes, so
        /// every edit re-runs the full validation pass.
        /// </summary>
        public void OnValidate()
        {
            OnWasValidated();
        }

        private static void ValidateSpecialDialog(SpecialDialogData dialogData)
        {
            dialogData?.OnWasValidated();
        }

        /// <summary>
        /// ResetRarities runs before rarities is read, so the keys visited below are the ones
        /// present after the reset. The keys are copied to a list and each dialog is validated in
        /// turn; null keys are ignored by ValidateSpecialDialog.
        /// </summary>
        private static void ValidateWeightedRandom(WeightedRandom<SpecialDialogData> weightedDialogData)
        {
            if (weightedDialogData == null)
                return;

            weightedDialogData.ResetRarities();
            List<SpecialDialogData> dialogs = weightedDialogData.rarities.Keys.ToList();
            for (int i = 0; i < dialogs.Count; i++)
                ValidateSpecialDialog(dialogs[i]);
        }

        [Serializable]
        public class SoulChainCharacterDialogs
        {
            [NonSerialized, OdinSerialize] public SpecialDialogData feld;
            [NonSerialized, OdinSerialize] public SpecialDialogData alara;
            [NonSerialized, OdinSerialize] public SpecialDialogData tark;

            /// <summary>
            /// Maps Persist to feld, Glass to alara and Burn to tark. Any other class type logs a
            /// warning and falls back to feld, so the caller still gets a value, which is null if
            /// feld was never assigned.
            /// </summary>
            public SpecialDialogData Get(PlayerClass.PlayerClassType playerType)
            {
                switch (playerType)
                {
                    case PlayerClass.PlayerClassType.Persist:
                        return feld;
                    case PlayerClass.PlayerClassType.Glass:
                        return alara;
                    case PlayerClass.PlayerClassType.Burn:
                        return tark;
                    default:
                        Debug.LogWarning($"Missing soul-chain dialog mapping for player type {playerType}");
                        return feld;
                }
            }

            /// <summary>
            /// Validates all three character slots, each null-safe.
            /// </summary>
            public void OnWasValidated()
            {
                ValidateSpecialDialog(feld);
                ValidateSpecialDialog(alara);
                ValidateSpecialDialog(tark);
            }
        }

        [Serializable]
        public class Act3SoulChainDialogData
        {
            [NonSerialized, OdinSerialize] public WeightedRandom<SpecialDialogData> introDialog_HasGivenSoul = new(null);
            [NonSerialized, OdinSerialize] public WeightedRandom<SpecialDialogData> introDialog_HasNotGivenSoul = new(null);
            [NonSerialized, OdinSerialize] public WeightedRandom<SpecialDialogData> chainedDialog_HasGivenSoul = new(null);
            [NonSerialized, OdinSerialize] public SoulChainCharacterDialogs chainedDialog_HasNotGivenSoul = new();
            [NonSerialized, OdinSerialize] public SoulChainCharacterDialogs endRunDialog_FirstSoul = new();
            [NonSerialized, OdinSerialize] public SoulChainCharacterDialogs endRunDialog_RepeatSoul = new();
            [NonSerialized, OdinSerialize] public SoulChainCharacterDialogs postFirstSoulDialog = new();
            [NonSerialized, OdinSerialize] public WeightedRandom<SpecialDialogData> preBreakChainDialog = new(null);
            [NonSerialized, OdinSerialize] public WeightedRandom<SpecialDialogData> breakChainLoopDialog_First = new(null);
            [NonSerialized, OdinSerialize] public WeightedRandom<SpecialDialogData> breakChainLoopDialog = new(null);
            [NonSerialized, OdinSerialize] public WeightedRandom<SpecialDialogData> breakChainLoopDialog_NoOrbs = new(null);
            [NonSerialized, OdinSerialize] public WeightedRandom<SpecialDialogData> refusedBreakChainDialog_HasOrbs = new(null);
            [NonSerialized, OdinSerialize] public WeightedRandom<SpecialDialogData> refusedBreakChainDialog_HasOrbs_FullRefusal = new(null);
            [NonSerialized, OdinSerialize] public WeightedRandom<SpecialDialogData> refusedBreakChainDialog = new(null);
            [NonSerialized, OdinSerialize] public WeightedRandom<SpecialDialogData> allSoulsCompleteDialog = new(null);
            [NonSerialized, OdinSerialize] public SpecialDialogData finalSoulGivenDialog;
            /// <summary>
            /// Stored by Unity's own serializer rather than Odin, with a default of 3 for new
            /// instances.
            /// </summary>
            public int requiredBreakChainCount = 3;

            /// <summary>
            /// Every pool and single dialog in the group is checked, along with each of the four
            /// per-character groups, which are skipped when null.
            /// </summary>
            public void OnWasValidated()
            {
                ValidateWeightedRandom(introDialog_HasGivenSoul);
                ValidateWeightedRandom(introDialog_HasNotGivenSoul);
                ValidateWeightedRandom(chainedDialog_HasGivenSoul);
                chainedDialog_HasNotGivenSoul?.OnWasValidated();
                endRunDialog_FirstSoul?.OnWasValidated();
                endRunDialog_RepeatSoul?.OnWasValidated();
                postFirstSoulDialog?.OnWasValidated();
                ValidateSpecialDialog(finalSoulGivenDialog);
                ValidateWeightedRandom(preBreakChainDialog);
                ValidateWeightedRandom(breakChainLoopDialog_First);
                ValidateWeightedRandom(breakChainLoopDialog);
                ValidateWeightedRandom(breakChainLoopDialog_NoOrbs);
                ValidateWeightedRandom(refusedBreakChainDialog_HasOrbs);
                ValidateWeightedRandom(refusedBreakChainDialog_HasOrbs_FullRefusal);
                ValidateWeightedRandom(refusedBreakChainDialog);
                ValidateWeightedRandom(allSoulsCompleteDialog);
            }
        }

        [Serializable]
        public class Act4FinalBossDialogData
        {
            [NonSerialized, OdinSerialize] public WeightedRandom<SpecialDialogData> preFightBeforeMoonSelection = new(null);
            [NonSerialized, OdinSerialize] public WeightedRandom<SpecialDialogData> belowHalfHealthScream = new(null);
            [NonSerialized, OdinSerialize] public WeightedRandom<SpecialDialogData> playerDeathBeforeGameOver = new(null);
            [NonSerialized, OdinSerialize] public WeightedRandom<SpecialDialogData> firstTrackedCardReturn = new(null);

            public void OnWasValidated()
            {
                ValidateWeightedRandom(preFightBeforeMoonSelection);
                ValidateWeightedRandom(belowHalfHealthScream);
                ValidateWeightedRandom(playerDeathBeforeGameOver);
                ValidateWeightedRandom(firstTrackedCardReturn);
            }
        }
    }

    [System.Serializable]
    public abstract class EncounterData
    {
        /// <summary>
        /// Set only through the two setters below, and both of them lowercase the value.
        /// EncounterContainerLinkedName values are compared against this name.
        /// </summary>
        [SerializeField] private string _internalName;

        public EncounterInfo sourceInfo;
        public EncounterTypeVisualDefinition visualDefinition;

        public string GetInternalName() => _internalName;
        /// <summary>
        /// Lowercases the input, so "Forest_Shrine" is stored as "forest_shrine". A null name
        /// throws a NullReferenceException.
        /// </summary>
        public void SetInternalName(string newName) => _internalName = newName.ToLower();

        public void UnsafeSetInternalName(string newName) => _internalName = newName.ToLower();

        /// <summary>
        /// Names of other encounters to be flagged as visited. OnWasValidated replaces null with an
        /// empty list, so code after validation can iterate the list without a null check.
        /// </summary>
        public List<EncounterContainerLinkedName> markAsVisitedEncounters = new();
        /// <summary>
        /// Default weight for new data; containers expose their own weight through GetWeight.
        /// </summary>
        public float weight = 10f;
        
        public void OnWasValidated()
        {
            if (markAsVisitedEncounters == null)  markAsVisitedEncounters = new();
        }
    }

    public abstract class EncounterContainer : SerializedScriptableObject
    {
        
        public abstract float GetWeight();
        public abstract EncounterData GetData();

        /// <summary>
        /// Runs in the editor on load or edit and copies the asset's file name into the data, so
        /// renaming the asset also renames the encounter. Subclasses must return the same non-null
        /// instance from every GetData call, or the name would be set on one object and the list
        /// check run on another, or the call would throw.
        /// </summary>
        private void OnValidate()
        {
            GetData().SetInternalName(this.name);
            GetData().OnWasValidated();
        }

        /// <summary>
        /// Hands this container's data to the EncounterSetManager singleton so the encounter can be
        /// loaded on demand.
        /// </summary>
        public void Debug_ForceLoadEncounter()
        {
            EncounterSetManager.Instance.Editor_ForceLoadEncounter(GetData());
        }
    }
    
    /// <summary>
    /// We can't use direct object reference to link the encounters - especially for refusable reference (refusable demands that the asset file exists during dev AND runtime)
    /// So we just use a string.
    /// </summary>
    [Serializable]
    public struct EncounterContainerLinkedName
    {
        /// <summary>
        /// Expected to match a lowercased name produced by SetInternalName; the constructor stores
        /// its argument unchanged, so mixed-case input would not match.
        /// </summary>
        public string internalName;

        public EncounterContainerLinkedName(string internalName)
        {
            this.internalName = internalName;
        }

        /// <summary>
        /// Copies the source's name, which is already lowercased, so it matches the stored form.
        /// </summary>
        void SetFromSource(EncounterContainer source)
        {
            internalName = source.GetData().GetInternalName();
        }
    }

}
