/*
 * Runs a boss whose own turn picks no moves and instead steers two hand enemies, found by internal
 * name, between their move lists. When its health falls to 60% of max, or 30% with the
 * BerserkEnemies item, a hash of the run seed and names decides once which hand takes secondary
 * variant moves and which takes plain variant moves. Each call that finds both hands writes those
 * flags into the hands' StandardEnemyLogic. The first time the threshold is met, a scream and
 * optional dialog play once, and both hands restart at turn 1 and recompute their intents, while
 * the remaining overrides return copies of configured groups gated by allow flags.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.EnemyEffects;
using RenreDor.Encounters;
using RenreDor.GameState;
using RenreDor.Items;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using Random = UnityEngine.Random;

public class FinalBossEnemyLogic_Alternate : EnemyLogic
{
    [OdinSerialize] public string leftMoonSigilName;
    [OdinSerialize] public string rightMoonSigilName;
    /// <summary>
    /// Matched against each enemy's internalName; if several match, the last one listed by
    /// Enemy.GetEnemies is used.
    /// </summary>
    [OdinSerialize] public string leftMoonName;
    [OdinSerialize] public string rightMoonName;
    [OdinSerialize] public bool randomizeMainMoves;
    [OdinSerialize] public FinalBossEnemyLogic.StandardMoveGroup PreCombatMoves = new();
    [OdinSerialize] public FinalBossEnemyLogic.StandardMoveGroup TargetLeftMoon = new();
    [OdinSerialize] public FinalBossEnemyLogic.StandardMoveGroup TargetRightMoon = new();
    [OdinSerialize] public FinalBossEnemyLogic.StandardMoveGroup LeftMoonBlocked = new();
    [OdinSerialize] public FinalBossEnemyLogic.StandardMoveGroup RightMoonBlocked = new();

    public int maxMoveRepeatCount = 1;

    [SerializeField] private bool allowMinTurnForSolo = false;
    [SerializeField] private bool allowSoloOverrideThreshold = false;
    [SerializeField] private bool allowIsSoloMoves = false;
    [SerializeField] private bool allowOnDeathMoves = false;
    [SerializeField] private bool allowOnSplitMoves = false;
    [SerializeField] private bool allowOnMissingHealthMoves = false;
    public int missingHealthThreshold;
    [SerializeField] private bool allowPostStunnedMoves = false;
    [SerializeField] private bool unsafe_randomizeJUSTMainMoves = false;

    [SerializeField] private int minTurnForSolo = 999;
    [SerializeField] private int overrideSoloThreshold = 1;
    public List<FinalBossEnemyLogic.StandardMoveGroup> IsSoloMoves = new List<FinalBossEnemyLogic.StandardMoveGroup>();
    public FinalBossEnemyLogic.StandardMoveGroup OnDeathMoves = new FinalBossEnemyLogic.StandardMoveGroup();
    public FinalBossEnemyLogic.StandardMoveGroup OnSplitMoves = new FinalBossEnemyLogic.StandardMoveGroup();
    public List<FinalBossEnemyLogic.StandardMoveGroup> MissingHealthMoves = new List<FinalBossEnemyLogic.StandardMoveGroup>();
    public List<FinalBossEnemyLogic.StandardMoveGroup> PostStunnedMoves = new List<FinalBossEnemyLogic.StandardMoveGroup>();
    
    /// <summary>
    /// Makes the hash pick happen on the first qualifying call only, so the hand choice then stays
    /// fixed.
    /// </summary>
    private bool hasDeterminedSecondaryVariantHand;
    private bool leftHandUsesSecondaryVariant;
    /// <summary>
    /// Set and consumed within the same DetermineMoves call; the played flag then blocks the
    /// transition for the rest of this instance's life.
    /// </summary>
    private bool hasQueuedBelowHalfHealthIntentTransition;
    private bool hasPlayedBelowHalfHealthIntentTransition;

    protected override void DetermineMoves(CombatManager combatManager, Enemy selfEnemy, CombatantState readonly_playerState)
    {
        // Never refilled here, so the boss itself has no main-turn moves.
        enemyMoves.Clear();
        Enemy leftHand = null;
        Enemy rightHand = null;
        foreach (var enemy in Enemy.GetEnemies())
        {
            if (enemy == null)
                continue;

            if (enemy.internalName == leftMoonName)
                leftHand = enemy;
            else if (enemy.internalName == rightMoonName)
                rightHand = enemy;
        }

        // Without both hands, neither the variant flags nor the transition are applied this turn.
        if (leftHand == null || rightHand == null)
            return;

        // With maxHealth 1000 the transition holds at 600 or less, and at 300 or less with
        // BerserkEnemies (1000 × 0.6 × 0.5).
        var transitionByBelowHalfHealth = selfEnemy.state.curHealth <= selfEnemy.state.maxHealth * 0.6f;
        if (ItemDataManager.GetCurrentItems().items.Contains(ItemKey.BerserkEnemies))
            transitionByBelowHalfHealth = selfEnemy.state.curHealth <= selfEnemy.state.maxHealth * 0.6f * 0.5f;

        if (transitionByBelowHalfHealth && !hasDeterminedSecondaryVariantHand)
        {
            hasDeterminedSecondaryVariantHand = true;
            var seed = HashCode.Combine(
                SaveUtility.unsafe_cachedRunData.runSeed,
                selfEnemy.internalName,
                leftMoonName,
                rightMoonName,
                nameof(FinalBossEnemyLogic_Alternate));
            // Even hash gives the left hand the secondary variant and the right hand the plain
            // variant; odd swaps them.
            leftHandUsesSecondaryVariant = (seed & 1) == 0;
        }

        // Reapplied every call: above the threshold both hands get both flags false and return to
        // their normal lists.
        SetHandVariantState(leftHand, transitionByBelowHalfHealth, transitionByBelowHalfHealth && leftHandUsesSecondaryVariant);
        SetHandVariantState(rightHand, transitionByBelowHalfHealth, transitionByBelowHalfHealth && !leftHandUsesSecondaryVariant);

        // The hands' flags are set before this block, so the recomputed moves come from the
        // variant lists.
        if (transitionByBelowHalfHealth && !hasQueuedBelowHalfHealthIntentTransition && !hasPlayedBelowHalfHealthIntentTransition)
        {
            hasQueuedBelowHalfHealthIntentTransition = true;
            FinalBoss_AwaitPotentialHalfHealthScream();
            // Turn count 1 restarts their turn-based choices; DetermineMove and ForceUpdateIntent
            // then refresh the displayed intent right away.
            leftHand.GetEnemyLogic_Unsafe().SetTurnCount_Unsafe(1);
            rightHand.GetEnemyLogic_Unsafe().SetTurnCount_Unsafe(1);
            leftHand.DetermineMove(combatManager, PlayerRepresentation.Instance.state);
            leftHand.ForceUpdateIntent();
            rightHand.DetermineMove(combatManager, PlayerRepresentation.Instance.state);
            rightHand.ForceUpdateIntent();
        }
    }

    protected override void DeterminePostStunnedMoves(CombatManager combatManager, Enemy selfEnemy, CombatantState readonly_playerState)
    {
        enemyMoves.Clear();
        // With three groups, stunnedTurnsRemaining 3 gives index 0 and 1 gives index 2; a cleared
        // allow flag leaves the list empty.
        var postStunnedMoveIndex = GetPostStunnedTurnCount() - stunnedTurnsRemaining;
        if (!allowPostStunnedMoves)
            return;
        enemyMoves = new List<EnemyEffect>(PostStunnedMoves[postStunnedMoveIndex].enemyEffects);
    }
    
    public override int GetPostStunnedTurnCount()
    {
        return PostStunnedMoves.Count;
    }

    protected override List<EnemyEffect> DeterminePreCombatMoves(CombatManager combatManager, Enemy selfEnemy,
        CombatantState readonly_playerState)
    {
        return new List<EnemyEffect>(PreCombatMoves.enemyEffects);
    }

    protected override List<EnemyEffect> DetermineOnDeathMoves(CombatManager combatManager, Enemy selfEnemy)
    {
        if (!allowOnDeathMoves)
            return new List<EnemyEffect>();
        return new List<EnemyEffect>(OnDeathMoves.enemyEffects);
    }

    protected override List<EnemyEffect> DetermineOnSplitMoves(CombatManager combatManager, Enemy selfEnemy)
    {
        if (!allowOnSplitMoves)
            return new List<EnemyEffect>();
        return new List<EnemyEffect>(OnSplitMoves.enemyEffects);
    }

    /// <summary>
    /// Sets source on every effect in all ten move group fields, including each group of the three
    /// lists.
    /// </summary>
    public void PopulateSource(Enemy source)
    {
        foreach (var soloMove in IsSoloMoves)
            soloMove.enemyEffects.ForEach(move => move.source = source);
        foreach (var missingHealthMove in MissingHealthMoves)
            missingHealthMove.enemyEffects.ForEach(move => move.source = source);
        foreach (var postStunnedMove in PostStunnedMoves)
            postStunnedMove.enemyEffects.ForEach(move => move.source = source);


        PreCombatMoves.enemyEffects.ForEach(move => move.source = source);
        OnDeathMoves.enemyEffects.ForEach(move => move.source = source);
        OnSplitMoves.enemyEffects.ForEach(move => move.source = source);
        TargetLeftMoon.enemyEffects.ForEach(move => move.source = source);
        TargetRightMoon.enemyEffects.ForEach(move => move.source = source);
        LeftMoonBlocked.enemyEffects.ForEach(move => move.source = source);
        RightMoonBlocked.enemyEffects.ForEach(move => move.source = source);
    }

    /// <summary>
    /// Succeeds at most once per instance: only while queued and not yet played, and it then flips
    /// both flags.
    /// </summary>
    public bool TryConsumeBelowHalfHealthIntentTransition()
    {
        if (!hasQueuedBelowHalfHealthIntentTransition || hasPlayedBelowHalfHealthIntentTransition)
            return false;

        hasQueuedBelowHalfHealthIntentTransition = false;
        hasPlayedBelowHalfHealthIntentTransition = true;
        return true;
    }

    public void FinalBoss_AwaitPotentialHalfHealthScream()
    {
        if (!TryConsumeBelowHalfHealthIntentTransition())
            return;

        BossScreamManager.Scream(true);

        var transitionDialog = EncounterSetManager.Instance.GetAct4FinalBossBelowHalfHealthTransitionDialog();
        if (transitionDialog != null)
        {
            // Forget starts the dialog task without awaiting it, so the caller does not wait for
            // the dialog.
            StageEventManager.WaitForSpecialDialog(transitionDialog).Forget();
        }
    }

    /// <summary>
    /// Hands without StandardEnemyLogic are left alone. Setting the secondary flag clears the plain
    /// variant flag, so at most one is true, which matters because StandardEnemyLogic checks
    /// useVariantMoves first.
    /// </summary>
    private static void SetHandVariantState(Enemy hand, bool useVariantMoves, bool useSecondaryVariantMoves)
    {
        if (hand == null)
            return;

        if (hand.GetEnemyLogic_Unsafe() is not StandardEnemyLogic logic)
            return;

        logic.useVariantMoves = useVariantMoves && !useSecondaryVariantMoves;
        logic.useSecondaryVariantMoves = useSecondaryVariantMoves;
    }
}
