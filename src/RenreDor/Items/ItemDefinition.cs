/*
 * A ScriptableObject that describes one item. It holds the item's key, its list of effects,
 * display settings and availability rules. The availability checks read global run state: the
 * number of encounters loaded and the current moon phase. Localized text is looked up under
 * "Items/{number}/…", using the numeric value of the key, and each lookup has its own fallback
 * when no translation exists. Both the item and its effects produce tooltip terms.
 */
using System.Collections.Generic;
using RenreDor.Combat;
using RenreDor.GameState;
using RenreDor.Interface;
using RenreDor.Shared;
using I2.Loc;
using Sirenix.OdinInspector;
using UnityEngine;

namespace RenreDor.Items {
    [CreateAssetMenu(fileName = "Item", menuName = "Items/Item", order = 50)]
    public class ItemDefinition : SerializedScriptableObject {
        public ItemKey itemKey;
        public List<ItemEffect> itemEffects = new();

        [SerializeField]
        public float visualHDR = 1;

        [SerializeField]
        public float visualPower = 6f;

        public bool suppressSpawning = false;
        [SerializeField]
        public bool availableInDemo = true;

        /// <summary>
        /// A negative value means no limit; otherwise the item is offered only while the number of
        /// encounters loaded is at or below this value.
        /// </summary>
        [SerializeField]
        public int maximumNightNumber = -1;

        [SerializeField]
        public List<MoonTime.MoonPhase> onlyInMoonPhases = new();

        [SerializeField]
        public List<PlayerClass.PlayerClassType> onlyForCharacters = new();

        public bool IsAvailableForCurrentNight() {
            // For example, a limit of 3 allows the item when 3 encounters are loaded and blocks it
            // when 4 are loaded.
            if (maximumNightNumber < 0) return true;

            return maximumNightNumber >= EncounterSetManager.Instance.encountersLoaded;
        }

        public bool IsAvailableForCurrentMoonPhase() {
            // no phases defined, assume always available
            if (onlyInMoonPhases == null || onlyInMoonPhases.Count == 0) return true;

            var phase = MoonTime.CurrentPhase_RoundToEighth();
            return onlyInMoonPhases.Contains(phase);
        }

        public bool IsAvailableForCharacter(PlayerClass.PlayerClassType player) {
            // The same rule applies here: an empty or null list allows every class.
            if (onlyForCharacters == null || onlyForCharacters.Count == 0) return true;
            return onlyForCharacters.Contains(player);
        }

        public static string GetLocalizedNameFromKey(ItemKey key) {
            if (!LocalizationManager.TryGetTranslation($"Items/{(int)key}/Name", out var translation)) {
                // A missing name shows the bracketed enum name, a missing description shows the
                // bracketed number, and a missing flavor shows an empty string.
                return "["+key.ToString()+"]";
            }
            return translation;
        }
        public string GetLocalizedName() {
            return GetLocalizedNameFromKey(itemKey);
        }
        public string GetLocalizedDescription() {
            if (!LocalizationManager.TryGetTranslation($"Items/{(int)itemKey}/Description", out var translation)) {
                return $"[{(int)itemKey}]";
            }
            return translation;
        }
         public string GetLocalizedFlavor() {
            if (!LocalizationManager.TryGetTranslation($"Items/{(int)itemKey}/Flavor", out var translation)) {
                return "";
            }
            return translation;
        }

        public Sprite GetIcon() {
            if (smallIcon != null) return smallIcon;
            // Items without a small icon fall back to a shared default sprite from Resources.
            // There is no such fallback for the large icon, which may return null.
            return Resources.Load<Sprite>("Items/Sprites/IMG_Item_Default");
        }

        public Sprite GetLargeIcon() {
            if (largeIcon != null) return largeIcon;
            return null; 
        }

        [SerializeField]
        public Sprite smallIcon;
        [SerializeField]
        public Sprite largeIcon;

        public List<DefinedTerm> GetDefinedTerms() {
            var list = new List<DefinedTerm>();

            // The item itself becomes a single fixed-text term that holds its localized name and
            // description.
            list.Add(new DefinedTerm(DefinedTerm.Term.None) {fixedString = true, title = GetLocalizedName(), description = GetLocalizedDescription()});
            return list;
        }

        public List<DefinedTerm> GetEffectDefinedTerms() {
            var list = new List<DefinedTerm>();
            // Terms are collected from every effect, in list order, into one flat list.
            foreach (var effect in itemEffects) {
                foreach (var term in effect.GetDefinedTerms()) {
                    list.Add(term);
                }
            }

            return list;
        }
    }
}
