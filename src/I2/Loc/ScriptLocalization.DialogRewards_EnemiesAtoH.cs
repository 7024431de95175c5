/*
 * Exposes read-only static string properties that each fetch one localized text by a fixed term
 * key through LocalizationManager.GetTranslation. The properties are grouped into nested static
 * classes by the key's prefix: scripted dialog lines, dialog response labels, reward descriptions
 * and enemy names. Data flows one way. A caller reads a property, the getter passes its hard-coded
 * term and a constant argument list to the lookup, and the result goes straight back with no
 * caching, checking or formatting. No state is held anywhere, so properties can be read in any
 * order and any number of times. Each nested class name mirrors its term path with the slashes
 * turned into underscores and the last segment dropped, and the property name is that last
 * segment.
 */
using System;

namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        /// <summary>
        /// Groups the dialog terms under the "Dialog/astralMan_FirstRun/" prefix. A property's full
        /// term is that prefix plus the property name; for example, Tark2 reads
        /// "Dialog/astralMan_FirstRun/Tark2". The class has no fields, so nothing has to be
        /// initialized before the first read.
        /// </summary>
        public static class Dialog_astralMan_FirstRun
        {
            /// <summary>
            /// Aladara1 and Aladara2 are independent terms. Nothing here ties the numeric suffix to
            /// an order of display, so the caller decides how the two lines are sequenced. Adding a
            /// third line needs both a new term in the localization data and a new getter here.
            /// </summary>
            public static string Aladara1
            {
                // This is a getter with no setter or backing field. The text cannot be assigned
                // through this class, and every read goes back to the lookup instead of returning
                // a stored value, so reading a property twice performs two lookups.
                get
                {
                    // Only the term string varies between getters; the remaining arguments are the
                    // same constant list in every property of this file. A getter written with a
                    // different list would have its text processed differently from its
                    // neighbours, so new entries should copy the list unchanged. The string
                    // literal, not the property name, decides which entry is fetched. Renaming the
                    // property leaves the lookup as it was, while editing the literal changes
                    // which text appears.
                    return LocalizationManager.GetTranslation("Dialog/astralMan_FirstRun/Aladara1", true, 0, true, true, null, null, true);
                }
            }

            public static string Aladara2
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/astralMan_FirstRun/Aladara2", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The Tark lines share the Aladara prefix, and their keys differ only in the last
            /// segment. A typo in that segment would point the getter at a different entry, or at
            /// none, and the compiler cannot catch it because the key is a plain string.
            /// </summary>
            public static string Tark1
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/astralMan_FirstRun/Tark1", true, 0, true, true, null, null, true);
                }
            }

            public static string Tark2
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/astralMan_FirstRun/Tark2", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// Collects the dialog terms under "Dialog/FinalBoss/". The properties come in numbered
        /// runs that share a stem: BeforeAttack, BeforeFight, BeforeMoons, CardSteal, HandKilled,
        /// HandTransition and PlayerLoss. Each number is its own term, and run lengths differ from
        /// stem to stem. Code that steps through a run has to name each property explicitly,
        /// because properties cannot be indexed by number.
        /// </summary>
        public static class Dialog_FinalBoss
        {
            /// <summary>
            /// BeforeAttack1 resolves to "Dialog/FinalBoss/BeforeAttack1"; the run stops at
            /// BeforeAttack3.
            /// </summary>
            public static string BeforeAttack1
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/BeforeAttack1", true, 0, true, true, null, null, true);
                }
            }

            public static string BeforeAttack2
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/BeforeAttack2", true, 0, true, true, null, null, true);
                }
            }

            public static string BeforeAttack3
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/BeforeAttack3", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The BeforeFight run is a separate stem from BeforeAttack.
            /// "Dialog/FinalBoss/BeforeFight1" and "Dialog/FinalBoss/BeforeAttack1" are different
            /// entries, and each needs its own translated text.
            /// </summary>
            public static string BeforeFight1
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/BeforeFight1", true, 0, true, true, null, null, true);
                }
            }

            public static string BeforeFight2
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/BeforeFight2", true, 0, true, true, null, null, true);
                }
            }

            public static string BeforeFight3
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/BeforeFight3", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// This run has only two terms and ends at BeforeMoons2. A caller walking it must stop
            /// there, since no BeforeMoons3 property exists to read.
            /// </summary>
            public static string BeforeMoons1
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/BeforeMoons1", true, 0, true, true, null, null, true);
                }
            }

            public static string BeforeMoons2
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/BeforeMoons2", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// CardSteal1 and CardSteal2 map to "Dialog/FinalBoss/CardSteal1" and
            /// "Dialog/FinalBoss/CardSteal2". Like every getter here, they return whatever the
            /// lookup yields, and this class supplies no fallback text of its own.
            /// </summary>
            public static string CardSteal1
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/CardSteal1", true, 0, true, true, null, null, true);
                }
            }

            public static string CardSteal2
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/CardSteal2", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The HandKilled run has three terms, from HandKilled1 to HandKilled3, and it is
            /// separate from the HandTransition run that follows.
            /// </summary>
            public static string HandKilled1
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/HandKilled1", true, 0, true, true, null, null, true);
                }
            }

            public static string HandKilled2
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/HandKilled2", true, 0, true, true, null, null, true);
                }
            }

            public static string HandKilled3
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/HandKilled3", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The HandTransition run goes from 1 to 4, so it is one term longer than HandKilled; a
            /// loop that handles both stems cannot share a single upper bound.
            /// </summary>
            public static string HandTransition1
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/HandTransition1", true, 0, true, true, null, null, true);
                }
            }

            public static string HandTransition2
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/HandTransition2", true, 0, true, true, null, null, true);
                }
            }

            public static string HandTransition3
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/HandTransition3", true, 0, true, true, null, null, true);
                }
            }

            public static string HandTransition4
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/HandTransition4", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// PlayerLoss runs from 1 to 6, the longest numbered run in this class.
            /// </summary>
            public static string PlayerLoss1
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/PlayerLoss1", true, 0, true, true, null, null, true);
                }
            }

            public static string PlayerLoss2
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/PlayerLoss2", true, 0, true, true, null, null, true);
                }
            }

            public static string PlayerLoss3
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/PlayerLoss3", true, 0, true, true, null, null, true);
                }
            }

            public static string PlayerLoss4
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/PlayerLoss4", true, 0, true, true, null, null, true);
                }
            }

            public static string PlayerLoss5
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/PlayerLoss5", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// PlayerLoss6 is the last entry of this class. Appending PlayerLoss7 would need this
            /// getter pattern and a matching "Dialog/FinalBoss/PlayerLoss7" term in the
            /// localization data.
            /// </summary>
            public static string PlayerLoss6
            {
                get
                {
                    return LocalizationManager.GetTranslation("Dialog/FinalBoss/PlayerLoss6", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// Holds response terms under "DialogResponses/", with only one level below the prefix.
        /// Underscores in names such as accept_boon_AstralGem belong to the term itself, giving
        /// "DialogResponses/accept_boon_AstralGem" rather than a deeper path. Because of this, the
        /// slash-to-underscore naming used in this file cannot be reversed from a property name
        /// here; read the literal to find the key.
        /// </summary>
        public static class DialogResponses
        {
            /// <summary>
            /// As far as this code goes, accept_boon and each accept_boon_* property are unrelated
            /// entries. Reading one neither combines with nor falls back to any of the others.
            /// </summary>
            public static string accept_boon
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/accept_boon", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The suffixes in this family are copied into the literal with their exact
            /// capitalization (AstralGem, MaxHealth, MultiCharPack), and the literal alone selects
            /// the entry.
            /// </summary>
            public static string accept_boon_AstralGem
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/accept_boon_AstralGem", true, 0, true, true, null, null, true);
                }
            }

            public static string accept_boon_MaxHealth
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/accept_boon_MaxHealth", true, 0, true, true, null, null, true);
                }
            }

            public static string accept_boon_MultiCharPack
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/accept_boon_MultiCharPack", true, 0, true, true, null, null, true);
                }
            }

            public static string accept_boon_Pack
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/accept_boon_Pack", true, 0, true, true, null, null, true);
                }
            }

            public static string accept_boon_Rare
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/accept_boon_Rare", true, 0, true, true, null, null, true);
                }
            }

            public static string accept_boon_SlainEnemies
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/accept_boon_SlainEnemies", true, 0, true, true, null, null, true);
                }
            }

            public static string accept_boon_Transform
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/accept_boon_Transform", true, 0, true, true, null, null, true);
                }
            }

            public static string accept_boon_Trash
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/accept_boon_Trash", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The accept_greater_boon family has its own terms, and its set of suffixes is not the
            /// same as the plain family's. Artifact appears only here, while AstralGem,
            /// MultiCharPack, Pack and SlainEnemies appear only under accept_boon. A suffix in one
            /// family may therefore have no counterpart property in the other.
            /// </summary>
            public static string accept_greater_boon
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/accept_greater_boon", true, 0, true, true, null, null, true);
                }
            }

            public static string accept_greater_boon_Artifact
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/accept_greater_boon_Artifact", true, 0, true, true, null, null, true);
                }
            }

            public static string accept_greater_boon_MaxHealth
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/accept_greater_boon_MaxHealth", true, 0, true, true, null, null, true);
                }
            }

            public static string accept_greater_boon_Rare
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/accept_greater_boon_Rare", true, 0, true, true, null, null, true);
                }
            }

            public static string accept_greater_boon_Transform
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/accept_greater_boon_Transform", true, 0, true, true, null, null, true);
                }
            }

            public static string accept_greater_boon_Trash
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/accept_greater_boon_Trash", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// addCard has variants addCard_Moon, addCard_astral and addCard_bypassedCombat, whose
            /// suffixes mix capitalization. Each is written into the literal exactly as its entry
            /// is named, so each is a distinct key.
            /// </summary>
            public static string addCard
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/addCard", true, 0, true, true, null, null, true);
                }
            }

            public static string addCard_Moon
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/addCard_Moon", true, 0, true, true, null, null, true);
                }
            }

            public static string addCard_astral
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/addCard_astral", true, 0, true, true, null, null, true);
                }
            }

            public static string addCard_bypassedCombat
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/addCard_bypassedCombat", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// addItem and addItem_Standard are two separate entries; the suffixed one is not a
            /// formatted version of the plain one.
            /// </summary>
            public static string addItem
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/addItem", true, 0, true, true, null, null, true);
                }
            }

            public static string addItem_Standard
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/addItem_Standard", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// These astralMan_* responses live under "DialogResponses/". They are separate from
            /// the "Dialog/astralMan_FirstRun/" lines at the top of the file even though the names
            /// share astralMan, so editing one group leaves the other unchanged.
            /// </summary>
            public static string astralMan_DemoEnd
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/astralMan_DemoEnd", true, 0, true, true, null, null, true);
                }
            }

            public static string astralMan_EndLevel
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/astralMan_EndLevel", true, 0, true, true, null, null, true);
                }
            }

            public static string astralMan_Next
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/astralMan_Next", true, 0, true, true, null, null, true);
                }
            }

            public static string astralMan_OpenMap
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/astralMan_OpenMap", true, 0, true, true, null, null, true);
                }
            }

            public static string astralMan_Passive
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/astralMan_Passive", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// astralMan_startFinalBoss reads a response label. The similarly named
            /// DialogRewards.StartFinalBossFight further down reads a different term under another
            /// prefix.
            /// </summary>
            public static string astralMan_startFinalBoss
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/astralMan_startFinalBoss", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// chainBreakChoice is spelled without an underscore after chain, while chain_Refuse
            /// and its siblings have one. Each literal must stay exactly as written, because the
            /// two spellings are different keys.
            /// </summary>
            public static string chainBreakChoice
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/chainBreakChoice", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// chain_Refuse, chain_RefuseAgain and chain_RefuseNoOrb are three independent terms.
            /// Choosing which refusal text to show happens in the caller, not here.
            /// </summary>
            public static string chain_Refuse
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/chain_Refuse", true, 0, true, true, null, null, true);
                }
            }

            public static string chain_RefuseAgain
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/chain_RefuseAgain", true, 0, true, true, null, null, true);
                }
            }

            public static string chain_RefuseNoOrb
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/chain_RefuseNoOrb", true, 0, true, true, null, null, true);
                }
            }

            public static string cookEgg
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/cookEgg", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The *_generic responses (duplicate, infuse, rune and shapeswap) each have their own
            /// term. None of them is assembled from shared pieces in this code.
            /// </summary>
            public static string duplicate_generic
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/duplicate_generic", true, 0, true, true, null, null, true);
                }
            }

            public static string gauntlet_rune
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/gauntlet_rune", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// generic_Accept and generic_Skip are a plain pair of terms with no link between them
            /// in this class.
            /// </summary>
            public static string generic_Accept
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/generic_Accept", true, 0, true, true, null, null, true);
                }
            }

            public static string generic_Skip
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/generic_Skip", true, 0, true, true, null, null, true);
                }
            }

            public static string infuse_generic
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/infuse_generic", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// removeCard_astralLand is a separate entry from removeCard, not a parameterized form
            /// of it. The same holds for rune_generic_astralLand further down.
            /// </summary>
            public static string removeCard
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/removeCard", true, 0, true, true, null, null, true);
                }
            }

            public static string removeCard_astralLand
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/removeCard_astralLand", true, 0, true, true, null, null, true);
                }
            }

            public static string rune_generic
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/rune_generic", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// The literal for this property is "DialogResponses/rune_generic_astralLand"; changing
            /// the shared rune_generic text does not affect it.
            /// </summary>
            public static string rune_generic_astralLand
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/rune_generic_astralLand", true, 0, true, true, null, null, true);
                }
            }

            public static string shapeswap_generic
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/shapeswap_generic", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// standardheal_heal and standardheal_healSmall read two distinct terms, so each heal
            /// size keeps its own wording.
            /// </summary>
            public static string standardheal_heal
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/standardheal_heal", true, 0, true, true, null, null, true);
                }
            }

            public static string standardheal_healSmall
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/standardheal_healSmall", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// upgradeSlots_Standard is the last response in this class. A new response needs only
            /// another property with a "DialogResponses/..." literal, since no extra nesting is
            /// used in this group.
            /// </summary>
            public static string upgradeSlots_Standard
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogResponses/upgradeSlots_Standard", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// Holds the four terms that sit directly under "DialogRewards/". Deeper terms such as
        /// "DialogRewards/AddCard/Choice" belong to the DialogRewards_* classes that follow,
        /// because each extra path level becomes its own nested class.
        /// </summary>
        public static class DialogRewards
        {
            public static string ChosePackMoonCards
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/ChosePackMoonCards", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// InfuseKeyword and InfuseKeywordMultiple are separate entries. The caller picks
            /// between the single and the multiple wording, since neither getter takes a count.
            /// </summary>
            public static string InfuseKeyword
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/InfuseKeyword", true, 0, true, true, null, null, true);
                }
            }

            public static string InfuseKeywordMultiple
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/InfuseKeywordMultiple", true, 0, true, true, null, null, true);
                }
            }

            public static string StartFinalBossFight
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/StartFinalBossFight", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// Groups "DialogRewards/AddCard/..." terms. In DialogRewards_AddCard.Choice, the
        /// underscore between DialogRewards and AddCard stands for the second slash, so the key
        /// traces to "DialogRewards/AddCard/Choice".
        /// </summary>
        public static class DialogRewards_AddCard
        {
            public static string Choice
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/AddCard/Choice", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// Choice, ChoiceGreater and ChoiceRare are three independent entries. The variant is
            /// chosen by which property is read, not by an argument.
            /// </summary>
            public static string ChoiceGreater
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/AddCard/ChoiceGreater", true, 0, true, true, null, null, true);
                }
            }

            public static string ChoiceRare
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/AddCard/ChoiceRare", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// Draft reads "DialogRewards/AddCard/Draft". Like its siblings, it carries no
            /// parameters and returns the looked-up text as is.
            /// </summary>
            public static string Draft
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/AddCard/Draft", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// Fixed and FixedMany split the single and plural wording into two terms, and the
            /// caller chooses between them.
            /// </summary>
            public static string Fixed
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/AddCard/Fixed", true, 0, true, true, null, null, true);
                }
            }

            public static string FixedMany
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/AddCard/FixedMany", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// MulticharPack and StandardPack are distinct pack descriptions. Each must keep the
            /// capitalization in its literal.
            /// </summary>
            public static string MulticharPack
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/AddCard/MulticharPack", true, 0, true, true, null, null, true);
                }
            }

            public static string StandardPack
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/AddCard/StandardPack", true, 0, true, true, null, null, true);
                }
            }

            /// <summary>
            /// TransformMany and TransformSingle mirror the Fixed/FixedMany split, with one term
            /// each for the plural and the single wording.
            /// </summary>
            public static string TransformMany
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/AddCard/TransformMany", true, 0, true, true, null, null, true);
                }
            }

            public static string TransformSingle
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/AddCard/TransformSingle", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// Both this class and DialogRewards_AddSingleRune expose Damage, RemoveTile and Shield.
        /// The enclosing class keeps the names apart, and the terms differ only in the middle
        /// segment. DialogRewards_AddMultiRune.Damage reads "DialogRewards/AddMultiRune/Damage",
        /// while the single-rune form reads "DialogRewards/AddSingleRune/Damage".
        /// </summary>
        public static class DialogRewards_AddMultiRune
        {
            public static string Damage
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/AddMultiRune/Damage", true, 0, true, true, null, null, true);
                }
            }

            public static string RemoveTile
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/AddMultiRune/RemoveTile", true, 0, true, true, null, null, true);
                }
            }

            public static string Shield
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/AddMultiRune/Shield", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// This class has the same property names as the multi-rune group. Because no property
        /// takes a count, a caller selects the single or multiple wording by choosing the class.
        /// </summary>
        public static class DialogRewards_AddSingleRune
        {
            public static string Damage
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/AddSingleRune/Damage", true, 0, true, true, null, null, true);
                }
            }

            public static string RemoveTile
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/AddSingleRune/RemoveTile", true, 0, true, true, null, null, true);
                }
            }

            public static string Shield
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/AddSingleRune/Shield", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// This class contains one term, "DialogRewards/AstralCard/Standard", and no variants.
        /// </summary>
        public static class DialogRewards_AstralCard
        {
            public static string Standard
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/AstralCard/Standard", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// BypassCombat and LeveledEnemy are the two combat-related reward texts under
        /// "DialogRewards/Combat/", each with its own entry.
        /// </summary>
        public static class DialogRewards_Combat
        {
            public static string BypassCombat
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/Combat/BypassCombat", true, 0, true, true, null, null, true);
                }
            }

            public static string LeveledEnemy
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/Combat/LeveledEnemy", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// Stage1 and Stage2 are separate terms. Moving from one stage to the next is up to the
        /// caller, since this class keeps no stage state.
        /// </summary>
        public static class DialogRewards_CookEgg
        {
            public static string Stage1
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/CookEgg/Stage1", true, 0, true, true, null, null, true);
                }
            }

            public static string Stage2
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/CookEgg/Stage2", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// DuplicateCard offers only a Standard term. Unlike RemoveCard, it has no Many or Single
        /// variants.
        /// </summary>
        public static class DialogRewards_DuplicateCard
        {
            public static string Standard
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/DuplicateCard/Standard", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// GainGem has just the Single entry. There is no plural term here, so any plural wording
        /// has to come from elsewhere.
        /// </summary>
        public static class DialogRewards_GainGem
        {
            public static string Single
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/GainGem/Single", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// Current, CurrentMax and Max are three separate entries. CurrentMax is its own term and
        /// is not built from the other two.
        /// </summary>
        public static class DialogRewards_GainHealth
        {
            public static string Current
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/GainHealth/Current", true, 0, true, true, null, null, true);
                }
            }

            public static string CurrentMax
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/GainHealth/CurrentMax", true, 0, true, true, null, null, true);
                }
            }

            public static string Max
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/GainHealth/Max", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// FromTwo and Standard read "DialogRewards/Item/FromTwo" and
        /// "DialogRewards/Item/Standard"; the two are unrelated in this code.
        /// </summary>
        public static class DialogRewards_Item
        {
            public static string FromTwo
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/Item/FromTwo", true, 0, true, true, null, null, true);
                }
            }

            public static string Standard
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/Item/Standard", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// This class shares the property names Current and Max with DialogRewards_GainHealth, but
        /// it reads "DialogRewards/LoseHealth/..." terms and has no CurrentMax counterpart.
        /// </summary>
        public static class DialogRewards_LoseHealth
        {
            public static string Current
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/LoseHealth/Current", true, 0, true, true, null, null, true);
                }
            }

            public static string Max
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/LoseHealth/Max", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// Many and Single split the removal wording into two terms, and the caller chooses by
        /// count.
        /// </summary>
        public static class DialogRewards_RemoveCard
        {
            public static string Many
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/RemoveCard/Many", true, 0, true, true, null, null, true);
                }
            }

            public static string Single
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/RemoveCard/Single", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// ReplaceCard exposes only All. No single-card replace term is read in this class.
        /// </summary>
        public static class DialogRewards_ReplaceCard
        {
            public static string All
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/ReplaceCard/All", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// SwapShapes has one term, "DialogRewards/SwapShapes/Standard".
        /// </summary>
        public static class DialogRewards_SwapShapes
        {
            public static string Standard
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/SwapShapes/Standard", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// UpgradeCardSlots exposes only Many, with no Single counterpart, so one-slot wording
        /// cannot be read from this class.
        /// </summary>
        public static class DialogRewards_UpgradeCardSlots
        {
            public static string Many
            {
                get
                {
                    return LocalizationManager.GetTranslation("DialogRewards/UpgradeCardSlots/Many", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// Each Enemies_* class from here on exposes a single Name property whose term is
        /// "Enemies/&lt;id&gt;/Name", with &lt;id&gt; copied from the class name after "Enemies_".
        /// Here the id is act3_boss, so the term is "Enemies/act3_boss/Name". Underscores inside
        /// the id remain underscores in the term and are not path separators.
        /// </summary>
        public static class Enemies_act3_boss
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act3_boss/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_act3_boss_alternate
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act3_boss_alternate/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// act3_boss_alternate_phase2 is a separate id from act3_boss_alternate, with its own Name
        /// entry. Nothing here derives one boss form's name from another's.
        /// </summary>
        public static class Enemies_act3_boss_alternate_phase2
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act3_boss_alternate_phase2/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_act3_cardEater
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act3_cardEater/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// act3_cardEater_Totem reads "Enemies/act3_cardEater_Totem/Name"; it is not act3_cardEater
        /// with a suffix added at run time.
        /// </summary>
        public static class Enemies_act3_cardEater_Totem
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act3_cardEater_Totem/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_act3_ophanim
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act3_ophanim/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_act3_pebbleShield
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act3_pebbleShield/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// The slime ids differ by a digit and a trailing L or R (act3_slime1SizeL,
        /// act3_slime1SizeR, act3_slime2SizeL and so on), while act3_slime3Size has no L or R form.
        /// When a class is copied for a new slime, the id must be edited in both the class name and
        /// the literal, or the new class will read the old name.
        /// </summary>
        public static class Enemies_act3_slime1SizeL
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act3_slime1SizeL/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_act3_slime1SizeR
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act3_slime1SizeR/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_act3_slime2SizeL
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act3_slime2SizeL/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_act3_slime2SizeR
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act3_slime2SizeR/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_act3_slime3Size
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act3_slime3Size/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// act4_boss and act4_boss_alternate are two ids with two Name terms, so each version can
        /// show its own name.
        /// </summary>
        public static class Enemies_act4_boss
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act4_boss/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_act4_boss_alternate
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act4_boss_alternate/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// The act4 boss hands come in L and R forms, each with _Alt and _phase2 variants, for six
        /// separate Name terms. For example, Enemies_act4_boss_hand_L_phase2.Name reads
        /// "Enemies/act4_boss_hand_L_phase2/Name".
        /// </summary>
        public static class Enemies_act4_boss_hand_L
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act4_boss_hand_L/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_act4_boss_hand_L_Alt
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act4_boss_hand_L_Alt/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_act4_boss_hand_L_phase2
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act4_boss_hand_L_phase2/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_act4_boss_hand_R
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act4_boss_hand_R/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_act4_boss_hand_R_Alt
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act4_boss_hand_R_Alt/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_act4_boss_hand_R_phase2
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/act4_boss_hand_R_phase2/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// The boss_Act* ids use a capital A, unlike the act3_ and act4_ ids above. Each literal
        /// keeps the capitalization shown, since it is part of the key.
        /// </summary>
        public static class Enemies_boss_Act1
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/boss_Act1/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// boss_Act1_moon1 and boss_Act1_moon2 are two separate ids, each with its own Name, in
        /// addition to boss_Act1 itself.
        /// </summary>
        public static class Enemies_boss_Act1_moon1
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/boss_Act1_moon1/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_boss_Act1_moon2
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/boss_Act1_moon2/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_boss_Act2
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/boss_Act2/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// boss_Act2_ally reads its own term; it does not reuse boss_Act2's name.
        /// </summary>
        public static class Enemies_boss_Act2_ally
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/boss_Act2_ally/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// The boss_Act3 allies come in L/R pairs: rushdownL/rushdownR and
        /// timepresureL/timepresureR. Each side has its own Name term, so the two sides can be
        /// named differently.
        /// </summary>
        public static class Enemies_boss_Act3_ally_rushdownL
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/boss_Act3_ally_rushdownL/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_boss_Act3_ally_rushdownR
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/boss_Act3_ally_rushdownR/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_boss_Act3_ally_timepresureL
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/boss_Act3_ally_timepresureL/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_boss_Act3_ally_timepresureR
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/boss_Act3_ally_timepresureR/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// The id buffallies_Strength_Medium_Rally keeps its mixed capitalization in the literal
        /// "Enemies/buffallies_Strength_Medium_Rally/Name".
        /// </summary>
        public static class Enemies_buffallies_Strength_Medium_Rally
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/buffallies_Strength_Medium_Rally/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_enemy_act3_weakenFromDamageTaken
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/enemy_act3_weakenFromDamageTaken/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// enemy_cardGiver_priority_directDamage_cardFirst is a separate id from
        /// enemy_cardGiver_priority_directDamage. Each has its own Name term even though one id
        /// extends the other.
        /// </summary>
        public static class Enemies_enemy_cardGiver_priority_directDamage
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/enemy_cardGiver_priority_directDamage/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_enemy_cardGiver_priority_directDamage_cardFirst
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/enemy_cardGiver_priority_directDamage_cardFirst/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_enemy_fullBoard_shieldToAttack
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/enemy_fullBoard_shieldToAttack/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_enemy_mending_placercloggereternal
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/enemy_mending_placercloggereternal/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// enemy_rallytotem and enemy_spawner_rallytotem are distinct ids. Renaming one does not
        /// change the other.
        /// </summary>
        public static class Enemies_enemy_rallytotem
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/enemy_rallytotem/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_enemy_spawner_rallytotem
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/enemy_spawner_rallytotem/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// The enemy_special_* ids (cardRuiner, countdown, demonicOffer, giveBoardCloggingCard,
        /// mustPlaceGiver and shapeRandomizer) each map to their own
        /// "Enemies/enemy_special_.../Name" term.
        /// </summary>
        public static class Enemies_enemy_special_cardRuiner
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/enemy_special_cardRuiner/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_enemy_special_countdown
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/enemy_special_countdown/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_enemy_special_demonicOffer
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/enemy_special_demonicOffer/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_enemy_special_giveBoardCloggingCard
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/enemy_special_giveBoardCloggingCard/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_enemy_special_mustPlaceGiver
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/enemy_special_mustPlaceGiver/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_enemy_special_shapeRandomizer
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/enemy_special_shapeRandomizer/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        public static class Enemies_giantSpider
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/giantSpider/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// healerTank_healer and healerTank_tank share the healerTank prefix but read separate Name
        /// terms, so each member of the pair is named independently.
        /// </summary>
        public static class Enemies_healerTank_healer
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/healerTank_healer/Name", true, 0, true, true, null, null, true);
                }
            }
        }

        /// <summary>
        /// healerTank_tank is the last enemy name in this class. A new enemy needs a nested class
        /// with a Name getter and a matching "Enemies/&lt;id&gt;/Name" term.
        /// </summary>
        public static class Enemies_healerTank_tank
        {
            public static string Name
            {
                get
                {
                    return LocalizationManager.GetTranslation("Enemies/healerTank_tank/Name", true, 0, true, true, null, null, true);
                }
            }
        }

    }
}
