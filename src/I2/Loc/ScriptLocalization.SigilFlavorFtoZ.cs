/*
 * Exposes fixed-key lookups for two groups of localized text as static read-only properties nested
 * under ScriptLocalization. Each getter passes a literal term to
 * LocalizationManager.GetTranslation and returns the result unchanged. Each term is the enclosing
 * nested class name, a slash, then the property name verbatim, so callers write
 * ScriptLocalization.SigilFlavor.frenzy instead of the raw string "SigilFlavor/frenzy". No getter
 * keeps state or caches anything, so every read performs a new lookup in whatever language is
 * active at that moment. All three classes are partial, so other files can add members to the same
 * groups.
 */
namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        public static partial class SigilFlavor
        {
            /// <summary>
            /// Members are ordered by ordinal string comparison, where every uppercase letter sorts
            /// before every lowercase one and underscore (95) falls between the two. Placing a new
            /// member by that rule keeps this long list easy to scan. For example, fortify comes
            /// before fracture because 'o' (111) precedes 'r' (114) at the third letter.
            /// </summary>
            public static string fortify
            {
                get
                {
                    // The term string is the only link to the localization data. Renaming the
                    // property leaves this key untouched, and a change to the key must be matched
                    // by the same change in the term data. The compiler checks neither.
                    return LocalizationManager.GetTranslation("SigilFlavor/fortify", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// fracture precedes fragmentationRite because both share "fra" and then 'c' (99) comes
            /// before 'g' (103).
            /// </summary>
            public static string fracture
            {
                get
                {
                    // The trailing arguments true, 0, true, true, null, null, true are positional
                    // and identical in every getter in this file. Changing one getter's list makes
                    // that single entry behave differently from its neighbours, so a change meant
                    // for all entries has to be made in each call.
                    return LocalizationManager.GetTranslation("SigilFlavor/fracture", true, 0, true, true, null, null, true);
                }
            }

            public static string fragmentationRite
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/fragmentationRite", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// frenzy sorts after fragmentationRite because after "fr" the letters are 'a' (97) and
            /// 'e' (101). It precedes fromTheAshes because 'e' (101) is below 'o' (111) at that
            /// same position.
            /// </summary>
            public static string frenzy
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/frenzy", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The capitals inside a camelCase name are carried into the key as written, so
            /// fromTheAshes yields the term text "fromTheAshes" after the slash, with no spaces or
            /// separators added between the words.
            /// </summary>
            public static string fromTheAshes
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/fromTheAshes", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// Being static, this property and every sibling can be read without an instance. The
            /// nested class itself cannot be instantiated, so access is always written through the
            /// class path, as in ScriptLocalization.SigilFlavor.galvanize.
            /// </summary>
            public static string galvanize
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/galvanize", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// ghostform sorts after galvanize because 'h' (104) is above 'a' (97) at the second
            /// letter. It sorts before the glass-prefixed members because 'h' is below 'l' (108).
            /// </summary>
            public static string ghostform
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/ghostform", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// Begins a run of members sharing the glass prefix, from glassAccumulator to
            /// glassVault. Ordinal sorting keeps common prefixes together, so the run stays
            /// contiguous, and a new glass-prefixed member belongs inside it, ordered by the letter
            /// after the prefix.
            /// </summary>
            public static string glassAccumulator
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/glassAccumulator", true, 0, true, true, null, null, true);
                }
            }

            public static string glassBarb
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/glassBarb", true, 0, true, true, null, null, true);
                }
            }

            public static string glassCannon
            {
                get
                {
                    // Within the glass run, the capital after the prefix decides the order:
                    // glassBarb (B, 66) comes before glassCannon (C, 67). Between glassCannon and
                    // glassConduit, 'a' (97) before 'o' (111) settles the order.
                    return LocalizationManager.GetTranslation("SigilFlavor/glassCannon", true, 0, true, true, null, null, true);
                }
            }

            public static string glassConduit
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/glassConduit", true, 0, true, true, null, null, true);
                }
            }

            public static string glassNova
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/glassNova", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// glassOssuary sits after glassNova because 'O' (79) follows 'N' (78). ossuaryShard
            /// further down is filed under o, because sorting looks only at the leading characters.
            /// </summary>
            public static string glassOssuary
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/glassOssuary", true, 0, true, true, null, null, true);
                }
            }

            public static string glassResonator
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/glassResonator", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// glassVault closes the glass run because 'V' (86) is the highest capital after the
            /// prefix. glimpseBehond follows it because 'i' (105) exceeds 'a' (97) at the third
            /// letter.
            /// </summary>
            public static string glassVault
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/glassVault", true, 0, true, true, null, null, true);
                }
            }

            public static string glimpseBehond
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/glimpseBehond", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// glimpseBehond precedes glimpseOfDawn because, after the shared "glimpse", 'B' (66)
            /// is lower than 'O' (79).
            /// </summary>
            public static string glimpseOfDawn
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/glimpseOfDawn", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// grapeshot, gravelShard and grimIncantation are ordered by their third and fourth
            /// letters. "grap" comes before "grav" because 'p' (112) precedes 'v' (118), and both
            /// come before "gri" because 'a' (97) precedes 'i' (105).
            /// </summary>
            public static string grapeshot
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/grapeshot", true, 0, true, true, null, null, true);
                }
            }

            public static string gravelShard
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/gravelShard", true, 0, true, true, null, null, true);
                }
            }

            public static string grimIncantation
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/grimIncantation", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// hailOfStars and the handfulOf members share only "ha". After that, 'i' (105) before
            /// 'n' (110) puts hailOfStars first.
            /// </summary>
            public static string hailOfStars
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/hailOfStars", true, 0, true, true, null, null, true);
                }
            }

            public static string handfulOfGravel
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/handfulOfGravel", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The three handfulOf members are told apart by the capital after the shared prefix: G
            /// (71), H (72) and S (83) give the order Gravel, Handfuls, Shards.
            /// </summary>
            public static string handfulOfHandfuls
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/handfulOfHandfuls", true, 0, true, true, null, null, true);
                }
            }

            public static string handfulOfShards
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/handfulOfShards", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// There is no setter, so assigning to hone or any sibling is a compile error. The
            /// returned text can only change through the localization data or the active language.
            /// </summary>
            public static string hone
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/hone", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// A misspelled property name in calling code fails to compile, but a misspelled key
            /// inside this getter compiles and only shows up when the text is looked up. The key
            /// literal therefore needs the closer check when editing.
            /// </summary>
            public static string ichorShield
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/ichorShield", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// imbue precedes the in- members because 'm' (109) is below 'n' (110) at the second
            /// letter. Those members then sort as infuriate, intensify, invokeTheSkies by 'f'
            /// (102), 't' (116) and 'v' (118).
            /// </summary>
            public static string imbue
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/imbue", true, 0, true, true, null, null, true);
                }
            }

            public static string infuriate
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/infuriate", true, 0, true, true, null, null, true);
                }
            }

            public static string intensify
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/intensify", true, 0, true, true, null, null, true);
                }
            }

            public static string invokeTheSkies
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/invokeTheSkies", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// Because the classes are partial, another file can declare more members of
            /// SigilFlavor. Declaring a second property named iridescence, or any other name
            /// already used, in another part is a compile error rather than an override.
            /// </summary>
            public static string iridescence
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/iridescence", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// keystone returns the lookup result directly, with no trimming or formatting of its
            /// own. Whatever text the lookup produces reaches the caller exactly as the lookup
            /// leaves it.
            /// </summary>
            public static string keystone
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/keystone", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// machinate leads the m members. The malwes pair comes next because "mac" sorts below
            /// "mal", with 'c' (99) under 'l' (108).
            /// </summary>
            public static string machinate
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/machinate", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// malwesEscape and malwesResolve are ordered by 'E' (69) before 'R' (82). Both precede
            /// markOfDeath because 'l' (108) comes before 'r' (114) at the third letter.
            /// </summary>
            public static string malwesEscape
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/malwesEscape", true, 0, true, true, null, null, true);
                }
            }

            public static string malwesResolve
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/malwesResolve", true, 0, true, true, null, null, true);
                }
            }

            public static string markOfDeath
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/markOfDeath", true, 0, true, true, null, null, true);
                }
            }

            public static string mettle
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/mettle", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// mettle, mindCleave, moderation, moonshardRitual and myriadBlade follow their second
            /// letters e, i, o, o, y. Between the two o members, "mod" precedes "moo" because 'd'
            /// (100) is lower than 'o' (111).
            /// </summary>
            public static string mindCleave
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/mindCleave", true, 0, true, true, null, null, true);
                }
            }

            public static string moderation
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/moderation", true, 0, true, true, null, null, true);
                }
            }

            public static string moonshardRitual
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/moonshardRitual", true, 0, true, true, null, null, true);
                }
            }

            public static string myriadBlade
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/myriadBlade", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// netherwhelm is written entirely in lowercase, and its key is identical after the
            /// slash. Ordinal sorting treats it like any other name, placing it between myriadBlade
            /// and obliterate by first letter.
            /// </summary>
            public static string netherwhelm
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/netherwhelm", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// obliterate and oblivionCrest agree through "obli" and then split on 't' (116) before
            /// 'v' (118).
            /// </summary>
            public static string obliterate
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/obliterate", true, 0, true, true, null, null, true);
                }
            }

            public static string oblivionCrest
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/oblivionCrest", true, 0, true, true, null, null, true);
                }
            }

            public static string oculusShard
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/oculusShard", true, 0, true, true, null, null, true);
                }
            }

            public static string optimize
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/optimize", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// Several members end in Shard, such as gravelShard, oculusShard and ossuaryShard.
            /// Sorting files them by their first word, so they are scattered rather than grouped
            /// the way the glass-prefixed members are.
            /// </summary>
            public static string ossuaryShard
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/ossuaryShard", true, 0, true, true, null, null, true);
                }
            }

            public static string outlast
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/outlast", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The o members march through their second letters b, b, c, p, s, u, v: obliterate,
            /// oblivionCrest, oculusShard, optimize, ossuaryShard, outlast, overwhelm.
            /// </summary>
            public static string overwhelm
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/overwhelm", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// paraselene and parhelion split at the fourth letter, with 'a' (97) before 'h' (104).
            /// </summary>
            public static string paraselene
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/paraselene", true, 0, true, true, null, null, true);
                }
            }

            public static string parhelion
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/parhelion", true, 0, true, true, null, null, true);
                }
            }

            public static string patientOffensive
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/patientOffensive", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// portentOfDoom precedes potential because after "po" the letter 'r' (114) is lower
            /// than 't' (116).
            /// </summary>
            public static string portentOfDoom
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/portentOfDoom", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// potential and potentiate match for eight characters and diverge only at the ninth,
            /// 'l' (108) against 't' (116), so potential comes first.
            /// </summary>
            public static string potential
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/potential", true, 0, true, true, null, null, true);
                }
            }

            public static string potentiate
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/potentiate", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// premonition follows the po- members because 'r' (114) outranks 'o' (111) at the
            /// second letter. It precedes prophesize because "pre" sorts before "pro".
            /// </summary>
            public static string premonition
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/premonition", true, 0, true, true, null, null, true);
                }
            }

            public static string prophesize
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/prophesize", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The re- members below are ordered recall, reduce, reflection, reflex, refresh by
            /// their third and later letters. reflection precedes reflex because they match through
            /// "refle" and then 'c' (99) is below 'x' (120).
            /// </summary>
            public static string rainOfBlood
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/rainOfBlood", true, 0, true, true, null, null, true);
                }
            }

            public static string recall
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/recall", true, 0, true, true, null, null, true);
                }
            }

            public static string reduce
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/reduce", true, 0, true, true, null, null, true);
                }
            }

            public static string reflection
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/reflection", true, 0, true, true, null, null, true);
                }
            }

            public static string reflex
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/reflex", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// refresh comes after both refl- members because at the fifth character 'r' (114)
            /// follows 'l' (108).
            /// </summary>
            public static string refresh
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/refresh", true, 0, true, true, null, null, true);
                }
            }

            public static string relentlessStrike
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/relentlessStrike", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// relentlessStrike, rendSoul and replicator follow their third letters 'l' (108), 'n'
            /// (110) and 'p' (112). replicator precedes repulse because 'l' (108) is below 'u'
            /// (117).
            /// </summary>
            public static string rendSoul
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/rendSoul", true, 0, true, true, null, null, true);
                }
            }

            public static string replicator
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/replicator", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// repulse and repurpose match through "repu" and then split on 'l' (108) before 'r'
            /// (114).
            /// </summary>
            public static string repulse
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/repulse", true, 0, true, true, null, null, true);
                }
            }

            public static string repurpose
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/repurpose", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// reverberate precedes reverie because they share "rever" and then 'b' (98) is below
            /// 'i' (105).
            /// </summary>
            public static string reverberate
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/reverberate", true, 0, true, true, null, null, true);
                }
            }

            public static string reverie
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/reverie", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// rhukosQuandry sorts after every re- member because 'h' (104) exceeds 'e' (101) at
            /// the second letter. trialOfRhukos, near the end of this class, shares a word with it
            /// but is filed under t.
            /// </summary>
            public static string rhukosQuandry
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/rhukosQuandry", true, 0, true, true, null, null, true);
                }
            }

            public static string ritualOfCuts
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/ritualOfCuts", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// rummage comes before the rune members because 'm' (109) precedes 'n' (110).
            /// runecast, runesong and runestoneNexus then split on "runec" versus "runes", and on
            /// 'o' (111) versus 't' (116).
            /// </summary>
            public static string rummage
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/rummage", true, 0, true, true, null, null, true);
                }
            }

            public static string runecast
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/runecast", true, 0, true, true, null, null, true);
                }
            }

            public static string runesong
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/runesong", true, 0, true, true, null, null, true);
                }
            }

            public static string runestoneNexus
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/runestoneNexus", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// safeguard and sagesFury differ at the third letter, with 'f' (102) before 'g' (103).
            /// </summary>
            public static string safeguard
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/safeguard", true, 0, true, true, null, null, true);
                }
            }

            public static string sagesFury
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/sagesFury", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// scathe precedes scattershot because both start with "scat" and then 'h' (104) is
            /// below 't' (116).
            /// </summary>
            public static string scathe
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/scathe", true, 0, true, true, null, null, true);
                }
            }

            public static string scattershot
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/scattershot", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// seance, secondDawn and seeAsEquals are ordered by their third letters a, c, e.
            /// seeAsEquals comes before seek because 'A' (65) is far below 'k' (107), which shows
            /// how a capital in mid-name pulls an entry forward.
            /// </summary>
            public static string seance
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/seance", true, 0, true, true, null, null, true);
                }
            }

            public static string secondDawn
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/secondDawn", true, 0, true, true, null, null, true);
                }
            }

            public static string seeAsEquals
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/seeAsEquals", true, 0, true, true, null, null, true);
                }
            }

            public static string seek
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/seek", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The shard members sort as shardForge, shardWeave, shardkeepersRage because ordinal
            /// comparison puts uppercase first: 'F' (70) and 'W' (87) both precede 'k' (107). A
            /// culture-aware sort would put shardkeepersRage between the other two instead.
            /// </summary>
            public static string shardForge
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/shardForge", true, 0, true, true, null, null, true);
                }
            }

            public static string shardWeave
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/shardWeave", true, 0, true, true, null, null, true);
                }
            }

            public static string shardkeepersRage
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/shardkeepersRage", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// sharpenerShard follows all three shard members because "shard" and "sharp" part at
            /// the fifth letter, with 'd' (100) before 'p' (112).
            /// </summary>
            public static string sharpenerShard
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/sharpenerShard", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// shatterstorm follows sharpenerShard because "shat" outranks "shar" with 't' (116)
            /// over 'r' (114). shieldBlast follows on 'i' (105) against 'a' (97).
            /// </summary>
            public static string shatterstorm
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/shatterstorm", true, 0, true, true, null, null, true);
                }
            }

            public static string shieldBlast
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/shieldBlast", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The underscore is kept in the key, so the term name after the slash is
            /// signpost_hunterSpear; the slash is the only separator the getter adds.
            /// signpost_hunterSpear precedes singe because 'g' (103) is below 'n' (110).
            /// </summary>
            public static string signpost_hunterSpear
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/signpost_hunterSpear", true, 0, true, true, null, null, true);
                }
            }

            public static string singe
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/singe", true, 0, true, true, null, null, true);
                }
            }

            public static string skillfulRetreat
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/skillfulRetreat", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// soulFire precedes soulbrand because 'F' (70) is lower than 'b' (98), the same
            /// uppercase-first rule that orders the shard members.
            /// </summary>
            public static string soulFire
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/soulFire", true, 0, true, true, null, null, true);
                }
            }

            public static string soulbrand
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/soulbrand", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// Begins the run of twelve special_ members in this file, from special_ash to
            /// special_unknown. They stay together because of the shared prefix and are ordered by
            /// the text after the underscore.
            /// </summary>
            public static string special_ash
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/special_ash", true, 0, true, true, null, null, true);
                }
            }

            public static string special_curse
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/special_curse", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// special_debris, special_dismantle and special_duplicate share "special_d" and then
            /// follow 'e' (101), 'i' (105) and 'u' (117).
            /// </summary>
            public static string special_debris
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/special_debris", true, 0, true, true, null, null, true);
                }
            }

            public static string special_dismantle
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/special_dismantle", true, 0, true, true, null, null, true);
                }
            }

            public static string special_duplicate
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/special_duplicate", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// special_gravel, special_huntersShield and special_lava follow the first letters
            /// after the underscore: 'g' (103), 'h' (104) and 'l' (108).
            /// </summary>
            public static string special_gravel
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/special_gravel", true, 0, true, true, null, null, true);
                }
            }

            public static string special_huntersShield
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/special_huntersShield", true, 0, true, true, null, null, true);
                }
            }

            public static string special_lava
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/special_lava", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// special_shield and special_soot part at the second letter after the underscore, with
            /// 'h' (104) before 'o' (111). shieldBlast and special_huntersShield are separate
            /// entries, each with its own term.
            /// </summary>
            public static string special_shield
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/special_shield", true, 0, true, true, null, null, true);
                }
            }

            public static string special_soot
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/special_soot", true, 0, true, true, null, null, true);
                }
            }

            public static string special_trasherEventCard
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/special_trasherEventCard", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// special_unknown closes the special_ run. splinter follows it because after "sp" the
            /// letter 'l' (108) exceeds 'e' (101).
            /// </summary>
            public static string special_unknown
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/special_unknown", true, 0, true, true, null, null, true);
                }
            }

            public static string splinter
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/splinter", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// starShot, starburnRitual, starsProtection and the start_ members share "star" and
            /// are ordered by the next character: 'S' (83), 'b' (98), 's' (115) and 't' (116).
            /// </summary>
            public static string starShot
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/starShot", true, 0, true, true, null, null, true);
                }
            }

            public static string starburnRitual
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/starburnRitual", true, 0, true, true, null, null, true);
                }
            }

            public static string starsProtection
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/starsProtection", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// Begins the run of eight start_ members in this file, whose names mix words,
            /// underscores and digits. Digits (48 to 57) sort below letters, so a name such as
            /// start_burn10 would fall between start_burn1 and start_burn2. start_astral_p1_2
            /// precedes start_attack on 's' (115) against 't' (116).
            /// </summary>
            public static string start_astral_p1_2
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/start_astral_p1_2", true, 0, true, true, null, null, true);
                }
            }

            public static string start_attack
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/start_attack", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The digit is part of the term text, so start_burn1 and start_burn2 are unrelated
            /// keys to the lookup. The 0 in the argument list is the same fixed value passed by
            /// every getter, not this suffix.
            /// </summary>
            public static string start_burn1
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/start_burn1", true, 0, true, true, null, null, true);
                }
            }

            public static string start_burn2
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/start_burn2", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// start_defend falls between the burn and glass members because 'd' (100) lies between
            /// 'b' (98) and 'g' (103).
            /// </summary>
            public static string start_defend
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/start_defend", true, 0, true, true, null, null, true);
                }
            }

            public static string start_glass1
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/start_glass1", true, 0, true, true, null, null, true);
                }
            }

            public static string start_glass2
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/start_glass2", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// start_turtle2 closes the start_ run. stockpile follows it because after "st" the
            /// letter 'o' (111) is above 'a' (97).
            /// </summary>
            public static string start_turtle2
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/start_turtle2", true, 0, true, true, null, null, true);
                }
            }

            public static string stockpile
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/stockpile", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// suddenFlame, summon and sunder follow the letter after "su": 'd' (100), 'm' (109)
            /// and 'n' (110).
            /// </summary>
            public static string suddenFlame
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/suddenFlame", true, 0, true, true, null, null, true);
                }
            }

            public static string summon
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/summon", true, 0, true, true, null, null, true);
                }
            }

            public static string sunder
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/sunder", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// tasteOfBlood precedes tear because their second letters are 'a' (97) and 'e' (101).
            /// </summary>
            public static string tasteOfBlood
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/tasteOfBlood", true, 0, true, true, null, null, true);
                }
            }

            public static string tear
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/tear", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// thornShard, thoughtRupture and thousandCuts share "tho". thornShard comes first
            /// because 'r' (114) is below 'u' (117), and between the two "thou" members 'g' (103)
            /// precedes 's' (115).
            /// </summary>
            public static string thornShard
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/thornShard", true, 0, true, true, null, null, true);
                }
            }

            public static string thoughtRupture
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/thoughtRupture", true, 0, true, true, null, null, true);
                }
            }

            public static string thousandCuts
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/thousandCuts", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// threshold and thunderbolt follow the tho- members because their third letters, 'r'
            /// (114) and 'u' (117), exceed 'o' (111).
            /// </summary>
            public static string threshold
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/threshold", true, 0, true, true, null, null, true);
                }
            }

            public static string thunderbolt
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/thunderbolt", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// torment and totemShard share "to" and then split on 'r' (114) before 't' (116).
            /// </summary>
            public static string torment
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/torment", true, 0, true, true, null, null, true);
                }
            }

            public static string totemShard
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/totemShard", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// transcend and trialOfRhukos split at the third letter, 'a' before 'i'. The two
            /// triplicate members then part at their capital, 'T' (84) before 'W' (87).
            /// </summary>
            public static string transcend
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/transcend", true, 0, true, true, null, null, true);
                }
            }

            public static string trialOfRhukos
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/trialOfRhukos", true, 0, true, true, null, null, true);
                }
            }

            public static string triplicateThorns
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/triplicateThorns", true, 0, true, true, null, null, true);
                }
            }

            public static string triplicateWisdom
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/triplicateWisdom", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// twinFang and twinShield are ordered by 'F' (70) and 'S' (83). twistedLens comes
            /// after both because "twis" outranks "twin" with 's' (115) over 'n' (110).
            /// </summary>
            public static string twinFang
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/twinFang", true, 0, true, true, null, null, true);
                }
            }

            public static string twinShield
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/twinShield", true, 0, true, true, null, null, true);
                }
            }

            public static string twistedLens
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/twistedLens", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// unearth precedes unmake because after "un" the letter 'e' (101) is below 'm' (109).
            /// </summary>
            public static string unearth
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/unearth", true, 0, true, true, null, null, true);
                }
            }

            public static string unmake
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/unmake", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// veni, vici and vidi appear in ordinal order. veni leads because 'e' (101) is below
            /// 'i' (105), and "vic" precedes "vid" because 'c' (99) is below 'd' (100).
            /// </summary>
            public static string veni
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/veni", true, 0, true, true, null, null, true);
                }
            }

            public static string vici
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/vici", true, 0, true, true, null, null, true);
                }
            }

            public static string vidi
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/vidi", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// visionsOfRuin precedes visionsOfShadow on 'R' (82) against 'S' (83). vitrification
            /// follows both because "vit" outranks "vis" with 't' (116) over 's' (115).
            /// </summary>
            public static string visionsOfRuin
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/visionsOfRuin", true, 0, true, true, null, null, true);
                }
            }

            public static string visionsOfShadow
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/visionsOfShadow", true, 0, true, true, null, null, true);
                }
            }

            public static string vitrification
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/vitrification", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// voiceOfCunning, voiceOfIre and voidBreach share "voi". 'c' (99) before 'd' (100)
            /// puts the voice members first, and 'C' (67) before 'I' (73) orders those two.
            /// </summary>
            public static string voiceOfCunning
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/voiceOfCunning", true, 0, true, true, null, null, true);
                }
            }

            public static string voiceOfIre
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/voiceOfIre", true, 0, true, true, null, null, true);
                }
            }

            public static string voidBreach
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/voidBreach", true, 0, true, true, null, null, true);
                }
            }

            public static string whirlwindShard
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/whirlwindShard", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// wokenFlame is the last SigilFlavor member here. whirlwindShard precedes it because
            /// 'h' (104) is below 'o' (111).
            /// </summary>
            public static string wokenFlame
            {
                get
                {
                    return LocalizationManager.GetTranslation("SigilFlavor/wokenFlame", true, 0, true, true, null, null, true);
                }
            }

        }

        public static partial class Sigils
        {
            /// <summary>
            /// Sigils terms follow the same pattern as SigilFlavor under a different category, so
            /// "Sigils/x" and "SigilFlavor/x" would be separate entries even with the same name.
            /// Names here are underscore-separated segments, such as CardPack, Astral and Default,
            /// and ordinal sorting groups the members by those segments.
            /// </summary>
            public static string CardPack_Astral_Default
            {
                get
                {
                    // Apart from the category prefix, this call is the same as every SigilFlavor
                    // getter. A change to the argument list in one class has to be repeated in the
                    // other to keep the two alike.
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Astral_Default", true, 0, true, true, null, null, true);
                }
            }

            public static string CardPack_Astral_Moon
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Astral_Moon", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The second segment groups these members into Astral, Burn, Glass and Persist runs,
            /// one after another. Burn_Bleed precedes Burn_BurnPack because 'l' (108) is below 'u'
            /// (117).
            /// </summary>
            public static string CardPack_Burn_Bleed
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Burn_Bleed", true, 0, true, true, null, null, true);
                }
            }

            public static string CardPack_Burn_BurnPack
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Burn_BurnPack", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// CardPack_Burn_GrabBag is followed by three longer names that begin with it, because
            /// a strict prefix sorts before its extensions. Those three are then ordered by their
            /// last segment, MegaUpgraded, Rarity, Upgraded, by 'M' (77), 'R' (82) and 'U' (85).
            /// </summary>
            public static string CardPack_Burn_GrabBag
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Burn_GrabBag", true, 0, true, true, null, null, true);
                }
            }

            public static string CardPack_Burn_GrabBag_MegaUpgraded
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Burn_GrabBag_MegaUpgraded", true, 0, true, true, null, null, true);
                }
            }

            public static string CardPack_Burn_GrabBag_Rarity
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Burn_GrabBag_Rarity", true, 0, true, true, null, null, true);
                }
            }

            public static string CardPack_Burn_GrabBag_Upgraded
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Burn_GrabBag_Upgraded", true, 0, true, true, null, null, true);
                }
            }

            public static string CardPack_Burn_Small
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Burn_Small", true, 0, true, true, null, null, true);
                }
            }

            public static string CardPack_Burn_Utility
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Burn_Utility", true, 0, true, true, null, null, true);
                }
            }

            public static string CardPack_Glass_Bleed
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Glass_Bleed", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// CardPack_Glass_Exhile and CardPack_Glass_Glass_Alternate precede
            /// CardPack_Glass_GrabBag because 'E' (69) is below 'G', and "Gl" sorts before "Gr".
            /// </summary>
            public static string CardPack_Glass_Exhile
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Glass_Exhile", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The word Glass appears twice in this name, and both occurrences stay in the key. The
            /// getter adds nothing beyond the "Sigils/" prefix.
            /// </summary>
            public static string CardPack_Glass_Glass_Alternate
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Glass_Glass_Alternate", true, 0, true, true, null, null, true);
                }
            }

            public static string CardPack_Glass_GrabBag
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Glass_GrabBag", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The GrabBag, MegaUpgraded, Rarity and Upgraded variants repeat under Burn, Glass and
            /// Persist in this file, and each is a distinct term. Nothing in the getters links one
            /// group's variant to another's.
            /// </summary>
            public static string CardPack_Glass_GrabBag_MegaUpgraded
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Glass_GrabBag_MegaUpgraded", true, 0, true, true, null, null, true);
                }
            }

            public static string CardPack_Glass_GrabBag_Rarity
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Glass_GrabBag_Rarity", true, 0, true, true, null, null, true);
                }
            }

            public static string CardPack_Glass_GrabBag_Upgraded
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Glass_GrabBag_Upgraded", true, 0, true, true, null, null, true);
                }
            }

            public static string CardPack_Glass_Rune
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Glass_Rune", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// A Utility member ends each of the Burn, Glass and Persist runs because 'U' (85) is
            /// the highest leading capital among their final segments.
            /// </summary>
            public static string CardPack_Glass_Utility
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Glass_Utility", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The Persist run starts with CardDraw because its 'C' (67) is lower than the 'G' (71)
            /// of GrabBag.
            /// </summary>
            public static string CardPack_Persist_CardDraw
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Persist_CardDraw", true, 0, true, true, null, null, true);
                }
            }

            public static string CardPack_Persist_GrabBag
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Persist_GrabBag", true, 0, true, true, null, null, true);
                }
            }

            public static string CardPack_Persist_GrabBag_MegaUpgraded
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Persist_GrabBag_MegaUpgraded", true, 0, true, true, null, null, true);
                }
            }

            public static string CardPack_Persist_GrabBag_Rarity
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Persist_GrabBag_Rarity", true, 0, true, true, null, null, true);
                }
            }

            public static string CardPack_Persist_GrabBag_Upgraded
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Persist_GrabBag_Upgraded", true, 0, true, true, null, null, true);
                }
            }

            public static string CardPack_Persist_Multistrike
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Persist_Multistrike", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// Persist_TurnStart falls between Multistrike and Utility because 'M' (77) &lt; 'T'
            /// (84) &lt; 'U' (85).
            /// </summary>
            public static string CardPack_Persist_TurnStart
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Persist_TurnStart", true, 0, true, true, null, null, true);
                }
            }

            public static string CardPack_Persist_Utility
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/CardPack_Persist_Utility", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// EnemySigil members follow all CardPack members because 'E' (69) exceeds 'C' (67).
            /// The Boss1 segment, digit included, is kept verbatim in the key.
            /// </summary>
            public static string EnemySigil_Boss1_CoverOrDamage_Big
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/EnemySigil_Boss1_CoverOrDamage_Big", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// CoverOrDamage_Big precedes CoverOrDamage_Small_1 because 'B' (66) is below 'S' (83).
            /// The trailing _1 is part of the term.
            /// </summary>
            public static string EnemySigil_Boss1_CoverOrDamage_Small_1
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/EnemySigil_Boss1_CoverOrDamage_Small_1", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The Moon members follow CoverOrDamage because 'M' (77) is above 'C' (67), and
            /// Discard comes before GivenCard on 'D' (68) against 'G' (71). CardPack_Astral_Moon is
            /// a different term despite the shared word.
            /// </summary>
            public static string EnemySigil_Boss1_Moon_Discard
            {
                get
                {
                    return LocalizationManager.GetTranslation("Sigils/EnemySigil_Boss1_Moon_Discard", true, 0, true, true, null, null, true);
                }
            }

            public static string EnemySigil_Boss1_Moon_GivenCard
            {
                get
                {
                    // Like every getter in this file, this one returns the lookup result as is,
                    // and nothing here checks or replaces that value before it reaches the caller.
                    return LocalizationManager.GetTranslation("Sigils/EnemySigil_Boss1_Moon_GivenCard", true, 0, true, true, null, null, true);
                }
            }

        }
    }
}
