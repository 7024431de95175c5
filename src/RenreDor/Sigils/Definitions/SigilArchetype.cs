/*
 * Defines sigil archetypes, effect triggers, visual groups, and a filter over special attributes.
 */
using System;

namespace RenreDor.Sigils.Definitions
{
    [Serializable]
    public enum SigilArchetype
    {
        /// <summary>
        /// None is -1, so a default SigilArchetype is 0, which is Burn, not None.
        /// </summary>
        None = -1,
        Burn = 0,
        Glass = 1,
        Persist = 2,
        Cycle = 3,
        Stompy = 4,
        Colorless = 5,
        Curse = 6,
        Ash = 7,
        Multicolor = 8,
        Forbidden = 20,
        Burden = 21,
        GoodCurse = 22,
        BadToCover = 23,
        StartingAttack = 100,
        StartingDefense = 101,
        Preplaced = 200,
        SpreadOutline = 201,
        EnemyRegionOutline = 202,
        BossMoonBackground = 203,
    }

    public enum SigilEffectType
    {
        /// <summary>
        /// As with archetypes, default(SigilEffectType) is OnPlay (0), not None.
        /// </summary>
        None = -1,
        OnPlay = 0,
        OnAdjacency = 1,
        OnBoard = 2,
        TurnStart = 3,
        TurnEnd = 4,
        OnExpire = 5,
        InPile = 6,
        OnSpread = 7,
        Ashen = 8,
        BoardFill = 9,
        /// <summary>
        /// Triggers at 100 and above, and the rune effects at 1000 and 1001, are numbered apart
        /// from the 0–9 block.
        /// </summary>
        PlayerTakeDamage = 100,
        CardDiscarded = 101,
        ShieldRune = 1000,
        AttackRune = 1001,
    }

    public enum SigilVisualGroupType
    {
        /// <summary>
        /// Here None is 0, so unlike the two enums above, the default value is None.
        /// </summary>
        None = 0,
        Attack = 1,
        Attack_OnlyStatus = 2,
        Defense = 10,
        Engine = 20,
        Buff = 30,
        CardGeneration = 40,
        ShapeManipulation = 60,
        BoardClear = 70,
        Useless = 1000,
    }

    public enum SpecialAttributeFilter
    {
        /// <summary>
        /// These members have implicit values 0 to 4, so All is the default filter.
        /// </summary>
        All,
        DefaultOnly,
        AddedOnly,
        DefaultAny,
        AddedAny,
    }
}
