/*
 * Chooses the move groups a regular enemy uses each turn from inspector-configured lists. Early
 * turns play OpeningMoves by turn index. After that, PrimaryMoves picks one list by a fixed
 * precedence of flags and live combat state, and DetermineMoves takes a group from it in rotation
 * or at random, remembering the last index and how often it repeated. The variant flags are
 * public, so the final boss logic can switch lists, and PopulateSource stamps the owning enemy
 * onto every effect in every group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.EnemyEffects;
using RenreDor.GameState;
using MoreMountains.Tools;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;

public class StandardEnemyLogic : EnemyLogic
{
    [OdinSerialize] public StandardMoveGroup PreCombatMoves = new StandardMoveGroup();
    [OdinSerialize] public List<StandardMoveGroup> OpeningMoves = new List<StandardMoveGroup>();
    [OdinSerialize] public List<StandardMoveGroup> MainMoves = new List<StandardMoveGroup>();
    [OdinSerialize] public List<StandardMoveGroup> VariantMoves = new List<StandardMoveGroup>();
    [OdinSerialize] public List<StandardMoveGroup> SecondaryVariantMoves = new List<StandardMoveGroup>();
    public bool useVariantMoves;
    public bool useSecondaryVariantMoves;
    [OdinSerialize] public bool randomizeMainMoves;
    
    public int maxMoveRepeatCount = 1;

    // ✅ PER-TURN state: which move THIS ENEMY should use this turn == current enemy turn index
    private int lastTurnMainMoveIndex = -10;
    /// <summary>
    /// Counts consecutive repeats of lastTurnMainMoveIndex, reset to 0 on a different choice;
    /// compared with maxMoveRepeatCount on the random path.
    /// </summary>
    private int lastMoveRepeatCount;
    /// <summary>
    /// Starts below any turn count so the first DetermineMoves call counts as a new turn.
    /// </summary>
    private int lastTurnCount = -10;
    [SerializeField] private bool allowMinTurnForSolo;
    [SerializeField] private bool allowSoloOverrideThreshold;
    [SerializeField] private bool allowIsSoloMoves;
    [SerializeField] private bool allowOnDeathMoves;
    [SerializeField] private bool allowOnSplitMoves;
    [SerializeField] private bool allowOnMissingHealthMoves;
    public int missingHealthThreshold;
    [SerializeField] private bool allowPostStunnedMoves;
    [SerializeField] private bool unsafe_randomizeJUSTMainMoves;

    [SerializeField] private bool enableSafteyChecks = false;

    [SerializeField] private int minTurnForSolo = 999;
    [SerializeField] private int overrideSoloThreshold = 1;
    public List<StandardMoveGroup> IsSoloMoves = new List<StandardMoveGroup>();
    public StandardMoveGroup OnDeathMoves = new StandardMoveGroup();
    public StandardMoveGroup OnSplitMoves = new StandardMoveGroup();
    public List<StandardMoveGroup> MissingHealthMoves = new List<StandardMoveGroup>();
    public List<StandardMoveGroup> PostStunnedMoves = new List<StandardMoveGroup>();

    /// <summary>
    /// Precedence, first match wins: VariantMoves, SecondaryVariantMoves, MainMoves up to
    /// minTurnForSolo, IsSoloMoves, MissingHealthMoves, then MainMoves; the middle three apply only
    /// with their allow flags. It is re-evaluated on every read, so it follows enemy count and
    /// health as they change.
    /// </summary>
    List<StandardMoveGroup> PrimaryMoves
    {
        get
        {
            if (useVariantMoves)
                return VariantMoves;

            if (useSecondaryVariantMoves)
                return SecondaryVariantMoves;

            // With the shuffle flag, each read returns a newly shuffled copy of MainMoves rather
            // than the list itself.
            if (allowMinTurnForSolo && turnCount <= minTurnForSolo)
            {
                if (!unsafe_randomizeJUSTMainMoves)
                    return MainMoves;
                else
                {
                    List<StandardMoveGroup> clonedMainMoves = new List<StandardMoveGroup>(MainMoves);
                    clonedMainMoves.MMShuffle();
                    return clonedMainMoves;
                }
            }

            int enemyThreshold = 1;
            if (allowSoloOverrideThreshold)
                enemyThreshold = overrideSoloThreshold;

            // With overrideSoloThreshold 2, solo moves start once Enemy.GetEnemies returns two or
            // fewer enemies.
            if (allowIsSoloMoves && Enemy.GetEnemies().Count <= enemyThreshold)
                return IsSoloMoves;

            // Any enemy missing at least missingHealthThreshold qualifies: with threshold 20, an
            // enemy at 50 of 80 (missing 30) does.
            if (allowOnMissingHealthMoves &&
                Enemy.GetEnemies().Any(enemy => enemy.state.maxHealth - enemy.state.curHealth >= missingHealthThreshold))
                return MissingHealthMoves;

            return MainMoves;
        }
        // Assignments are ignored; the list is always derived from the fields above.
        set { }
    }

    protected override void DetermineMoves(CombatManager combatManager, Enemy selfEnemy, CombatantState readonly_playerState)
    {
        enemyMoves.Clear();

        // ✅ detect enemy turn on per-ENEMY basis
        var newTurn = lastTurnCount < turnCount;
        // Stored before the opening check so a later call in the same turn is not treated as new.
        lastTurnCount = turnCount;

        // =========================
        // 1) OPENING MOVES (turnCount-based)
        // =========================
        if (turnCount < OpeningMoves.Count)
        {
            // Opening turns return early and leave the rotation state untouched.
            enemyMoves = new List<EnemyEffect>(OpeningMoves[turnCount].enemyEffects);
            return;
        }

        var openingTurnsCount = OpeningMoves.Count;

        // =========================
        // 2) MAIN MOVES rotation (ENEMY-SPECIFIC)
        // =========================
        var moveIndex = 0;

        // PrimaryMoves needs at least one group; an empty list reaches either a modulo by zero or
        // an out-of-range index.
        if (newTurn)
        {
            if (PrimaryMoves.Count == 1)
            {
                moveIndex = 0;
            }
            else if (randomizeMainMoves)
            {
                using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Combat_EnemyLogic))
                    moveIndex = UnityEngine.Random.Range(0, PrimaryMoves.Count);
                
                // With maxMoveRepeatCount 1, a group picked on two turns running leaves
                // lastMoveRepeatCount at 1, so a third consecutive pick of it is rerolled.
                if (moveIndex == lastTurnMainMoveIndex && lastMoveRepeatCount >= maxMoveRepeatCount)
                {
                    using var rerollRng = CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Combat_EnemyLogic);
                    // With Count 4 and last index 2, results 0, 1, 2 map to 0, 1, 3.
                    moveIndex = UnityEngine.Random.Range(0, PrimaryMoves.Count-1);

                     //If we equal movement, we add 1, pushing it back. Since we subbed one to range, this will never repeat back to back.
                     // It also won't enter a loop of the newly chosen encounter being reselected.
                     if (moveIndex >= lastTurnMainMoveIndex)
                        moveIndex++;
                }
            }
            else
            {
                // Offset by the opening turns so rotation starts at group 0: with 2 opening and 3
                // main groups, turnCount 2 gives 0, 4 gives 2, 5 gives 0.
                moveIndex = (turnCount - openingTurnsCount) % PrimaryMoves.Count;
            }

            if (lastTurnMainMoveIndex == moveIndex)
                lastMoveRepeatCount++;
            else
                lastMoveRepeatCount = 0;

            lastTurnMainMoveIndex = moveIndex;
        }
        else
            moveIndex = lastTurnMainMoveIndex;

        // ✅ defensive clamp (prevents array index exceptions)
        if (moveIndex < 0 || moveIndex >= PrimaryMoves.Count)
        {
            // Catches the -10 sentinel and indexes kept from a longer list after PrimaryMoves
            // switched lists.
            Debug.LogError($"Error in standard enemy logic - invalid move index found! Enemy: {selfEnemy.internalName}");
            moveIndex = 0;
        }

        // =========================
        // 3) OVERRIDE SELECTION
        // =========================
        enemyMoves = new List<EnemyEffect>(PrimaryMoves[moveIndex].enemyEffects);

        // With this flag, a group holding a steal-card effect is swapped for another when this
        // enemy already has StolenCard or TrackedStolenCard stacks, using the same
        // skip-the-current-index reroll.
        if (enableSafteyChecks)
        {
            foreach (var effect in enemyMoves)
            {
                if (effect is EnemyStealPlayerCardEffect)
                {
                    if (PrimaryMoves.Count > 1 &&
                        (selfEnemy.CountStacksOf(StatusEffect.Status.StolenCard) > 0 ||
                        selfEnemy.CountStacksOf(StatusEffect.Status.TrackedStolenCard) > 0))
                    {
                        // Choose a different random move
                        var rerollMove = UnityEngine.Random.Range(0, PrimaryMoves.Count - 1);
                        if (rerollMove >= moveIndex) rerollMove++;
                        
                        moveIndex = rerollMove;
                        // Recorded so later calls this turn reuse the replacement group.
                        lastTurnMainMoveIndex = moveIndex;
                        enemyMoves = new List<EnemyEffect>(PrimaryMoves[moveIndex].enemyEffects);
                        return;
                    }
                }
            }
        }
    }

    protected override void DeterminePostStunnedMoves(CombatManager combatManager, Enemy selfEnemy, CombatantState readonly_playerState)
    {
        enemyMoves.Clear();
        // Counts up through PostStunnedMoves as the stun runs out: with two groups,
        // stunnedTurnsRemaining 2 gives index 0 and 1 gives index 1.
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
        // Copies the list so callers can change it without touching the configured group; the
        // effect instances themselves are shared.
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


    public void PopulateSource(Enemy source)
    {
        foreach (var openingMove in OpeningMoves)
            openingMove.enemyEffects.ForEach(move => move.source = source);
        foreach (var mainMove in MainMoves)
            mainMove.enemyEffects.ForEach(move => move.source = source);
        foreach (var variantMove in VariantMoves)
            variantMove.enemyEffects.ForEach(move => move.source = source);
        foreach (var variantMove in SecondaryVariantMoves)
            variantMove.enemyEffects.ForEach(move => move.source = source);
        foreach (var soloMove in IsSoloMoves)
            soloMove.enemyEffects.ForEach(move => move.source = source);
        foreach (var missingHealthMove in MissingHealthMoves)
            missingHealthMove.enemyEffects.ForEach(move => move.source = source);
        foreach (var specialMove in PostStunnedMoves)
            specialMove.enemyEffects.ForEach(move => move.source = source);

        PreCombatMoves.enemyEffects.ForEach(move => move.source = source);
        OnDeathMoves.enemyEffects.ForEach(move => move.source = source);
        OnSplitMoves.enemyEffects.ForEach(move => move.source = source);
    }

    [Serializable]
    public class StandardMoveGroup
    {
        /// <summary>
        /// SerializeReference keeps each effect's concrete subclass when the list is saved.
        /// </summary>
        [SerializeReference] public List<EnemyEffect> enemyEffects = new List<EnemyEffect>();
    }
}
