/*
 * Gives each item a fixed integer key. The numbers are grouped by theme: starting items by
 * hundreds, then a block for each effect trigger or mechanic. Every member has an explicit value.
 */
namespace RenreDor.Items
{
    public enum ItemKey
    {
        /// <summary>
        /// default(ItemKey) is 0, which is StartingItem_Persist, not Null.
        /// </summary>
        StartingItem_Persist = 0,
        StartingItem_Fragile = 100,
        StartingItem_Burn = 200,
        Persist_Placeholder = 1000,
        Fragile_AllGainFragile = 1300,
        Burn_Placeholder = 1600,
        TubedDamageIncreased = 2000,
        TubedBigDamageIncreased = 2001,
        TubedDamageIncreased_MultiEnemy = 2002,
        TubedOmenHalvedAndPermanent = 2100,
        DamageOnShuffle = 3000,
        BoardFill_InfuseFocus = 3300,
        BoardFill_Status = 3301,
        BoardFill_HealFirstTurn = 3302,
        BoardFill_RemoveAllSigils = 3303,
        TurnZero_Shield = 3400,
        TurnZero_DrawCards = 3401,
        TurnZero_GiveOmen = 3402,
        TurnZero_GiveGhost = 3403,
        TurnZero_ExhaustInHand = 3404,
        TurnZero_StartInExhaustPileBuff = 3405,
        TurnZero_RandomRare = 3406,
        TurnZero_GiveTempExposed = 3407,
        TurnZero_GiveStarFragments = 3408,
        TurnZero_GiveSeeks = 3409,
        OnDamage_Bleed = 3500,
        EachTurn_AttackRune = 3600,
        EachTurn_ExtraDrawPerGem = 3610,
        OnPlay_ActivateTurnStartEffects = 3620,
        EndOfCombat_HealToThreshold = 3700,
        MoreCardsInCombatRewards = 4000,
        UpgradedCardInCombatReward = 4001,
        /// <summary>
        /// The numbers skip around, so ranges can't be walked one by one. For example, 4002 has no
        /// member, and nothing sits between 9001 and 9004.
        /// </summary>
        IncreasedRarityInCombatRewards = 4003,
        KeepHandBetweenTurns = 4010,
        KeepShieldBetweenTurns = 4011,
        BerserkEnemies = 4020,
        RuneBuff_Shield = 4100,
        RuneBuff_Attack = 4101,
        RuneBuff_Attack_WithReplace = 4102,
        RuneInfuseAtNonCombatEncounters = 4200,
        RaiseMaxHealth = 5000,
        GainAstralGems = 5010,
        RemoveStartingCards = 5100,
        BoltsGetMultistrike = 5101,
        UpgradeSlotBuff = 5200,
        InfuseLockAndGood = 5300,
        DrawCardOnExhaust = 9000,
        BuffOnTakeDamage = 9001,
        BuffCardOnExhaust = 9004,
        EndTurnFewCardsPlayed = 9005,
        DrawWhenNoCardsInHand = 9006,
        NextCardSmall = 9100,
        NextCardSmall_Consumed = 9101,
        GainRandomItems = 9200,
        TubedDamageMult_NoThreshold = 9250,
        TubedDamageMult_HighThreshold = 9251,
        TubedDamageMult_MediumThreshold = 9252,
        TubedDamageMult_LowThreshold = 9253,
        TubedDamageMult_VeryLowThreshold = 9254,
        /// <summary>
        /// The three egg states use consecutive values, so moving from State1 to State3 is +1 then
        /// +2.
        /// </summary>
        EggHatchAtHeal_State1 = 9300,
        EggHatchAtHeal_State2 = 9301,
        EggHatchAtHeal_State3 = 9302,
        /// <summary>
        /// Null has to be named explicitly, because it is not the enum's zero value.
        /// </summary>
        Null = 100000,
    }
}
