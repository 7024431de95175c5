/*
 * Defines ascension (difficulty) options and the runtime record of which are active in a run. A
 * designer-built dataset asset lists every option and level; AscensionData stores the active
 * options and reduces them to a list of keys for saving, then rebuilds them from the dataset on
 * load. The subclasses override the empty hook methods of AscensionOption to change the run: they
 * edit the starting deck, add cards, buff enemies as they load or when combat starts, and offer a
 * card after a boss. AscensionDataManager calls these hooks on every active option, in list order.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using System.Linq;
using Cysharp.Threading.Tasks;
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Selection;
using RenreDor.Combat.Selection.Targets;
using RenreDor.GameState;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Effects;
using RenreDor.Shared;
using Sirenix.OdinInspector;
using Sirenix.Utilities;
using Unity.Mathematics;
using UnityEngine;

namespace RenreDor.Ascension
{
    [CreateAssetMenu(fileName = "Ascension Dataset", menuName = "Ascension/Dataset", order = 50)]
    public class AscensionDatasetDefinition : SerializedScriptableObject
    {
        public List<AscensionOption> ascensionOptions = new List<AscensionOption>();
        public List<AscensionLevel> ascensionLevels = new List<AscensionLevel>();
        public int maximumAscensionLevelInDemo = 1;
        public int maximumAscensionLevelInPlaytest = 2;
        
        /// <summary>
        /// Linear scan that returns the first option with a matching key, or null when none
        /// matches.
        /// </summary>
        public AscensionOption GetOptionByKey(AscensionOption.AscensionKey key)
        {
            foreach (AscensionOption option in ascensionOptions)
            {
                if (option.key == key) return option;
            }

            return null;
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers that add to or remove from it
        /// change the asset itself.
        /// </summary>
        public List<AscensionOption> GetAscensionOptions_Unsafe()
        {
            return ascensionOptions;
        }
        
        /// <summary>
        /// Levels are indexed from zero, so five entries give a highest level of 4, and an empty
        /// list gives -1.
        /// </summary>
        public int CalculateHighestPossibleAscension()
        {
            return ascensionLevels.Count - 1;
        }
    }

    [Serializable]
    public class CurrentAscensionSelection
    {
        public int ascensionLevel;

        public List<AscensionOption.AscensionKey> selectedOptions;
    }

    [Serializable]
    public abstract class AscensionOption
    {
        /// <summary>
        /// Only the New_ members lack explicit values; they count up from New_MustKillShackled, so
        /// New_BossVariants is 8001 and New_DisapearingCards is 8010. Inserting or reordering among
        /// them shifts those numbers, and the localization lookups below build their keys from
        /// them.
        /// </summary>
        public enum AscensionKey
        {
            AlwaysOn_StrongerEnemies = 1,
            StartCombat_EnemyStatus_Strength = 100,
            StartCombat_EnemyStatus_Speed = 101,
            StartCombat_EnemyStatus_Impervious = 102,
            StartCombat_EnemyStatus_Strength_Less = 103,
            StartCombat_GiveCard_Burden = 200,
            StartCombat_EnemyStats_HealthBoost = 300,
            StartCombat_EnemyStats_EliteBossHealthBoost = 310,
            
            StartRun_GiveCard_Useless = 400,
            
            CombatReward_NoAstralDust = 500,
            CombatReward_CursedCards = 550,
            
            DuringCombat_BadCardOnShuffle = 600,
            
            CardReward_LessUpgrades = 700,
            
            BossReward_GiveCard_Bane = 5000,
            
            StartingCardSet_BiggerStartingCards = 10000,

            Variants_Enemies = 15000,
            Variants_Bosses = 15100,
            
            Passive_MaxHealthLossOnDamage = 20000,
            
            New_MustKillShackled = 8000,
            New_BossVariants,
            New_LessHealing,
            New_EarnedHealing,
            New_LessCardRewards,
            New_RealTime,
            New_HigherHealthEnemiesAlternate,
            New_LessRares,
            New_MoreEnemies,
            New_ExtraHostilePersist,
            New_DisapearingCards,

            Placeholder = 1000000
        }

        public bool inDemo;
        public bool cantBeDisabled;
        [Space]
        public AscensionKey key;

        public int requiredAscensionLevel;
        
        public int requiredSelectedAscensionLevel;
        
        [SerializeField] private Sprite icon;
        [SerializeField] private Sprite iconColor;

        public virtual string GetTitleLoc()
        {
            // The lookup key uses the enum's integer value, so StartCombat_EnemyStatus_Speed reads
            // "Ascension/101/Title". If no translation exists, the bracketed enum name is returned
            // so the missing entry shows up on screen.
            if(LocalizationManager.TryGetTranslation("Ascension/" + (int)key + "/Title", out string translation))
            {
                return translation;
            }
            return "[" + key.ToString() + "]";
        }
        
        public virtual string GetDescriptionLoc()
        {
            if(LocalizationManager.TryGetTranslation("Ascension/" + (int)key + "/Disc", out string translation))
            {
                return translation;
            }
            return "[" + key.ToString() + " - Description]";
        }
        
        public Sprite GetIcon(bool color=false)
        {
            // A colored icon is returned only when one is asked for and assigned. Otherwise the
            // base icon is used, even when color was requested.
            if (color && iconColor != null) return iconColor;
            if (icon != null) return icon;
            // We use the base sprite (saved into a global manager) if the serialized sprites are null
            return AscensionDataManager.GetDefaultIcon();
        }
        

        public virtual List<DefinedTerm> GetDefinedTerms()
        {
            // Wraps the option in one term of type None, with fixedString set, whose title and
            // description come from the localized lookups above.
            return new List<DefinedTerm>()
            {
                new DefinedTerm(DefinedTerm.Term.None)
                {
                    fixedString = true,
                    title = GetTitleLoc(),
                    description = GetDescriptionLoc(),
                }
            };
        }
        
        
        /// <summary>
        /// This is a weight on how much the game should increase/generate "strength"
        /// </summary>
        public int difficultyPoints = 1;
        
        /// <summary>
        /// Hooks are empty by default, so each subclass overrides only the events it reacts to.
        /// </summary>
        public virtual void OnEnemyLoaded(Enemy enemy){
        }
        
        
        // ReSharper disable Unity.PerformanceAnalysis
        public virtual async UniTask OnCombatStart(bool isVariantCombat)
        {
        }
        
        public virtual void OnRunStart(SaveUtility.RunData runData)
        {
        }

        public virtual void OnRunStart_Late(SaveUtility.RunData runData)
        {
        }


        public virtual async UniTask OnBossDefeated()
        {
        }

        public virtual async UniTask OnCombatTrigger(SigilTrigger sigilTrigger)
        {
        }
    }



    /// <summary>
    /// This class now serves as the integration acting similar to a wrapper from the Ascension Dataset, holding the runtime data
    /// The data inside should never be modified, however, CurrentAscension Data and AscensionSaveData are data that can be only on fields changed in a run
    /// </summary>
    public class AscensionData
    {
        /// <summary>
        /// Not saved: only the keys in ascensionSaveData survive a save, and the option objects are
        /// found again in the dataset on load.
        /// </summary>
        [NonSerialized, ES3NonSerializable] public List<AscensionOption> currentAscensionOptions = new List<AscensionOption>();

        [ES3Serializable] public List<AscensionOption.AscensionKey> ascensionSaveData = new List<AscensionOption.AscensionKey>();
        
        // Packs the data to save (so it can be serializable)
        public void PackToSaveData()
        {
            // Rebuilds the key list from scratch in the order of the active options, so each key
            // saved matches one option.
            ascensionSaveData.Clear();
            ascensionSaveData.Capacity = currentAscensionOptions.Count;
            currentAscensionOptions.ForEach(option => ascensionSaveData.Add(option.key));
        }
        
        // Retrieves our data from serialized data onto the current ascension data (singleton accessible)
        public void UnpackFromSaveData()
        {
            // A null key list becomes empty, so loading data without saved keys yields no active
            // options instead of failing in the loop.
            if (ascensionSaveData == null)
            {
                ascensionSaveData = new List<AscensionOption.AscensionKey>();
            }
            currentAscensionOptions.Clear();
            currentAscensionOptions.Capacity = ascensionSaveData.Capacity;
            // We get our reference dataset that Just simply holds the data
            var dataset = AscensionDataManager.GetReferenceDataset();
            // We iterate on our serialized data on our current ascension data
            foreach (var key in ascensionSaveData)
            {
                // It's worth a note that this will fail to find the option if it isn't in the dataset (and we don't care)
                // In that case, we simply don't add it
                AscensionOption option = dataset.GetAscensionOptions_Unsafe().Find(option => option.key == key);
                // Keys that the dataset no longer contains are dropped silently, so a loaded run
                // can have fewer options than were saved.
                if (option != null) currentAscensionOptions.Add(option);
            }
        }

        /// <summary>
        /// Stays at -1 until something assigns a level.
        /// </summary>
        [ES3Serializable] public int ascensionLevel = -1;
        
        public int GetRawAscensionLevel()
        {
            return ascensionLevel;
        }

        public bool HasAscensionKey(AscensionOption.AscensionKey key)
        {
            // Checks the saved key list, not currentAscensionOptions, so the answer reflects the
            // last pack or load rather than options added since.
            return ascensionSaveData.Any(item => item == key);
        }
    }

    public class Ascension_CursedCards : AscensionOption
    {
    }
    
    public class Ascension_CursedOnShuffle : AscensionOption
    {
    }
    
    public class Ascension_LessUpgradeSlots : AscensionOption
    {
        public override async void OnRunStart_Late(SaveUtility.RunData runData)
        {
            // Only cards that are not Curse archetype are changed. Each has its override enabled
            // and its value lowered by one, floored at zero, so 2 becomes 1 and 0 stays 0;
            // wasEdited marks the definition as modified.
            foreach (SigilDefinition card in runData.cardSet.cards)
            {
                if (card.sigilArchetype != SigilArchetype.Curse)
                {
                    card.overrideUpgradeSlots = true;
                    card.overrideUpgradeSlots_Value--;
                    card.overrideUpgradeSlots_Value = math.max(0, card.overrideUpgradeSlots_Value);
                    card.wasEdited = true;
                }
            }

        }
    }
    
    public class Ascension_RunStartAddCards : AscensionOption
    {
        public List<SigilDefinition.SigilReference> sigils = new List<SigilDefinition.SigilReference>();
        
        public override async void OnRunStart(SaveUtility.RunData runData)
        {
            foreach (var sigilDefinition in sigils)
            {
                // Adds the definitions to the end of the deck in the order they appear in the
                // list.
                runData.cardSet.cards.Add(sigilDefinition.GetSigilDefinition());
            }
        }

    }
    
    public class Ascension_EnemyStartCombatStacks : AscensionOption
    {
        public StatusEffect startCombatEffect;
        public bool ignoreFinalBossfight = true;

        public override async UniTask OnCombatStart(bool isVariantCombat)
        {
            if (ignoreFinalBossfight)
            {
                // With ignoreFinalBossfight set, no effect is applied when the current act's depth
                // is 3.
                if (CardSetManager.Instance.cardRewardManager.currentAct.actDepth == 3){
                    return;
                }
            }
            
            var _ = Enemy.GetEnemies();
            foreach (var enemy in _)
            {
                // Enemies are processed one at a time: each status application is awaited, then a
                // quarter-second pause follows before the next enemy.
                await enemy.ReceiveStatusEffect(startCombatEffect, true, false, true);
                await UniTask.WaitForSeconds(0.25f);
            }
        }
        

    }


    public class Ascension_EnemyVariant : AscensionOption
    {
        public override async UniTask OnCombatStart(bool isVariantCombat)
        {
            // Does nothing in non-variant combats. In a variant combat each enemy receives one
            // randomly picked entry from its own variantPowers.
            if (!isVariantCombat) return;
            
            var _ = Enemy.GetEnemies();
            foreach (var enemy in _)
            {
                var variantStatus = enemy.variantPowers.GetRandom();
                await enemy.ReceiveStatusEffect(variantStatus, true, false, true);
            }
        }
        
    }

    
    public class Ascension_EnemyStartCombatStats : AscensionOption
    {
        public int healthDelta_Linear;
        public float healthDelta_Mult;
        public bool affectsBoss;
        public bool affectsElite;
        public bool affectsNormal = true;

        
        public override void OnEnemyLoaded(Enemy enemy)
        {
            if(CombatManager.Instance != null)
            {
                if (CombatManager.Instance.isElitefight && !affectsElite) return;
                if (CombatManager.Instance.isBossfight && !affectsBoss) return;
                if (CombatManager.Instance.IsNormalFight() && !affectsNormal) return;
            }
            
            // The proportional part is rounded before the flat part is added: max 40, mult 0.25,
            // linear 2 gives 10 + 2 = 12, so max becomes 52 and current health rises by 12.
            // RoundToInt rounds halves to even, so 10.5 becomes 10. When CombatManager.Instance is
            // null the fight-type filters above are skipped and every enemy is changed.
            int delta = Mathf.RoundToInt(enemy.state.maxHealth * healthDelta_Mult) + healthDelta_Linear;
            enemy.state.maxHealth += delta;
            // Keeps max health at least 1 if a negative delta would push it lower. Current health
            // is then shifted by the same delta and is not clamped here.
            enemy.state.CheckHealthSaftey();
            enemy.state.curHealth += delta;
        }
    }

    public class Ascension_StartCombatGiveCard : AscensionOption
    {
        public WeightedRandom<SigilDefinition> startCombatCard = new WeightedRandom<SigilDefinition>(null);
        
        public override async UniTask OnCombatStart(bool isVariantCombat)
        {
            // The rarity weights are reset before each draw, so every combat draws from the same
            // starting weights.
            startCombatCard.ResetRarities();
            var cardDefinition = startCombatCard.SelectRandom();

            // Builds a card-creation effect that puts one copy of the drawn card into the hand,
            // with an identity pose.
            var bane = new CreateCardEffect()
            {
                toCreateSigil = cardDefinition.GetReference(),
                Sigil = null,
                sigilPose = RenreDor.Geometry.Pose.Identity, 
                destinationPile = CombatPileType.InHand
            };
            
            // AddFirst puts the effect at the front of the buffer so it resolves before anything
            // already queued, and the combat start waits until the queue has been processed.
            CombatManager.Instance.SigilEffectBuffer.AddFirst(bane);
            await CombatManager.Instance.ProcessEffectQueue();
        }
        
    }

    public class Ascension_BossRewardGiveCard : AscensionOption
    {
        public WeightedRandom<SigilDefinition.SigilReference> bossRewardCardSet = new WeightedRandom<SigilDefinition.SigilReference>(null);
        public int cardOptionsShown = 3;
        
        private void Editor_PopulateField()
        {
            this.bossRewardCardSet = new WeightedRandom<SigilDefinition.SigilReference>(null);
        }

        public override async UniTask OnBossDefeated()
        {
            // Weights are reset, then the pool is sampled using cardOptionsShown to build the
            // offer, and each reference is converted to its definition by cast.
            this.bossRewardCardSet.ResetRarities();
            List<SigilDefinition.SigilReference> sigils = this.bossRewardCardSet.SelectRandom(default, cardOptionsShown).ToList();
            List<SigilDefinition> sigilOptions = new List<SigilDefinition>(sigils.Count);
            foreach (SigilDefinition.SigilReference sigilDefinition in sigils)
            {
                sigilOptions.Add((SigilDefinition)sigilDefinition);
            }
            
            // The player must pick exactly one card: fewer is not allowed and no random pick is
            // made for them.
            var cardChoice = new SigilFromSetSelection
            {
                sigilOptions = sigilOptions,
                numberOfSigils = 1,
                canSelectFewer = false,
                selectRandomly = false,
                targetedSigils = new List<SigilDefinition>(),
                overrideLocalization = "[Chose a BANE]",
                localizedPrompt = "LOC TODO",
                isCardReward = true
            };

            SelectionTarget selectionTarget = null;
            selectionTarget = await SelectionManager.Instance.SelectTarget(cardChoice);

            if (selectionTarget != null)
            {
                if (selectionTarget is SigilFromSetSelection sigilFromSetSelection)
                {
                    // Each chosen sigil is added once to the deck, and analytics records the
                    // choice together with the full offer before returning.
                    if (!sigilFromSetSelection.targetedSigils.IsNullOrEmpty())
                    {
                        sigilFromSetSelection.targetedSigils.ForEach(sigil =>
                        {
                            CardSetManager.Instance.AddCard(sigil, 1);
                        });
                        AnalyticsManager.CardChoiceMade(sigilFromSetSelection.targetedSigils, cardChoice.sigilOptions);
                        return;
                    }
                }
            }

            // Reached when the selection returns nothing usable, so analytics still records the
            // offer, with an empty choice.
            AnalyticsManager.CardChoiceMade(new List<SigilDefinition>(), cardChoice.sigilOptions);
        }
    }

    public class Ascension_ReplaceStartingCards : AscensionOption
    {
        public Dictionary<SigilDefinition.SigilReference, SigilDefinition.SigilReference> replacementMap = new Dictionary<SigilDefinition.SigilReference, SigilDefinition.SigilReference>();
        
        public override void OnRunStart(SaveUtility.RunData runData)
        {
            
            // Indexing in place keeps the deck order: each card whose reference is a key in the
            // map is swapped for a copy of the mapped definition. A mapping that resolves to null
            // leaves the original card in place.
            for (int i = 0; i < runData.cardSet.cards.Count; i++)
            {
                var currentCard = runData.cardSet.cards[i];
                var cardReference = currentCard.GetReference();
                if (replacementMap.TryGetValue(cardReference, out var newMapping))
                {
                    var newCard = newMapping.GetSigilDefinition();
                    if (newCard != null) runData.cardSet.cards[i] = newCard.Copy(true);
                }
            }
        }
    }
    
    public class Ascension_Placeholder : AscensionOption
    {
    }

    public class Ascension_NoActivation : AscensionOption
    {
    }
}
