/*
 * Exposes localized display strings for enemy names, text-formatting fragments, enemy intents and
 * items as static properties, grouped into nested static classes of ScriptLocalization. Every
 * property getter passes one fixed key string and the same fixed list of further arguments to
 * LocalizationManager.GetTranslation and returns that result directly. No state is kept here and
 * nothing is cached, so each read performs a new lookup, and callers may read any property at any
 * time and in any order. Each nested class name mirrors its key, with the first underscore
 * standing for the slash after the category. The property name then supplies the last key segment.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        /// <summary>
        /// Callers reach each entry as ScriptLocalization.Enemies_impervious_gainStrength.Name,
        /// since the nested class is static and cannot be instantiated. Only the first underscore
        /// in the class name corresponds to a slash in the key, so this class reads
        /// "Enemies/impervious_gainStrength/Name" and keeps the later underscore as written.
        /// Renaming the class does not change the key, and editing the key string does not change
        /// how callers reach it. The two must be kept in step by hand.
        /// </summary>
        public static class Enemies_impervious_gainStrength 
        { 
            /// <summary>
            /// The getter has no backing field, so every read calls GetTranslation again and
            /// returns whatever it gives at that moment. A caller that stores the returned string
            /// keeps that one value until it reads the property again. The arguments after the key
            /// are literal and identical in every accessor of this file, so only the key string
            /// tells one property from another.
            /// </summary>
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/impervious_gainStrength/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// A term without inner underscores still yields a three-segment key, because "/Name" is
        /// appended after it. This one reads "Enemies/loseGhost/Name".
        /// </summary>
        public static class Enemies_loseGhost 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/loseGhost/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// Enemies_multihit_Medium and Enemies_multihit_Small are separate terms with separate
        /// keys. The size word is part of the key text, and no code here falls back from one size
        /// to the other. Key capitalization also varies across entries (multihit_Medium here,
        /// clogger_medium below), and nothing here normalizes case, so any edit must keep the exact
        /// casing of the key it targets.
        /// </summary>
        public static class Enemies_multihit_Medium 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/multihit_Medium/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Enemies_multihit_Small 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/multihit_Small/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// The key text is an ordinary string literal, so the compiler does not check it against
        /// any term list. A mistyped key such as "Enemies/placer_antishield_smal/Name" still builds
        /// and only shows its effect when the property is read.
        /// </summary>
        public static class Enemies_placer_antishield_small 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placer_antishield_small/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// The three blocker entries need three distinct class names. A nested class here is not
        /// partial, so declaring the same nested name in another partial declaration of
        /// ScriptLocalization fails to compile as a duplicate definition.
        /// </summary>
        public static class Enemies_placer_blocker_sizeIncreasing 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placer_blocker_sizeIncreasing/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Enemies_placer_blocker_small 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placer_blocker_small/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// Nothing here links spreading, small and sizeIncreasing to one another. Each is an
        /// independent term whose translation is looked up on its own.
        /// </summary>
        public static class Enemies_placer_blocker_spreading 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placer_blocker_spreading/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// Like every Enemies_ class in this file, this one offers only Name. Reading any other
        /// text for this enemy needs a further property with its own key in the same shape, for
        /// example ending in "/Description".
        /// </summary>
        public static class Enemies_placer_centerRemoval 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placer_centerRemoval/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Enemies_placer_clogger_medium 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placer_clogger_medium/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Enemies_placer_clogger_small 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placer_clogger_small/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Enemies_placer_debuffCardAttack_Medium 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placer_debuffCardAttack_Medium/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Enemies_placer_decayPause_Medium 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placer_decayPause_Medium/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// Underscores inside the term stay literal.
        /// "Enemies/placer_directDamage_overlap_small/Name" has three slash-separated segments, not
        /// five, even though the class name holds four underscores.
        /// </summary>
        public static class Enemies_placer_directDamage_overlap_small 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placer_directDamage_overlap_small/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Enemies_placer_directDamage_small 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placer_directDamage_small/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Enemies_placer_spreadDiscard_Medium 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placer_spreadDiscard_Medium/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// The shorter key "Enemies/placerFull_giveLock_Medium/Name" and the suffixed keys of the
        /// two classes that follow are unrelated lookups. A term that lacks a translation is
        /// handled however GetTranslation handles it, and never by reading this shorter key
        /// instead.
        /// </summary>
        public static class Enemies_placerFull_giveLock_Medium 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placerFull_giveLock_Medium/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// The _Fighter suffix belongs to the term itself, so the key is
        /// "Enemies/placerFull_giveLock_Medium_Fighter/Name". No segment is added for the suffix.
        /// </summary>
        public static class Enemies_placerFull_giveLock_Medium_Fighter 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placerFull_giveLock_Medium_Fighter/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// The _Locker variant works the same way, with its own key ending in
        /// "giveLock_Medium_Locker/Name".
        /// </summary>
        public static class Enemies_placerFull_giveLock_Medium_Locker 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placerFull_giveLock_Medium_Locker/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// The capital G in GivePersist differs from giveLock and giveStrength nearby. The key is
        /// passed exactly as written, so it must match the term's spelling character for character.
        /// </summary>
        public static class Enemies_placerFull_GivePersist_Medium 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placerFull_GivePersist_Medium/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// This term has no size suffix, so its key ends "placerFull_giveStrength/Name". No default
        /// size is appended.
        /// </summary>
        public static class Enemies_placerFull_giveStrength 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placerFull_giveStrength/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Enemies_placerFull_infuseWithShape_Medium 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placerFull_infuseWithShape_Medium/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Enemies_placerFull_spreadOverlapping_Medium 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/placerFull_spreadOverlapping_Medium/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// The term runeEater sits directly after the category: "Enemies/runeEater/Name".
        /// </summary>
        public static class Enemies_runeEater 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/runeEater/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// The three selfBuff_strength entries (medium, small, verySmall) follow. Each getter is a
        /// separate lookup, so showing all three names costs three GetTranslation calls.
        /// </summary>
        public static class Enemies_selfBuff_strength_medium 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/selfBuff_strength_medium/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Enemies_selfBuff_strength_small 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/selfBuff_strength_small/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Enemies_selfBuff_strength_verySmall 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/selfBuff_strength_verySmall/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// The key "Enemies/simpleSmall/Name" joins both words in one camel-case term, unlike
        /// multihit_Small. A key cannot be derived from a size word alone.
        /// </summary>
        public static class Enemies_simpleSmall 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/simpleSmall/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Enemies_smallImpervious 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/smallImpervious/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// This is another single-word term. Its key is "Enemies/timeBomb/Name".
        /// </summary>
        public static class Enemies_timeBomb 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/timeBomb/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// "Enemies/tutorial/Name" is looked up like any other entry. Nothing here treats it
        /// differently from the rest.
        /// </summary>
        public static class Enemies_tutorial 
        { 
            public static string Name { get { return LocalizationManager.GetTranslation("Enemies/tutorial/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// Unlike the Enemies_ and Intent_ groups, Formatting keys have only two segments. The
        /// property name follows "Formatting/" directly, so CardTitleStart reads
        /// "Formatting/CardTitleStart" with no "/Name" at the end.
        /// </summary>
        public static class Formatting 
        { 
            /// <summary>
            /// Start and End properties are paired by name only. Each half is a separate lookup, so
            /// text wrapped between them needs two reads, and a translation changed for one key
            /// leaves its partner as it was.
            /// </summary>
            public static string CardPackNameEnd { get { return LocalizationManager.GetTranslation("Formatting/CardPackNameEnd", true, 0, true, true, null, null, true); } }
            public static string CardPackNameStart { get { return LocalizationManager.GetTranslation("Formatting/CardPackNameStart", true, 0, true, true, null, null, true); } }
            public static string CardTitleEnd { get { return LocalizationManager.GetTranslation("Formatting/CardTitleEnd", true, 0, true, true, null, null, true); } }
            public static string CardTitleStart { get { return LocalizationManager.GetTranslation("Formatting/CardTitleStart", true, 0, true, true, null, null, true); } }
            /// <summary>
            /// Display, HealthText and ScreenRes are single strings with no Start/End partner.
            /// Their key is the category plus the property name.
            /// </summary>
            public static string Display { get { return LocalizationManager.GetTranslation("Formatting/Display", true, 0, true, true, null, null, true); } }
            public static string EmphasisEnd { get { return LocalizationManager.GetTranslation("Formatting/EmphasisEnd", true, 0, true, true, null, null, true); } }
            public static string EmphasisStart { get { return LocalizationManager.GetTranslation("Formatting/EmphasisStart", true, 0, true, true, null, null, true); } }
            public static string HealthText { get { return LocalizationManager.GetTranslation("Formatting/HealthText", true, 0, true, true, null, null, true); } }
            /// <summary>
            /// The underscore in RichPresence_Menu is part of a property name, not of a nested
            /// class. It adds no key segment and appears unchanged in
            /// "Formatting/RichPresence_Menu".
            /// </summary>
            public static string RichPresence_Menu { get { return LocalizationManager.GetTranslation("Formatting/RichPresence_Menu", true, 0, true, true, null, null, true); } }
            public static string ScreenRes { get { return LocalizationManager.GetTranslation("Formatting/ScreenRes", true, 0, true, true, null, null, true); } }
            /// <summary>
            /// SelectionPromptLineTwoStart and SelectionPromptLineTwoEnd are listed
            /// End-before-Start, matching the alphabetical order of the whole class. Declaration
            /// order has no effect on the lookups.
            /// </summary>
            public static string SelectionPromptLineTwoEnd { get { return LocalizationManager.GetTranslation("Formatting/SelectionPromptLineTwoEnd", true, 0, true, true, null, null, true); } }
            public static string SelectionPromptLineTwoStart { get { return LocalizationManager.GetTranslation("Formatting/SelectionPromptLineTwoStart", true, 0, true, true, null, null, true); } }
            public static string SkipTextEnd { get { return LocalizationManager.GetTranslation("Formatting/SkipTextEnd", true, 0, true, true, null, null, true); } }
            public static string SkipTextStart { get { return LocalizationManager.GetTranslation("Formatting/SkipTextStart", true, 0, true, true, null, null, true); } }
            /// <summary>
            /// StageEventTextStart and StageEventTextEnd follow the same pairing as the other
            /// fragments. The two keys differ only in their final word.
            /// </summary>
            public static string StageEventTextEnd { get { return LocalizationManager.GetTranslation("Formatting/StageEventTextEnd", true, 0, true, true, null, null, true); } }
            public static string StageEventTextStart { get { return LocalizationManager.GetTranslation("Formatting/StageEventTextStart", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// Each Intent_ class carries two properties whose keys differ only in the last segment,
        /// "Intent/Attack/Description" and "Intent/Attack/Name". Showing both costs two
        /// GetTranslation calls.
        /// </summary>
        public static class Intent_Attack 
        {
            /// <summary>
            /// Description is declared before Name, but that order does not matter. Each getter
            /// runs only when it is read, independently of the other.
            /// </summary>
            public static string Description { get { return LocalizationManager.GetTranslation("Intent/Attack/Description", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Intent/Attack/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// Intent_Buff follows the same two-key shape under "Intent/Buff/".
        /// </summary>
        public static class Intent_Buff 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Intent/Buff/Description", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Intent/Buff/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// Card and Cast are separate intents with separate keys. Neither key builds on the other.
        /// </summary>
        public static class Intent_Card 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Intent/Card/Description", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Intent/Card/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Intent_Cast 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Intent/Cast/Description", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Intent/Cast/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Intent_Heal 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Intent/Heal/Description", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Intent/Heal/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// The Moon intent uses keys "Intent/Moon/Description" and "Intent/Moon/Name", with the
        /// same fixed arguments as every other accessor.
        /// </summary>
        public static class Intent_Moon 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Intent/Moon/Description", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Intent/Moon/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// Recovering and Stunned are independent terms. Reading one never triggers a lookup of the
        /// other.
        /// </summary>
        public static class Intent_Recovering 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Intent/Recovering/Description", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Intent/Recovering/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Intent_Stunned 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Intent/Stunned/Description", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Intent/Stunned/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// The Summon intent keys live under "Intent/Summon/". As elsewhere, the class name's
        /// single underscore maps to the slash.
        /// </summary>
        public static class Intent_Summon 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Intent/Summon/Description", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Intent/Summon/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// Intent_Unknown is an ordinary entry with its own keys. Nothing here selects it
        /// automatically when another intent's term has no translation.
        /// </summary>
        public static class Intent_Unknown 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Intent/Unknown/Description", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Intent/Unknown/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// Items and the numbered Items_ classes are sibling nested classes, not nested in one
        /// another. Items.RunestoneAlt maps to "Items/RunestoneAlt", with no id segment, so it is
        /// not tied to any numbered item.
        /// </summary>
        public static class Items 
        { 
            public static string RunestoneAlt { get { return LocalizationManager.GetTranslation("Items/RunestoneAlt", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// C# identifiers cannot start with a digit, so numeric item ids are reached through the
        /// Items_ prefix, and Items_0 reads keys under "Items/0/". The id appears in the class name
        /// and again in each key, and both must change together if an item is renumbered.
        /// </summary>
        public static class Items_0 
        {
            /// <summary>
            /// Description, Flavor and Name are three independent lookups. Code that shows all
            /// three for one item calls GetTranslation three times each time it reads them.
            /// </summary>
            public static string Description { get { return LocalizationManager.GetTranslation("Items/0/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/0/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/0/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// The ids are not contiguous (0, 2000, 2001, 2002, 2100, 3000 and so on), so no arithmetic
        /// turns an id into a class. Code that starts from a numeric id has to map it itself, or
        /// build a key of the form "Items/2000/Name" and pass it to GetTranslation directly.
        /// </summary>
        public static class Items_2000 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/2000/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/2000/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/2000/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_2001 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/2001/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/2001/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/2001/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_2002 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/2002/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/2002/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/2002/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// Items_2100 has the same three properties, with keys under "Items/2100/".
        /// </summary>
        public static class Items_2100 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/2100/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/2100/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/2100/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// The 3000-range entries from here on keep the Description, Flavor and Name shape. Only
        /// the id inside the class name and keys changes.
        /// </summary>
        public static class Items_3000 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3000/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3000/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3000/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_3300 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3300/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3300/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3300/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_3301 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3301/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3301/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3301/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_3302 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3302/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3302/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3302/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_3303 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3303/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3303/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3303/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// For Items_3400, the three keys are "Items/3400/Description", "Items/3400/Flavor" and
        /// "Items/3400/Name".
        /// </summary>
        public static class Items_3400 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3400/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3400/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3400/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_3401 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3401/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3401/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3401/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_3402 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3402/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3402/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3402/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_3403 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3403/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3403/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3403/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_3405 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3405/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3405/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3405/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_3406 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3406/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3406/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3406/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_3407 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3407/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3407/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3407/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_3408 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3408/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3408/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3408/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_3409 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3409/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3409/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3409/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_3500 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3500/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3500/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3500/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// Items_3600, Items_3610 and Items_3620 step by ten, while Items_3400 to Items_3409 step
        /// by one. Id spacing follows no fixed rule that code could rely on.
        /// </summary>
        public static class Items_3600 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3600/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3600/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3600/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_3610 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3610/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3610/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3610/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_3620 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3620/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3620/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3620/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_3700 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/3700/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/3700/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/3700/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// The 4000-range entries follow, each reading its own "Items/&lt;id&gt;/" keys.
        /// </summary>
        public static class Items_4000 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/4000/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/4000/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/4000/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_4001 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/4001/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/4001/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/4001/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_4002 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/4002/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/4002/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/4002/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_4003 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/4003/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/4003/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/4003/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_4010 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/4010/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/4010/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/4010/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_4020 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/4020/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/4020/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/4020/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// Items_4100 to Items_4102 follow the same pattern under "Items/4100/" to "Items/4102/".
        /// </summary>
        public static class Items_4100 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/4100/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/4100/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/4100/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_4101 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/4101/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/4101/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/4101/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_4102 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/4102/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/4102/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/4102/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// Items_4200 offers only Description and Name, with no Flavor property. Code that reads
        /// Flavor for every numbered item through these classes cannot do so for this one.
        /// </summary>
        public static class Items_4200 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/4200/Description", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/4200/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// The 5000-range entries return to the full three-property shape.
        /// </summary>
        public static class Items_5000 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/5000/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/5000/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/5000/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_5010 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/5010/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/5010/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/5010/Name", true, 0, true, true, null, null, true); } }
        }

        public static class Items_5100 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/5100/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/5100/Flavor", true, 0, true, true, null, null, true); } }
            public static string Name { get { return LocalizationManager.GetTranslation("Items/5100/Name", true, 0, true, true, null, null, true); } }
        }

        /// <summary>
        /// Items_5101 is the last numbered item class here and reads keys under "Items/5101/".
        /// </summary>
        public static class Items_5101 
        {
            public static string Description { get { return LocalizationManager.GetTranslation("Items/5101/Description", true, 0, true, true, null, null, true); } }
            public static string Flavor { get { return LocalizationManager.GetTranslation("Items/5101/Flavor", true, 0, true, true, null, null, true); } }
            /// <summary>
            /// As in every accessor here, the result goes straight to the caller with no null or
            /// empty check. Whatever GetTranslation returns for a term it cannot resolve reaches
            /// the caller unchanged.
            /// </summary>
            public static string Name { get { return LocalizationManager.GetTranslation("Items/5101/Name", true, 0, true, true, null, null, true); } }
        }
    }
}
