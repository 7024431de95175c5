/*
 * Defines card pack kinds, groupings of pack offers, and the settings that describe one offer.
 * Pack values are grouped by name prefix into blocks of a thousand: Persist 1000s, Glass 2000s,
 * Burn 3000s, Astral 8000s.
 */
namespace RenreDor.Cards
{
    public enum CardPack
    {
        BasePack = 0,
        Persist_GrabBag = 1000,
        /// <summary>
        /// Members without an explicit value count up by one from the previous member. So this is
        /// 1001, RareBoost is 1002 and MegaUpgraded is 1003, leaving 1004 unused before Utility at
        /// 1005.
        /// </summary>
        Persist_GrabBag_Upgraded,
        Persist_GrabBag_RareBoost,
        Persist_GrabBag_MegaUpgraded,
        Persist_Utility = 1005,
        Persist_MultistrikePack = 1010,
        Persist_CardDrawPack = 1020,
        Persist_TurnStartPack = 1030,
        Glass_GrabBag = 2000,
        Glass_GrabBag_Upgraded,
        Glass_GrabBag_RareBoost,
        Glass_GrabBag_MegaUpgraded,
        Glass_Utility = 2005,
        Glass_GlassPack = 2010,
        Glass_Exile = 2020,
        Glass_Bleed = 2030,
        Glass_Rune = 2040,
        Burn_GrabBag = 3000,
        Burn_GrabBag_Upgraded,
        Burn_GrabBag_RareBoost,
        Burn_GrabBag_MegaUpgraded,
        Burn_Utility = 3005,
        Burn_Bleed = 3010,
        Burn_BurnPack = 3020,
        Burn_Small = 3030,
        Astral_Default = 8000,
        /// <summary>
        /// Implicit numbering makes Astral_Moon 8001 and Astral_MoonBetter 8002.
        /// </summary>
        Astral_Moon,
        Astral_MoonBetter,
    }

    public enum CardPackGroup
    {
        Standard = 0,
        BuildSpecific = 1,
        Standard_MajorImprovement = 2,
        Moon_Packs = 3,
        Moon_Packs_Better = 4,
        Forbidden = 5,
        /// <summary>
        /// The value 10 leaves a gap after Forbidden (5), so values 6 to 9 name no group.
        /// </summary>
        JustGrabBag = 10,
    }

    public struct CardPackRewardOption
    {
        public CardPack packType;
    }

    public struct PackGroupInfo
    {
        public CardPackGroup packGroup;
        public int packOptionCount;
        public bool multichar;
        public bool useOverrideCharacter;
        public RenreDor.Sigils.Definitions.SigilArchetype overrideCharacter;
        public int orbCost;
        public int cardCountInPack;
    }
}
