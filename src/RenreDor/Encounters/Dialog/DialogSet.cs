/*
 * Models one serializable dialog step: a localized title key plus a list of responses, each of
 * which can be gated on the player's items and ascension keys and carries a list of reward
 * structs. Display text is built in two layers: each DialogReward turns its type and numbers into
 * a localized phrase, tinted as good or bad, and the owning DialogResponse joins those phrases
 * with commas and appends them to its own translated line. Static helpers on DialogReward classify
 * reward types by which fields they read, whether they are good, and which pairs may share a boon.
 * Health amounts come from CombatManager and ascension data during play and from fixed
 * placeholders otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenreDor.Ascension;
using RenreDor.Combat;
using RenreDor.Interface;
using RenreDor.Items;
using RenreDor.Map;
using RenreDor.Shared;
using RenreDor.Shared.RichText;
using RenreDor.Sigils.Definitions;
using I2.Loc;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.Events;
using static I2.Loc.ScriptLocalization;
using Random = UnityEngine.Random;

namespace RenreDor.Encounters.Dialog
{
    /// <summary>
    /// Serializable so the set and its nested responses and rewards can be stored as plain data on
    /// whatever asset or component holds them.
    /// </summary>
    [Serializable]
    public class DialogSet
    {
        /// <summary>
        /// Bare key: GetTitleString prepends "Dialog/" before the lookup, so this field must not
        /// include that prefix itself.
        /// </summary>
        public string _dialogLocKey;
        public bool useTypewritter;
        public EncounterInfo sourceInfo;

        /// <summary>
        /// Returns the translated title, or the key in square brackets when no translation exists,
        /// so missing text shows up on screen instead of failing; for example, key "Intro" with no
        /// entry gives "[Intro]".
        /// </summary>
        public string GetTitleString()
        {
            // The trailing arguments are the lookup options passed to I2 Localization; the out
            // string is used only when the method reports success.
            if (LocalizationManager.TryGetTranslation("Dialog/" + _dialogLocKey,
                out string titleString, true, 0, true, true))
            {
                return titleString;
            }
            // Logged on every call, so a missing key in a dialog that is rebuilt often will log
            // repeatedly.
            Debug.LogWarning("Missing Dialog Title Localization for: " + _dialogLocKey);
            return "[" + _dialogLocKey + "]";
        }

        /// <summary>
        /// One selectable answer in a dialog; its gating checks and text builders read only its own
        /// fields plus the global item and ascension data.
        /// </summary>
        [Serializable]
        public class DialogResponse
        {
            public string _responseLocKey;
            public bool supressTooltips;
            /// <summary>
            /// Created empty so a new response has no rewards rather than a null list;
            /// GetResponseString still guards against null, which can come from serialized data or
            /// assignment.
            /// </summary>
            public List<DialogReward> rewards = new List<DialogReward>();
            /// <summary>
            /// Null or empty means the response has no item requirement.
            /// </summary>
            public List<ItemKey> requiredItems;
            /// <summary>
            /// Every key listed here must be present for PlayerHasRequiredAscension to pass; null
            /// or empty passes.
            /// </summary>
            public List<AscensionOption.AscensionKey> requiredAscension;
            /// <summary>
            /// Any one of these keys being present makes PlayerDoesNotHaveForbiddenAscension fail;
            /// null or empty passes.
            /// </summary>
            public List<AscensionOption.AscensionKey> forbiddenAscension;

            /// <summary>
            /// All-of check: returns false on the first listed key missing from the current item
            /// set, and true for a null or empty list without reading item data at all. Duplicate
            /// keys are just checked twice, so two copies of a key do not require two copies of the
            /// item.
            /// </summary>
            public bool PlayerHasRequiredItems()
            {
                if(requiredItems == null || requiredItems.Count == 0) return true;
                // Read only after the empty check, so responses without requirements never touch
                // ItemDataManager.
                ItemSet itemsSet = ItemDataManager.GetCurrentItems();
                foreach (ItemKey itemKey in requiredItems)
                {
                    // Membership test on the current set's items collection; order in
                    // requiredItems does not matter.
                    if (!itemsSet.items.Contains(itemKey)) return false;
                }
                return true;
            }

            /// <summary>
            /// None-of check: returns false as soon as one forbidden key is found in the current
            /// ascension data, true when the list is null, empty or none of its keys are held.
            /// </summary>
            public bool PlayerDoesNotHaveForbiddenAscension()
            {
                if(forbiddenAscension == null || forbiddenAscension.Count == 0) return true;
                AscensionData data = AscensionDataManager.GetData();
                foreach (AscensionOption.AscensionKey key in forbiddenAscension)
                {
                    if (data.HasAscensionKey(key)) return false;
                }
                return true;
            }

            /// <summary>
            /// All-of check mirroring PlayerHasRequiredItems, but against ascension keys; with keys
            /// A and B required and only A held, it returns false at B.
            /// </summary>
            public bool PlayerHasRequiredAscension()
            {
                if(requiredAscension == null || requiredAscension.Count == 0) return true;
                AscensionData data = AscensionDataManager.GetData();
                foreach (AscensionOption.AscensionKey key in requiredAscension)
                {
                    if (!data.HasAscensionKey(key)) return false;
                }
                return true;
            }

            /// <summary>
            /// Picks the item to show for the requirement: the first key, in list order, whose
            /// definition lookup returns non-null. Keys that do not resolve are skipped, and null
            /// is returned when the list is null, empty or nothing resolves.
            /// </summary>
            public ItemDefinition GetDisplayRequiredItem()
            {                
                if(requiredItems == null || requiredItems.Count == 0) return null;
                foreach (ItemKey itemKey in requiredItems)
                {
                    ItemDefinition def = ItemDataManager.ItemFromKey(itemKey);
                    if (def != null) return def;
                }
                return null;
            }

            /// <summary>
            /// Builds the full response line: the translated response text followed by a
            /// comma-joined, styled list of reward phrases. For rewards A and B with text "Take
            /// it", the result is "Take it" plus the rewards style applied to "A, B", with no
            /// separator added between the two parts.
            /// </summary>
            public string GetResponseString()
            {
                // Accumulates reward phrases; staying "" means no reward produced text and nothing
                // is appended.
                string responseRewardsString = "";
                if (rewards != null)
                {
                    for (int i = 0; i < rewards.Count; i++)
                    {
                        DialogReward dialogReward = rewards[i];
                        // None rewards contribute nothing, which is what keeps SkipResponse's
                        // single None reward from adding text.
                        if (dialogReward.type != DialogReward.RewardType.None)
                        {
                            // The separator goes in before every phrase except the first; an
                            // empty-string phrase still triggers the separator when it is not
                            // first.
                            if(responseRewardsString != "") responseRewardsString += ", ";
                            responseRewardsString += dialogReward.GetRewardString();
                            // DialogReward is a struct, so dialogReward is a copy; writing it back
                            // keeps any state the copy cached while building its string, such as
                            // the item list GetSelectedItems fills in, so later reads of
                            // rewards[i] see the same pick.
                            rewards[i] = dialogReward;
                        }
                    }
                    // The rewards style is applied once to the whole joined list, on top of each
                    // phrase's own good or bad style.
                    if (responseRewardsString != "")
                        responseRewardsString = RichTextHelpers.rewards.ApplyToString(responseRewardsString);
                }
                else
                {
                    Debug.LogWarning("Null dialog reward list in dialog response: " + _responseLocKey);
                }
                // Response keys live under the "DialogResponses/" prefix, separate from titles
                // under "Dialog/".
                if (LocalizationManager.TryGetTranslation("DialogResponses/" + _responseLocKey,
                    out string response))
                {
                    // The reward list is appended directly after the translated text, so any
                    // spacing has to come from the translation or the style.
                    if(responseRewardsString != "")
                        return response + responseRewardsString;
                    // A successful lookup can still yield null; it is turned into "" so callers
                    // always get a string.
                    return response ?? "";
                }
                // Warning only in play mode, so building strings outside play mode does not log
                // for every missing key.
                if(Application.isPlaying)
                    Debug.LogWarning("Missing Dialog Response Localization for: " + _responseLocKey);
                // Fallback mirrors the translated path, with the bracketed key standing in for the
                // text, for example "[Accept]" followed by the styled rewards.
                if(responseRewardsString != "")
                    return "[" + _responseLocKey + "]" + responseRewardsString;
                return "[" + _responseLocKey + "]";
            }

            /// <summary>
            /// Builds a response with no localization key and one None reward, so its reward list
            /// contributes no text, no tooltip terms and no requirements.
            /// </summary>
            public static DialogResponse SkipResponse()
            {
                DialogResponse response = new DialogResponse();
                response.rewards = new List<DialogReward>()
                {
                    new DialogReward()
                    {
                        type = DialogReward.RewardType.None,
                    }
                };
                return response;
            }

            /// <summary>
            /// Collects tooltip definitions from every reward in order; suppression returns a fresh
            /// empty list rather than null, so callers can always iterate the result.
            /// </summary>
            public List<DefinedTerm> GetTooltipTerms()
            {
                List<DefinedTerm> terms = new List<DefinedTerm>();
                // Checked before the loop, so a suppressed response never asks its rewards for
                // terms.
                if (supressTooltips) return terms;
                foreach (DialogReward dialogReward in rewards)
                {
                    List<DefinedTerm> rewardTerms = dialogReward.GetTerms();
                    // Rewards that return null or no terms are skipped; duplicates across rewards
                    // are kept, so two Focus infusions give two Focus terms.
                    if (!rewardTerms.IsNullOrEmpty())
                    {
                        terms.AddRange(rewardTerms);
                    }
                }
                return terms;
            }
        }
        
        /// <summary>
        /// Declared between the nested types but belongs to DialogSet itself: the answers offered
        /// for this dialog, in display order.
        /// </summary>
        public List<DialogResponse> responseOptions = new List<DialogResponse>();

        /// <summary>
        /// A struct: each copy taken from a list is independent, so changes made through a copy
        /// (including the cache filled by GetSelectedItems) stay on that copy unless it is written
        /// back.
        /// </summary>
        [Serializable]
        public struct DialogReward
        {
            /// <summary>
            /// Selects which of the fields below are read when building text; most types read only
            /// some of them.
            /// </summary>
            public RewardType type;
            /// <summary>
            /// Only GetStandardHealAmount reads this here: a zero cost lets the ascension key lower
            /// the standard heal.
            /// </summary>
            public int orbCost;
            public bool forceVisibility;
            /// <summary>
            /// Meaning depends on type: a rune or card count, infusion stacks, a heal or damage
            /// amount, upgrade slots, or a percentage for the percent-based health types.
            /// </summary>
            public int count;
            /// <summary>
            /// Second number for the card choice types; ChoseCardDraft also uses countTertiary.
            /// </summary>
            public int countSecondary;
            public int countTertiary;
            /// <summary>
            /// Card named by the fixed-card and replace types; ReplaceCard uses it as the card
            /// being replaced and secondaryTargetSigil as its replacement in the format arguments.
            /// </summary>
            public SigilDefinition targetSigil;
            public SigilDefinition secondaryTargetSigil;
            /// <summary>
            /// Pool that GetSelectedItems filters the non-acquired items against.
            /// </summary>
            public List<ItemKey> possibleItems;
            /// <summary>
            /// Cache of the chosen item; null or empty means no pick yet, and GetSelectedItems
            /// fills it on first use.
            /// </summary>
            public List<ItemKey> selectedItems;
            
            /// <summary>
            /// Wraps the raw phrase in the good or bad reward style chosen by IsGood; a null, empty
            /// or whitespace phrase is returned unchanged so it does not gain styling markup.
            /// </summary>
            public string GetRewardString()
            {
                string localizedRewardString = GetRawRewardString();
                // This is the path BreakChain takes, since its raw phrase is "".
                if (!localizedRewardString.IsNullOrWhitespace())
                {
                    if (IsGood(type)) return RichTextHelpers.goodReward.ApplyToString(localizedRewardString);
                    else return RichTextHelpers.badReward.ApplyToString(localizedRewardString);
                }
                else return localizedRewardString;
            }
            
            /// <summary>
            /// Maps the reward type to a localized phrase, filling the matching templates with
            /// count and the other fields. Types with "single" and "many" templates switch on count
            /// == 1 exactly, so count 0 or a negative value uses the "many" wording. Any exception
            /// inside the switch is caught and turned into the bracketed type name.
            /// </summary>
            public string GetRawRewardString()
            {
                string localizedRewardString;
                RewardType type = this.type;
                // The try covers template formatting, sigil name lookups, item selection and
                // attribute localization, so a failure in any one of them falls back to the
                // bracketed type name.
                try
                {
                    switch (type)
                    {
                        case RewardType.ShieldRune:

                            // Example: ShieldRune with count 3 formats the multi-rune template
                            // with 3 as its first argument; count 1 uses the single template with
                            // no formatting.
                            if (count == 1) localizedRewardString = DialogRewards_AddSingleRune.Shield;
                            else localizedRewardString = string.Format(DialogRewards_AddMultiRune.Shield, count);
                            break;

                        case RewardType.AttackRune:

                            if (count == 1) localizedRewardString = DialogRewards_AddSingleRune.Damage;
                            else localizedRewardString = string.Format(DialogRewards_AddMultiRune.Damage, count);
                            break;

                        case RewardType.RemoveTile:

                            if (count == 1) localizedRewardString = DialogRewards_AddSingleRune.RemoveTile;
                            else localizedRewardString = string.Format(DialogRewards_AddMultiRune.RemoveTile, count);
                            break;

                        case RewardType.InfuseFocus:

                            localizedRewardString = string.Format(DialogRewards.InfuseKeyword, new SpecialAttribute()
                            {
                                type = SpecialAttribute.attributeType.Focus,
                                stacks = count,
                            }.GetLocalization());
                            break;

                        case RewardType.InfuseInherent:

                            // Inherent is always localized with one stack; the count goes into the
                            // separate "multiple" template instead of into the attribute's stacks.
                            if (count == 1)
                                localizedRewardString = string.Format(DialogRewards.InfuseKeyword, new SpecialAttribute()
                                {
                                    type = SpecialAttribute.attributeType.Inherent,
                                    stacks = 1,
                                }.GetLocalization(false));
                            else
                                localizedRewardString =
                                    string.Format(DialogRewards.InfuseKeywordMultiple,
                                        new SpecialAttribute()
                                        {
                                            type = SpecialAttribute.attributeType.Inherent,
                                            stacks = 1,
                                        }.GetLocalization(false), count);
                            break;

                        case RewardType.InfuseEager:

                            localizedRewardString = string.Format(DialogRewards.InfuseKeyword, new SpecialAttribute()
                            {
                                type = SpecialAttribute.attributeType.Eager,
                                stacks = count,
                            }.GetLocalization());
                            break;

                            case RewardType.InfuseBolster:

                            localizedRewardString = string.Format(DialogRewards.InfuseKeyword, new SpecialAttribute()
                            {
                                type = SpecialAttribute.attributeType.ShieldBoost,
                                stacks = count,
                            }.GetLocalization());

                            break;

                        case RewardType.InfuseFragile:

                            localizedRewardString = string.Format(DialogRewards.InfuseKeyword, new SpecialAttribute()
                            {
                                type = SpecialAttribute.attributeType.Fragile,
                                stacks = count,
                            }.GetLocalization());

                            break;

                        case RewardType.InfuseRunestorm:

                            localizedRewardString = string.Format(DialogRewards.InfuseKeyword, new SpecialAttribute()
                            {
                                type = SpecialAttribute.attributeType.Runestorm,
                                stacks = count,
                            }.GetLocalization());

                            break;

                        case RewardType.InfuseAshen:

                            localizedRewardString = string.Format(DialogRewards.InfuseKeyword, new SpecialAttribute()
                            {
                                type = SpecialAttribute.attributeType.Ashen,
                                stacks = count,
                            }.GetLocalization());

                            break;

                        case RewardType.InfuseMutating:

                            // Mutating, Retain and Exalted always localize with a single stack and
                            // ignore count.
                            localizedRewardString = string.Format(DialogRewards.InfuseKeyword, new SpecialAttribute()
                            {
                                type = SpecialAttribute.attributeType.Mutating,
                                stacks = 1,
                            }.GetLocalization());

                            break;
                        
                        case RewardType.InfuseRetain:

                            localizedRewardString = string.Format(DialogRewards.InfuseKeyword, new SpecialAttribute()
                            {
                                type = SpecialAttribute.attributeType.Retain,
                                stacks = 1,
                            }.GetLocalization());

                            break;
                        
                        case RewardType.InfuseExalted:

                            localizedRewardString = string.Format(DialogRewards.InfuseKeyword, new SpecialAttribute()
                            {
                                type = SpecialAttribute.attributeType.Exalted,
                                stacks = 1,
                            }.GetLocalization());

                            break;
                        
                        case RewardType.InfuseMultistrike:

                            localizedRewardString = string.Format(DialogRewards.InfuseKeyword, new SpecialAttribute()
                            {
                                type = SpecialAttribute.attributeType.Multistrike,
                                stacks = count,
                            }.GetLocalization());

                            break;
                        
                        case RewardType.InfuseResonate:

                            localizedRewardString = string.Format(DialogRewards.InfuseKeyword, new SpecialAttribute()
                            {
                                type = SpecialAttribute.attributeType.Resonate,
                                stacks = count,
                            }.GetLocalization());

                            break;
                        
                        case RewardType.InfuseStatusFocus:

                            localizedRewardString = string.Format(DialogRewards.InfuseKeyword, new SpecialAttribute()
                            {
                                type = SpecialAttribute.attributeType.StatusFocus,
                                stacks = count,
                            }.GetLocalization());

                            break;

                        case RewardType.TrashCard: 
                            
                            if (count == 1) localizedRewardString = DialogRewards_RemoveCard.Single;
                            else localizedRewardString = string.Format(DialogRewards_RemoveCard.Many, count);
                            break;

                        case RewardType.ChoseCard: 
                            
                            // Both counts are passed in order as format arguments {0} and {1};
                            // their meaning comes from the template text.
                            localizedRewardString = string.Format(DialogRewards_AddCard.Choice, count, countSecondary);
                            break;
                        
                        case RewardType.TransformCard:
                            
                            if(count == 1) localizedRewardString = string.Format(DialogRewards_AddCard.TransformSingle, count);
                            else localizedRewardString = string.Format(DialogRewards_AddCard.TransformMany, count);
                            break;
                        
                        case RewardType.ChoseCardDraft:

                            // The only case reading countTertiary, passed as the third format
                            // argument.
                            localizedRewardString = string.Format(DialogRewards_AddCard.Draft, count, countSecondary, countTertiary);
                            break;

                        case RewardType.ChoseCardRare: 
                            
                            localizedRewardString = string.Format(DialogRewards_AddCard.ChoiceRare, count, countSecondary);
                            break;
                            
                        case RewardType.ChoseCardGreater: 
                            
                            localizedRewardString = string.Format(DialogRewards_AddCard.ChoiceGreater, count, countSecondary);
                            break;
                        
                        case RewardType.ChosePackStandard:
                            
                            localizedRewardString = DialogRewards_AddCard.StandardPack;
                            break;
                        
                        case RewardType.ChosePackMoonCards:
                            
                            localizedRewardString = DialogRewards.ChosePackMoonCards;
                            break;
                        
                        case RewardType.ChosePackStandard_Multichar:
                            
                            localizedRewardString = DialogRewards_AddCard.MulticharPack;
                            break;
                        
                        case RewardType.AddFixedCardGood: 
                            
                            // Good and bad fixed cards share the same templates; they differ only
                            // in colour through IsGood.
                            if (count == 1) localizedRewardString = string.Format(DialogRewards_AddCard.Fixed, targetSigil.GetLocalizedName());
                            else localizedRewardString = string.Format(DialogRewards_AddCard.FixedMany, targetSigil.GetLocalizedName(), count);
                            break;
                        
                        case RewardType.AddFixedCardBad: 
                            
                            if (count == 1) localizedRewardString = string.Format(DialogRewards_AddCard.Fixed, targetSigil.GetLocalizedName());
                            else localizedRewardString = string.Format(DialogRewards_AddCard.FixedMany, targetSigil.GetLocalizedName(), count);
                            break;
                        
                        case RewardType.ReplaceCard:

                            localizedRewardString = string.Format(DialogRewards_ReplaceCard.All, targetSigil.GetLocalizedName(), secondaryTargetSigil.GetLocalizedName());
                            break;
                        
                        case RewardType.AddUpgradeSlots:

                            localizedRewardString = string.Format(DialogRewards_UpgradeCardSlots.Many, count);
                            break;
                        
                        case RewardType.FullHealPlayer: 
                            
                            localizedRewardString = DialogRewards_GainHealth.CurrentMax;
                            break;
                        
                        case RewardType.StandardHealPlayer: 
                            
                            // The amount shown comes from GetStandardHealAmount, so it depends on
                            // orbCost, the ascension key and play mode rather than on count.
                            localizedRewardString = string.Format(DialogRewards_GainHealth.Current, GetStandardHealAmount());
                            break;
                        
                        case RewardType.CookEgg_Stage1:
                            
                            localizedRewardString = DialogRewards_CookEgg.Stage1;
                            break;
                        
                        case RewardType.CookEgg_Stage2:
                            
                            localizedRewardString = DialogRewards_CookEgg.Stage2;
                            break;
                        
                        case RewardType.FixedHealPlayer: 
                            
                            localizedRewardString = string.Format(DialogRewards_GainHealth.Current, count);
                            break;
                        
                        case RewardType.FixedMaxHealthWithHeal: 
                            
                            localizedRewardString = string.Format(DialogRewards_GainHealth.Max, count);
                            break;
                        
                        case RewardType.MaxHealthLoss_Precent: 
                            
                            // Shows the computed amount, not the percentage: with 100 max health
                            // and count 20 the template receives 20, with 45 max health and count
                            // 50 it receives 22.
                            localizedRewardString = string.Format(DialogRewards_LoseHealth.Max, GetPrecentOfMaxHealth(count));
                            break;
                        
                        case RewardType.FixedDamagePlayer: 
                            
                            localizedRewardString = string.Format(DialogRewards_LoseHealth.Current, count);
                            break;
                        
                        case RewardType.PrecentDamagePlayer: 
                            
                            // Same as the max-health case but based on current health at the
                            // moment the string is built, so the displayed number changes as
                            // health changes.
                            localizedRewardString = string.Format(DialogRewards_LoseHealth.Current, GetPrecentOfCurrentHealth(count));
                            break;
                        
                        case RewardType.SpawnLeveledEnemy: 
                            
                            localizedRewardString = DialogRewards_Combat.LeveledEnemy;
                            break;
                        
                        case RewardType.FirstEncountersBypass: 
                            
                            localizedRewardString = DialogRewards_Combat.BypassCombat;
                            break;
                        
                        case RewardType.AstralGem: 
                            
                            localizedRewardString = DialogRewards_GainGem.Single;
                            break;
                        
                        case RewardType.ChoseItem_Standard: 
                            
                            localizedRewardString = DialogRewards_Item.Standard;
                            break;
                        
                        case RewardType.ChooseItem_TwoOptions: 
                            
                            localizedRewardString = DialogRewards_Item.FromTwo;
                            break;
                        
                        case RewardType.ChooseItem_OneOption_Visible: 
                            
                            // Picks (and caches on this struct) the item through GetSelectedItems
                            // and shows the name of the first selected key.
                            string itemName = ItemDefinition.GetLocalizedNameFromKey(GetSelectedItems().First());
                            localizedRewardString = $"[Gain an artifact: {itemName}]";
                            break;
                        
                        case RewardType.SwapShapes: 
                            
                            localizedRewardString = DialogRewards_SwapShapes.Standard;
                            break;
                        
                        case RewardType.DuplicateCard: 
                            
                            localizedRewardString = DialogRewards_DuplicateCard.Standard;
                            break;
                        
                        case RewardType.ChoseCardAstral: 
                            
                            localizedRewardString = DialogRewards_AstralCard.Standard;
                            break;
                        
                        case RewardType.StartFinalBossFight: 
                            
                            localizedRewardString = DialogRewards.StartFinalBossFight;
                            break;
                        
                        case RewardType.BreakChain:
                            
                            // Produces no text on purpose; GetRewardString then returns it
                            // unstyled.
                            localizedRewardString = "";
                            break;

                        // Reached by Dust and any type without a case, giving for example "[Dust]"
                        // after a warning.
                        default:
                            
                            Debug.LogWarning($"Missing Localization for reward type: {type}");
                            localizedRewardString = $"[{type}]";
                            break;
                    }
                }
                catch
                {
                    // The catch takes every exception type and logs at error level, unlike the
                    // warning used for an unhandled type.
                    Debug.LogError($"Failure in Localization for reward type: {type}");
                    localizedRewardString = $"[{type}]";
                }

                return localizedRewardString;
            }

            /// <summary>
            /// Explicit numbers: Unity serializes enum fields by their numeric value, so
            /// renumbering an entry changes which type existing serialized rewards load as. Gaps
            /// between groups leave room for new entries.
            /// </summary>
            public enum RewardType
            {
                /// <summary>
                /// The only negative value; it has no case in GetRawRewardString and falls to the
                /// default phrase.
                /// </summary>
                Dust = -100,
                None = 0,
                ShieldRune = 1,
                AttackRune = 2,
                RemoveTile = 4,
                TrashCard = 50,
                ChoseCard = 51,
                AddFixedCardGood = 52,
                AddFixedCardBad = 53,
                ChoseCardGreater = 54,
                ChoseCardDraft = 55,
                ChoseCardRare = 56,
                TransformCard = 57,
                ChosePackStandard = 60,
                ChosePackStandard_Multichar = 61,
                ChosePackMoonCards = 62,
                ChoseCardAstral = 63,
                InfuseFocus = 70,
                InfuseInherent = 71,
                InfuseBolster = 72,
                InfuseFragile = 73,
                InfuseRunestorm = 74,
                InfuseAshen = 75,
                InfuseEager = 76,
                InfuseMutating = 77,
                InfuseRetain = 78,
                InfuseExalted = 79,
                ReplaceCard = 80,
                InfuseMultistrike = 81,
                InfuseResonate = 82,
                InfuseStatusFocus = 83,
                AddUpgradeSlots = 90,
                FullHealPlayer = 100,
                StandardHealPlayer = 101,
                FixedHealPlayer = 102,
                FixedMaxHealthWithHeal = 103,
                MaxHealthLoss_Precent = 104,
                FixedDamagePlayer = 110,
                PrecentDamagePlayer = 111,
                AstralGem = 120,
                ChoseItem_Standard = 130,
                ChooseItem_OneOption_Visible = 131,
                ChooseItem_TwoOptions = 132,
                FirstEncountersBypass = 150,
                DuplicateCard = 200,
                SwapShapes = 210,
                SpawnLeveledEnemy = 1000,
                StartFinalBossFight = 2000,
                BreakChain = 2001,
                CookEgg_Stage1 = 3000,
                CookEgg_Stage2 = 3001,
            }

            /// <summary>
            /// True for the types listed as reading count as a quantity; false for everything else,
            /// including None and Dust.
            /// </summary>
            public static bool UseStacks(RewardType rewardType)
            {
                switch (rewardType)
                {
                    case RewardType.ShieldRune:
                    case RewardType.AttackRune:
                    case RewardType.RemoveTile:
                    case RewardType.TrashCard:
                    case RewardType.ChoseCard:
                    case RewardType.AddFixedCardGood:
                    case RewardType.AddFixedCardBad:
                    case RewardType.ChoseCardGreater:
                    case RewardType.ChoseCardDraft:
                    case RewardType.ChoseCardRare:
                    case RewardType.TransformCard:

                    case RewardType.InfuseFocus:
                    case RewardType.InfuseInherent:
                    case RewardType.InfuseBolster:
                    case RewardType.InfuseEager:
                    case RewardType.InfuseMultistrike:
                    case RewardType.InfuseResonate:
                    case RewardType.InfuseStatusFocus:

                    case RewardType.AddUpgradeSlots:

                    case RewardType.FixedHealPlayer:
                    case RewardType.FixedMaxHealthWithHeal:
                    case RewardType.MaxHealthLoss_Precent:
                    case RewardType.FixedDamagePlayer:
                    case RewardType.PrecentDamagePlayer:
                        return true;
                    default:
                        return false;
                }
            }

            /// <summary>
            /// True for the four card choice types, which also pass countSecondary to their
            /// templates.
            /// </summary>
            public static bool UseSecondaryStacks(RewardType rewardType)
            {
                switch (rewardType)
                {
                    case RewardType.ChoseCard:
                    case RewardType.ChoseCardGreater:
                    case RewardType.ChoseCardRare:
                    case RewardType.ChoseCardDraft:
                        return true;
                    default:
                        return false;
                }
            }

            /// <summary>
            /// Only the single visible item choice is listed here as using an item list.
            /// </summary>
            public static bool UseItemList(RewardType rewardType)
            {
                switch (rewardType)
                {
                    case RewardType.ChooseItem_OneOption_Visible:
                        return true;
                    default:
                        return false;
                }
            }

            /// <summary>
            /// Only ChoseCardDraft, which is the only template given a third number.
            /// </summary>
            public static bool UseTertiaryStacks(RewardType rewardType)
            {
                switch (rewardType)
                {
                    case RewardType.ChoseCardDraft:
                        return true;
                    default:
                        return false;
                }
            }

            /// <summary>
            /// The types whose phrase reads targetSigil: both fixed-card types and ReplaceCard.
            /// </summary>
            public static bool UseTargetSigil(RewardType rewardType)
            {
                switch (rewardType)
                {
                    case RewardType.AddFixedCardGood:
                    case RewardType.AddFixedCardBad:

                    case RewardType.ReplaceCard:
                        return true;
                    default:
                        return false;
                }
            }

            public static bool UseSecondaryTargetSigil(RewardType rewardType)
            {
                switch (rewardType)
                {
                    case RewardType.ReplaceCard:
                        return true;
                    default:
                        return false;
                }
            }

            /// <summary>
            /// Everything is good by default; only the listed types are styled as bad. None, Dust
            /// and any new type count as good unless added here.
            /// </summary>
            public static bool IsGood(RewardType rewardType)
            {
                switch (rewardType)
                {
                    case RewardType.AddFixedCardBad:
                    case RewardType.MaxHealthLoss_Precent:
                    case RewardType.FixedDamagePlayer:
                    case RewardType.PrecentDamagePlayer:
                    case RewardType.SpawnLeveledEnemy:
                        return false;
                    default:
                        return true;
                }
            }

            /// <summary>
            /// Symmetric rule for combining two reward types in one boon: the same type twice is
            /// rejected, as are the listed opposing pairs in either order. For example TrashCard
            /// with AddFixedCardBad gives false, TrashCard with FixedHealPlayer gives true.
            /// </summary>
            public static bool CanPairWithTypeInBoon(RewardType item1, RewardType item2)
            {
                // Checked first, so two identical types are always rejected, whatever they are.
                if (item1 == item2)
                {
                    return false;
                }
                else if(item1 == RewardType.AddFixedCardBad && item2 == RewardType.TrashCard ||
                   item2 == RewardType.AddFixedCardBad && item1 == RewardType.TrashCard)
                {
                    return false;
                }
                else if(item1 == RewardType.FixedMaxHealthWithHeal && item2 == RewardType.MaxHealthLoss_Precent ||
                   item2 == RewardType.FixedMaxHealthWithHeal && item1 == RewardType.MaxHealthLoss_Precent)
                {
                    return false;
                }
                else if(item1 == RewardType.FixedMaxHealthWithHeal && item2 == RewardType.FixedDamagePlayer ||
                        item2 == RewardType.FixedMaxHealthWithHeal && item1 == RewardType.FixedDamagePlayer)
                {
                    return false;
                }
                else if(item1 == RewardType.FixedMaxHealthWithHeal && item2 == RewardType.PrecentDamagePlayer ||
                        item2 == RewardType.FixedMaxHealthWithHeal && item1 == RewardType.PrecentDamagePlayer)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Static version of the heal amount that ignores orbCost: 10 when the ascension key is
            /// held, otherwise 25, and 99 outside play mode.
            /// </summary>
            public static int GetDefaultHealAmount()
            {
                if (Application.isPlaying)
                {
                    if (CombatManager.Instance == null)
                    {
                        Debug.LogWarning("Null Combat Manager when calculating standard heal amount!");
                    }

                    if (AscensionDataManager.GetData().HasAscensionKey(AscensionOption.AscensionKey.New_EarnedHealing))
                        return 10;
                    else 
                        return 25;
                }
                else
                {
                    // Outside play mode no run data is read and this fixed value is returned.
                    return 99;
                }
            }

            /// <summary>
            /// Instance version used for StandardHealPlayer text: the lower value applies only when
            /// orbCost is 0 and the key is held. Example: orbCost 0 with the key gives 10, orbCost
            /// 2 with the key gives 25.
            /// </summary>
            public int GetStandardHealAmount()
            {
                if (Application.isPlaying)
                {
                    if (CombatManager.Instance == null)
                    {
                        Debug.LogWarning("Null Combat Manager when calculating standard heal amount!");
                    }

                    // The CombatManager check above only logs; the result here depends solely on
                    // orbCost and ascension data.
                    if (orbCost == 0 &&
                        AscensionDataManager.GetData().HasAscensionKey(AscensionOption.AscensionKey
                            .New_EarnedHealing))
                        return 10;
                    else
                        return 25;
                }
                else
                {
                    return 99;
                }
            }

            /// <summary>
            /// Converts a percentage of max health into an amount with Mathf.RoundToInt, which
            /// rounds halves to the even integer: 45 max health at 50 percent is 22.5, giving 22.
            /// </summary>
            public static int GetPrecentOfMaxHealth(int percent)
            {
                if (Application.isPlaying)
                {
                    if (CombatManager.Instance == null)
                    {
                        Debug.LogWarning("Null Combat Manager when calculating precent of max health!");
                        // Fixed fallback returned when there is no combat manager to read health
                        // from.
                        return 17;
                    }

                    // Dividing by 100f keeps the maths in floating point; integer division would
                    // turn any percent below 100 into 0.
                    return Mathf.RoundToInt(CombatManager.Instance.playerRepresentation.state.maxHealth * (percent / 100f));
                }

                return 999;
            }

            /// <summary>
            /// Same calculation as GetPrecentOfMaxHealth but on current health; 30 current health
            /// at 10 percent gives 3.
            /// </summary>
            public static int GetPrecentOfCurrentHealth(int percent)
            {
                if (Application.isPlaying)
                {
                    if (CombatManager.Instance == null)
                    {
                        Debug.LogWarning("Null Combat Manager when calculating precent of max health!");
                        return 17;
                    }

                    // Reads live current health, so the value reflects the player's state at the
                    // moment of the call.
                    return Mathf.RoundToInt(CombatManager.Instance.playerRepresentation.state.curHealth * (percent / 100f));
                }

                return 999;
            }

            /// <summary>
            /// Tooltip terms for this reward: the target card for fixed-card types, a keyword term
            /// for Focus and Bolster infusions, and an empty list (never null) for the rest.
            /// </summary>
            public List<DefinedTerm> GetTerms()
            {
                switch (type)
                {
                    case RewardType.AddFixedCardGood:
                    case RewardType.AddFixedCardBad:
                        return new List<DefinedTerm>(){new DefinedTerm(targetSigil)};
                    
                    case RewardType.InfuseFocus:
                        return new List<DefinedTerm>(){new DefinedTerm(DefinedTerm.Term.Focus)};
                    case RewardType.InfuseBolster:
                        return new List<DefinedTerm>(){new DefinedTerm(DefinedTerm.Term.ShieldBoost)};
                    
                        // Every other type, including the other infusions, returns an empty list.
                        default:
                        return new List<DefinedTerm>();
                }
            }
            
            /// <summary>
            /// Lazily chooses one item and caches it in selectedItems, so repeated calls on the
            /// same struct return the same pick; the pool is the non-acquired items that also
            /// appear in possibleItems.
            /// </summary>
            public List<ItemKey> GetSelectedItems()
            {
                // Also re-picks when the list was left empty, so an empty serialized list acts the
                // same as an unset one.
                if (selectedItems == null || selectedItems.Count == 0)
                {
                    selectedItems = new List<ItemKey>();
                    List<ItemKey> acquiredItems = ItemDataManager.AllNonAcquiredItems();
                    // Copied into a local because a lambda inside a struct instance method cannot
                    // use this or its fields, so the filter below could not name possibleItems
                    // directly.
                    List<ItemKey> possibleItems_Copy = possibleItems;
                    acquiredItems = acquiredItems.Where(item => possibleItems_Copy.Contains(item)).ToList();
                    // The pick runs inside the rewards randomness context, so it draws from that
                    // context's random state for the duration of the using block.
                    using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts))
                    {
                        selectedItems.Add(acquiredItems.GetRandom());
                    }
                }
                // Returns the cached field itself, so a caller that changes the list changes this
                // struct's cache.
                return selectedItems;
            }
        }
    }
}
