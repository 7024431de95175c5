/*
 * Exposes localized text as typed static properties. Each property forwards one fixed key string
 * to LocalizationManager.GetTranslation and returns whatever that call gives back. Nested static
 * classes group the keys by path: item texts by numeric ID, parameter tokens, popup titles and
 * bodies, and text segments. Each slash in a key's prefix becomes an underscore in the class name.
 * Nothing is stored here, so every read does a fresh lookup and reflects the manager's state at
 * that moment. Warnings 108 and 114, which report members hiding inherited ones, are switched off
 * for the rest of the file, since no restore follows.
 */
namespace I2.Loc
{
    using UnityEngine;

    using System;

    #pragma warning disable 114,108

    /// <summary>
    /// This class provides access to the Localization Manager using Code and not through the inspector
    /// </summary>
    public static partial class ScriptLocalization
    {
        /// <summary>
        /// Groups the three text fields for item 5200. The class name is the key prefix
        /// "Items/5200" with its slash turned into an underscore. Renaming the class or a property
        /// changes only the C# access path; the quoted key is what the lookup uses, so a typo in a
        /// key still compiles and fails only when read at runtime.
        /// </summary>
        public static class Items_5200
        {
            /// <summary>
            /// An expression-bodied getter has no backing field, so each read calls GetTranslation
            /// again and caches nothing. A caller that keeps the returned string keeps the text as
            /// it was at that read and won't see later changes made through the manager.
            /// </summary>
            public static string Description => LocalizationManager.GetTranslation("Items/5200/Description");
            /// <summary>
            /// The key is built as "Items/" + ID + "/" + field, giving "Items/5200/Flavor" here.
            /// The getter adds no fallback or null check, so whatever GetTranslation returns for an
            /// unresolved key reaches the caller unchanged.
            /// </summary>
            public static string Flavor => LocalizationManager.GetTranslation("Items/5200/Flavor");
            /// <summary>
            /// Name, Description and Flavor are three separate lookups. Code that shows all three
            /// for one item calls the manager three times.
            /// </summary>
            public static string Name => LocalizationManager.GetTranslation("Items/5200/Name");
        }
        /// <summary>
        /// Item IDs are not contiguous. After 5300 the list jumps to 9000, and an ID without a
        /// class here has no typed accessor.
        /// </summary>
        public static class Items_5300
        {
            public static string Description => LocalizationManager.GetTranslation("Items/5300/Description");
            public static string Flavor => LocalizationManager.GetTranslation("Items/5300/Flavor");
            public static string Name => LocalizationManager.GetTranslation("Items/5300/Name");
        }
        public static class Items_9000
        {
            /// <summary>
            /// Every item class repeats the same three members, differing only in the digits inside
            /// the key. Reading Items_9000.Description passes "Items/9000/Description".
            /// </summary>
            public static string Description => LocalizationManager.GetTranslation("Items/9000/Description");
            public static string Flavor => LocalizationManager.GetTranslation("Items/9000/Flavor");
            public static string Name => LocalizationManager.GetTranslation("Items/9000/Name");
        }
        /// <summary>
        /// The digits in the class name and those in the key are typed separately and nothing
        /// checks them against each other. A mismatch would return another item's text with no
        /// error.
        /// </summary>
        public static class Items_9001
        {
            public static string Description => LocalizationManager.GetTranslation("Items/9001/Description");
            public static string Flavor => LocalizationManager.GetTranslation("Items/9001/Flavor");
            public static string Name => LocalizationManager.GetTranslation("Items/9001/Name");
        }
        public static class Items_9004
        {
            /// <summary>
            /// After 9001 the IDs skip to 9004, so 9002 and 9003 have no accessor in this group.
            /// </summary>
            public static string Description => LocalizationManager.GetTranslation("Items/9004/Description");
            public static string Flavor => LocalizationManager.GetTranslation("Items/9004/Flavor");
            public static string Name => LocalizationManager.GetTranslation("Items/9004/Name");
        }
        public static class Items_9005
        {
            public static string Description => LocalizationManager.GetTranslation("Items/9005/Description");
            public static string Flavor => LocalizationManager.GetTranslation("Items/9005/Flavor");
            public static string Name => LocalizationManager.GetTranslation("Items/9005/Name");
        }
        public static class Items_9006
        {
            public static string Description => LocalizationManager.GetTranslation("Items/9006/Description");
            public static string Flavor => LocalizationManager.GetTranslation("Items/9006/Flavor");
            public static string Name => LocalizationManager.GetTranslation("Items/9006/Name");
        }
        public static class Items_9100
        {
            /// <summary>
            /// Items_9100.Description reads "Items/9100/Description". The same three-field pattern
            /// holds for every ID from 9100 on.
            /// </summary>
            public static string Description => LocalizationManager.GetTranslation("Items/9100/Description");
            public static string Flavor => LocalizationManager.GetTranslation("Items/9100/Flavor");
            public static string Name => LocalizationManager.GetTranslation("Items/9100/Name");
        }
        public static class Items_9101
        {
            public static string Description => LocalizationManager.GetTranslation("Items/9101/Description");
            public static string Flavor => LocalizationManager.GetTranslation("Items/9101/Flavor");
            public static string Name => LocalizationManager.GetTranslation("Items/9101/Name");
        }
        public static class Items_9200
        {
            public static string Description => LocalizationManager.GetTranslation("Items/9200/Description");
            public static string Flavor => LocalizationManager.GetTranslation("Items/9200/Flavor");
            public static string Name => LocalizationManager.GetTranslation("Items/9200/Name");
        }
        /// <summary>
        /// IDs 9250 to 9254 form a consecutive run, yet each is still its own class with literal
        /// keys rather than one indexed lookup. Adding 9255 means adding a class with all three
        /// keys.
        /// </summary>
        public static class Items_9250
        {
            public static string Description => LocalizationManager.GetTranslation("Items/9250/Description");
            public static string Flavor => LocalizationManager.GetTranslation("Items/9250/Flavor");
            public static string Name => LocalizationManager.GetTranslation("Items/9250/Name");
        }
        public static class Items_9251
        {
            public static string Description => LocalizationManager.GetTranslation("Items/9251/Description");
            public static string Flavor => LocalizationManager.GetTranslation("Items/9251/Flavor");
            public static string Name => LocalizationManager.GetTranslation("Items/9251/Name");
        }
        public static class Items_9252
        {
            public static string Description => LocalizationManager.GetTranslation("Items/9252/Description");
            public static string Flavor => LocalizationManager.GetTranslation("Items/9252/Flavor");
            public static string Name => LocalizationManager.GetTranslation("Items/9252/Name");
        }
        public static class Items_9253
        {
            public static string Description => LocalizationManager.GetTranslation("Items/9253/Description");
            public static string Flavor => LocalizationManager.GetTranslation("Items/9253/Flavor");
            /// <summary>
            /// Flavor for 9253 traces to the key "Items/9253/Flavor". No part of it is computed at
            /// runtime.
            /// </summary>
            public static string Name => LocalizationManager.GetTranslation("Items/9253/Name");
        }
        public static class Items_9254
        {
            public static string Description => LocalizationManager.GetTranslation("Items/9254/Description");
            public static string Flavor => LocalizationManager.GetTranslation("Items/9254/Flavor");
            public static string Name => LocalizationManager.GetTranslation("Items/9254/Name");
        }
        /// <summary>
        /// The 9300 run continues to 9302, the highest item ID in this group, and follows the same
        /// per-class layout.
        /// </summary>
        public static class Items_9300
        {
            public static string Description => LocalizationManager.GetTranslation("Items/9300/Description");
            public static string Flavor => LocalizationManager.GetTranslation("Items/9300/Flavor");
            public static string Name => LocalizationManager.GetTranslation("Items/9300/Name");
        }
        public static class Items_9301
        {
            public static string Description => LocalizationManager.GetTranslation("Items/9301/Description");
            public static string Flavor => LocalizationManager.GetTranslation("Items/9301/Flavor");
            public static string Name => LocalizationManager.GetTranslation("Items/9301/Name");
        }
        public static class Items_9302
        {
            /// <summary>
            /// Items_9302.Description ends the item classes. Any new ID is placed in key order
            /// before Parameters.
            /// </summary>
            public static string Description => LocalizationManager.GetTranslation("Items/9302/Description");
            public static string Flavor => LocalizationManager.GetTranslation("Items/9302/Flavor");
            public static string Name => LocalizationManager.GetTranslation("Items/9302/Name");
        }
        /// <summary>
        /// Holds flat keys under "Parameters/" with no deeper nesting, so each member maps to one
        /// key segment after the prefix. Keys whose segment starts with a dot are exposed with a
        /// leading underscore, because a dot can't appear in a C# identifier. The underscore exists
        /// only in the member name; the key keeps its dot.
        /// </summary>
        public static class Parameters
        {
            /// <summary>
            /// For example, _CREDITS_COLOR_TITLE reads "Parameters/.CREDITS_COLOR_TITLE". The
            /// eleven dot-prefixed keys sort before the plain ones because members are listed in
            /// ordinal key order, and '.' precedes letters.
            /// </summary>
            public static string _CREDITS_COLOR_TITLE => LocalizationManager.GetTranslation("Parameters/.CREDITS_COLOR_TITLE");
            public static string _DIALOGUE_COLOR_BAD => LocalizationManager.GetTranslation("Parameters/.DIALOGUE_COLOR_BAD");
            public static string _DIALOGUE_COLOR_GOOD => LocalizationManager.GetTranslation("Parameters/.DIALOGUE_COLOR_GOOD");
            public static string _DIALOGUE_COLOR_NEUTRAL => LocalizationManager.GetTranslation("Parameters/.DIALOGUE_COLOR_NEUTRAL");
            /// <summary>
            /// The property returns the string stored under "Parameters/.DISCORD_LOGO" as is. Any
            /// use of it, such as embedding it in other text, happens in the caller.
            /// </summary>
            public static string _DISCORD_LOGO => LocalizationManager.GetTranslation("Parameters/.DISCORD_LOGO");
            public static string _INPUT_MOUSELEFTCLICK => LocalizationManager.GetTranslation("Parameters/.INPUT_MOUSELEFTCLICK");
            public static string _INPUT_MOUSERIGHTCLICK => LocalizationManager.GetTranslation("Parameters/.INPUT_MOUSERIGHTCLICK");
            public static string _INPUT_MOUSEWHEEL => LocalizationManager.GetTranslation("Parameters/.INPUT_MOUSEWHEEL");
            public static string _STEAM_LOGO => LocalizationManager.GetTranslation("Parameters/.STEAM_LOGO");
            public static string _TOOLTIP_COLOR_ORB => LocalizationManager.GetTranslation("Parameters/.TOOLTIP_COLOR_ORB");
            public static string _TUTORIAL_COLOR_EMPHASIS => LocalizationManager.GetTranslation("Parameters/.TUTORIAL_COLOR_EMPHASIS");
            /// <summary>
            /// From here the keys have no dot, so member names equal the key segment exactly, as
            /// ADJACENT reads "Parameters/ADJACENT".
            /// </summary>
            public static string ADJACENT => LocalizationManager.GetTranslation("Parameters/ADJACENT");
            public static string ASHEN => LocalizationManager.GetTranslation("Parameters/ASHEN");
            /// <summary>
            /// ATTACK_RUNE and ATTACK_RUNES are separate keys with separate accessors. Nothing here
            /// chooses between them by count, so the caller decides which one to read.
            /// </summary>
            public static string ATTACK_RUNE => LocalizationManager.GetTranslation("Parameters/ATTACK_RUNE");
            public static string ATTACK_RUNES => LocalizationManager.GetTranslation("Parameters/ATTACK_RUNES");
            public static string BLEED => LocalizationManager.GetTranslation("Parameters/BLEED");
            public static string BURN => LocalizationManager.GetTranslation("Parameters/BURN");
            /// <summary>
            /// BURN_ACTION is its own key, not BURN with a suffix added at runtime. The two reads
            /// are independent lookups.
            /// </summary>
            public static string BURN_ACTION => LocalizationManager.GetTranslation("Parameters/BURN_ACTION");
            public static string CURSED => LocalizationManager.GetTranslation("Parameters/CURSED");
            public static string DAMAGE => LocalizationManager.GetTranslation("Parameters/DAMAGE");
            public static string DECAY => LocalizationManager.GetTranslation("Parameters/DECAY");
            public static string DEPLETED => LocalizationManager.GetTranslation("Parameters/DEPLETED");
            public static string EAGER => LocalizationManager.GetTranslation("Parameters/EAGER");
            public static string ETERNAL => LocalizationManager.GetTranslation("Parameters/ETERNAL");
            public static string EVERBOUND => LocalizationManager.GetTranslation("Parameters/EVERBOUND");
            public static string EXALTED => LocalizationManager.GetTranslation("Parameters/EXALTED");
            public static string EXHAUST => LocalizationManager.GetTranslation("Parameters/EXHAUST");
            public static string FRAGILE => LocalizationManager.GetTranslation("Parameters/FRAGILE");
            public static string GHOST => LocalizationManager.GetTranslation("Parameters/GHOST");
            public static string HOSTILE => LocalizationManager.GetTranslation("Parameters/HOSTILE");
            public static string IMMUTABLE => LocalizationManager.GetTranslation("Parameters/IMMUTABLE");
            public static string INFUSE => LocalizationManager.GetTranslation("Parameters/INFUSE");
            public static string INHERENT => LocalizationManager.GetTranslation("Parameters/INHERENT");
            public static string LOCKED => LocalizationManager.GetTranslation("Parameters/LOCKED");
            public static string MULTISTRIKE => LocalizationManager.GetTranslation("Parameters/MULTISTRIKE");
            public static string MUTATING => LocalizationManager.GetTranslation("Parameters/MUTATING");
            public static string NOREMOVAL => LocalizationManager.GetTranslation("Parameters/NOREMOVAL");
            public static string OBLITERATE => LocalizationManager.GetTranslation("Parameters/OBLITERATE");
            /// <summary>
            /// OVEREAGER and OVERPREPARED are distinct keys from EAGER and similar entries. No text
            /// here is derived from another entry.
            /// </summary>
            public static string OVEREAGER => LocalizationManager.GetTranslation("Parameters/OVEREAGER");
            public static string OVERPREPARED => LocalizationManager.GetTranslation("Parameters/OVERPREPARED");
            public static string PERSIST => LocalizationManager.GetTranslation("Parameters/PERSIST");
            public static string POWER => LocalizationManager.GetTranslation("Parameters/POWER");
            public static string PRIORITY => LocalizationManager.GetTranslation("Parameters/PRIORITY");
            public static string RESONATE => LocalizationManager.GetTranslation("Parameters/RESONATE");
            public static string RETAIN => LocalizationManager.GetTranslation("Parameters/RETAIN");
            public static string RUNEFADE => LocalizationManager.GetTranslation("Parameters/RUNEFADE");
            public static string RUNESTORM => LocalizationManager.GetTranslation("Parameters/RUNESTORM");
            public static string SHIELD => LocalizationManager.GetTranslation("Parameters/SHIELD");
            public static string SHIELD_BOOST => LocalizationManager.GetTranslation("Parameters/SHIELD_BOOST");
            /// <summary>
            /// SHIELD_RUNE and SHIELD_RUNES repeat the singular/plural split of the attack pair,
            /// and the caller picks the form again.
            /// </summary>
            public static string SHIELD_RUNE => LocalizationManager.GetTranslation("Parameters/SHIELD_RUNE");
            public static string SHIELD_RUNES => LocalizationManager.GetTranslation("Parameters/SHIELD_RUNES");
            public static string SMALL => LocalizationManager.GetTranslation("Parameters/SMALL");
            public static string SPREAD => LocalizationManager.GetTranslation("Parameters/SPREAD");
            public static string STATUS_FOCUS => LocalizationManager.GetTranslation("Parameters/STATUS_FOCUS");
            public static string STEADFAST => LocalizationManager.GetTranslation("Parameters/STEADFAST");
            /// <summary>
            /// TRANSFORM is the last Parameters key. A new parameter key needs a member here with
            /// its literal path, or it is reachable only by calling the manager directly.
            /// </summary>
            public static string TRANSFORM => LocalizationManager.GetTranslation("Parameters/TRANSFORM");
        }
        /// <summary>
        /// Each popup class groups the keys under one "Popups/&lt;name&gt;" path. Most expose a
        /// title and body read independently, so a popup that shows both does two lookups.
        /// </summary>
        public static class Popups_blueprints1
        {
            public static string body => LocalizationManager.GetTranslation("Popups/blueprints1/body");
            public static string title => LocalizationManager.GetTranslation("Popups/blueprints1/title");
        }
        public static class Popups_blueprints2
        {
            /// <summary>
            /// body, bodyALT and bodyController are three independent keys for the same popup. This
            /// class does no selecting, so the code showing the popup decides which variant to
            /// read.
            /// </summary>
            public static string body => LocalizationManager.GetTranslation("Popups/blueprints2/body");
            public static string bodyALT => LocalizationManager.GetTranslation("Popups/blueprints2/bodyALT");
            public static string bodyController => LocalizationManager.GetTranslation("Popups/blueprints2/bodyController");
            public static string title => LocalizationManager.GetTranslation("Popups/blueprints2/title");
        }
        public static class Popups_burn
        {
            public static string body => LocalizationManager.GetTranslation("Popups/burn/body");
            public static string title => LocalizationManager.GetTranslation("Popups/burn/title");
        }
        public static class Popups_cardsToPlay1
        {
            public static string body => LocalizationManager.GetTranslation("Popups/cardsToPlay1/body");
            public static string title => LocalizationManager.GetTranslation("Popups/cardsToPlay1/title");
        }
        /// <summary>
        /// Unlike most popup classes, this one has a single member and no title or body. Its key is
        /// "Popups/characters/sigilwrightUnlocked".
        /// </summary>
        public static class Popups_characters
        {
            public static string sigilwrightUnlocked => LocalizationManager.GetTranslation("Popups/characters/sigilwrightUnlocked");
        }
        /// <summary>
        /// This popup has only a title key, so there is no body accessor to read here.
        /// </summary>
        public static class Popups_charUnlockGlass
        {
            public static string title => LocalizationManager.GetTranslation("Popups/charUnlockGlass/title");
        }
        public static class Popups_enemyMoonDefeated
        {
            public static string body => LocalizationManager.GetTranslation("Popups/enemyMoonDefeated/body");
            public static string title => LocalizationManager.GetTranslation("Popups/enemyMoonDefeated/title");
        }
        public static class Popups_fragile1
        {
            public static string body => LocalizationManager.GetTranslation("Popups/fragile1/body");
            public static string title => LocalizationManager.GetTranslation("Popups/fragile1/title");
        }
        public static class Popups_ghost1
        {
            public static string body => LocalizationManager.GetTranslation("Popups/ghost1/body");
            public static string title => LocalizationManager.GetTranslation("Popups/ghost1/title");
        }
        /// <summary>
        /// Numbered popups such as ghost1 and ghost2 are distinct keys. The digit is part of the
        /// key text, and nothing here orders or chains them.
        /// </summary>
        public static class Popups_ghost2
        {
            public static string body => LocalizationManager.GetTranslation("Popups/ghost2/body");
            public static string title => LocalizationManager.GetTranslation("Popups/ghost2/title");
        }
        /// <summary>
        /// ghostWithTurnStart1 and ghostWithTurnStart2 are separate key paths from ghost1 and
        /// ghost2. Each class reads only its own path.
        /// </summary>
        public static class Popups_ghostWithTurnStart1
        {
            public static string body => LocalizationManager.GetTranslation("Popups/ghostWithTurnStart1/body");
            public static string title => LocalizationManager.GetTranslation("Popups/ghostWithTurnStart1/title");
        }
        public static class Popups_ghostWithTurnStart2
        {
            public static string body => LocalizationManager.GetTranslation("Popups/ghostWithTurnStart2/body");
            public static string title => LocalizationManager.GetTranslation("Popups/ghostWithTurnStart2/title");
        }
        public static class Popups_infernal
        {
            public static string body => LocalizationManager.GetTranslation("Popups/infernal/body");
            public static string title => LocalizationManager.GetTranslation("Popups/infernal/title");
        }
        public static class Popups_multiAttack1
        {
            public static string body => LocalizationManager.GetTranslation("Popups/multiAttack1/body");
            public static string title => LocalizationManager.GetTranslation("Popups/multiAttack1/title");
        }
        public static class Popups_multiAttack2
        {
            public static string body => LocalizationManager.GetTranslation("Popups/multiAttack2/body");
            public static string title => LocalizationManager.GetTranslation("Popups/multiAttack2/title");
        }
        public static class Popups_persist1
        {
            public static string body => LocalizationManager.GetTranslation("Popups/persist1/body");
            public static string title => LocalizationManager.GetTranslation("Popups/persist1/title");
        }
        public static class Popups_persist2
        {
            public static string body => LocalizationManager.GetTranslation("Popups/persist2/body");
            public static string title => LocalizationManager.GetTranslation("Popups/persist2/title");
        }
        /// <summary>
        /// rotation1 offers body and bodyController but no bodyALT. A caller that asks for an ALT
        /// variant finds no member here.
        /// </summary>
        public static class Popups_rotation1
        {
            public static string body => LocalizationManager.GetTranslation("Popups/rotation1/body");
            public static string bodyController => LocalizationManager.GetTranslation("Popups/rotation1/bodyController");
            public static string title => LocalizationManager.GetTranslation("Popups/rotation1/title");
        }
        /// <summary>
        /// spendGem is the last popup class. Its title and body follow the same two-key pattern as
        /// most entries above.
        /// </summary>
        public static class Popups_spendGem
        {
            public static string body => LocalizationManager.GetTranslation("Popups/spendGem/body");
            public static string title => LocalizationManager.GetTranslation("Popups/spendGem/title");
        }
        /// <summary>
        /// Mixes PascalCase keys with two lowercase ones, locked and not_encountered. Member names
        /// copy the key text exactly, including case, and C# identifiers are case-sensitive, so
        /// callers must match that casing.
        /// </summary>
        public static class Segments
        {
            public static string BuffDamageWhileOnBoard => LocalizationManager.GetTranslation("Segments/BuffDamageWhileOnBoard");
            public static string BuffStatusWhileOnBoard => LocalizationManager.GetTranslation("Segments/BuffStatusWhileOnBoard");
            public static string CantBeRemoved => LocalizationManager.GetTranslation("Segments/CantBeRemoved");
            public static string ConvertStatusWhileOnBoard => LocalizationManager.GetTranslation("Segments/ConvertStatusWhileOnBoard");
            public static string GainDustEffect => LocalizationManager.GetTranslation("Segments/GainDustEffect");
            public static string ReduceBossDamageWhileOnBoard => LocalizationManager.GetTranslation("Segments/ReduceBossDamageWhileOnBoard");
            public static string ReduceShieldWhileOnBoard => LocalizationManager.GetTranslation("Segments/ReduceShieldWhileOnBoard");
            public static string RemoveAshSigils => LocalizationManager.GetTranslation("Segments/RemoveAshSigils");
            /// <summary>
            /// ReplaceAllTiles, ReplaceAllTilesWithDefault and ReplaceAllTiles_ShieldToAttack are
            /// three unrelated keys that happen to share a prefix. An underscore inside a member
            /// name here is part of the key itself, not a path separator.
            /// </summary>
            public static string ReplaceAllTiles => LocalizationManager.GetTranslation("Segments/ReplaceAllTiles");
            public static string ReplaceAllTilesWithDefault => LocalizationManager.GetTranslation("Segments/ReplaceAllTilesWithDefault");
            public static string ReplaceAllTiles_ShieldToAttack => LocalizationManager.GetTranslation("Segments/ReplaceAllTiles_ShieldToAttack");
            public static string TransformCard => LocalizationManager.GetTranslation("Segments/TransformCard");
            /// <summary>
            /// The lowercase keys sort after TransformCard because the ordering is ordinal, with
            /// uppercase letters before lowercase ones.
            /// </summary>
            public static string locked => LocalizationManager.GetTranslation("Segments/locked");
            public static string not_encountered => LocalizationManager.GetTranslation("Segments/not_encountered");
        }
        /// <summary>
        /// Keys nested deeper under "Segments/" become classes that join every path part with
        /// underscores. The classes are siblings inside ScriptLocalization, not nested inside one
        /// another.
        /// </summary>
        public static class Segments_AddAttributesOnBoard
        {
            public static string NoRestriction => LocalizationManager.GetTranslation("Segments/AddAttributesOnBoard/NoRestriction");
            public static string RequireMatch => LocalizationManager.GetTranslation("Segments/AddAttributesOnBoard/RequireMatch");
        }
        public static class Segments_AddAttributesOnBoard_RequireTriggerType
        {
            /// <summary>
            /// "Segments/AddAttributesOnBoard/RequireTriggerType/All" is reached as
            /// Segments_AddAttributesOnBoard_RequireTriggerType.All, four path parts folded into
            /// one class name plus the member.
            /// </summary>
            public static string All => LocalizationManager.GetTranslation("Segments/AddAttributesOnBoard/RequireTriggerType/All");
            public static string Other => LocalizationManager.GetTranslation("Segments/AddAttributesOnBoard/RequireTriggerType/Other");
        }
        /// <summary>
        /// NoRestriction and RequireMatch also appear in Segments_AddAttributesOnBoard with the
        /// same member names but different keys. The class a caller goes through decides which text
        /// comes back.
        /// </summary>
        public static class Segments_AddAttributesOnBoard_Targeted
        {
            public static string NoRestriction => LocalizationManager.GetTranslation("Segments/AddAttributesOnBoard/Targeted/NoRestriction");
            public static string RequireMatch => LocalizationManager.GetTranslation("Segments/AddAttributesOnBoard/Targeted/RequireMatch");
        }
        /// <summary>
        /// Many and Single here are leaf keys in their own right. "Segments/AddCardHand/Many" and
        /// "Segments/AddCardHand/Many/Inherit" are looked up separately, and neither text is built
        /// from the other.
        /// </summary>
        public static class Segments_AddCardHand
        {
            public static string Many => LocalizationManager.GetTranslation("Segments/AddCardHand/Many");
            /// <summary>
            /// MultiCard2 and MultiCard3 are fixed keys for those two counts only. Other counts
            /// have no matching accessor in this class.
            /// </summary>
            public static string MultiCard2 => LocalizationManager.GetTranslation("Segments/AddCardHand/MultiCard2");
            public static string MultiCard3 => LocalizationManager.GetTranslation("Segments/AddCardHand/MultiCard3");
            public static string PreviouslyExhausted => LocalizationManager.GetTranslation("Segments/AddCardHand/PreviouslyExhausted");
            public static string Single => LocalizationManager.GetTranslation("Segments/AddCardHand/Single");
        }
        /// <summary>
        /// Holds the deeper key under Many. Its single member, Inherit, is reached as
        /// Segments_AddCardHand_Many.Inherit.
        /// </summary>
        public static class Segments_AddCardHand_Many
        {
            public static string Inherit => LocalizationManager.GetTranslation("Segments/AddCardHand/Many/Inherit");
        }
        public static class Segments_AddCardHand_Single
        {
            public static string Inherit => LocalizationManager.GetTranslation("Segments/AddCardHand/Single/Inherit");
        }
        /// <summary>
        /// HandCard lives one level below "SingleCopy", a path segment that has no leaf key of its
        /// own among these members.
        /// </summary>
        public static class Segments_AddCardHand_SingleCopy
        {
            public static string HandCard => LocalizationManager.GetTranslation("Segments/AddCardHand/SingleCopy/HandCard");
        }
        /// <summary>
        /// FragileInPlay and SigilSize are separate keys under the SmartNumber path. This class
        /// only returns their text; any number substituted into it comes from elsewhere.
        /// </summary>
        public static class Segments_AddCardHand_SmartNumber
        {
            public static string FragileInPlay => LocalizationManager.GetTranslation("Segments/AddCardHand/SmartNumber/FragileInPlay");
            public static string SigilSize => LocalizationManager.GetTranslation("Segments/AddCardHand/SmartNumber/SigilSize");
        }
        /// <summary>
        /// Has Many and Single like Segments_AddCardHand but under the "Segments/AddCardPile"
        /// prefix. These two are the only keys with accessors under that prefix here.
        /// </summary>
        public static class Segments_AddCardPile
        {
            public static string Many => LocalizationManager.GetTranslation("Segments/AddCardPile/Many");
            public static string Single => LocalizationManager.GetTranslation("Segments/AddCardPile/Single");
        }
    }
}
