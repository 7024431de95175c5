/*
 * Base for per-enemy turn logic. Subclasses fill enemyMoves and supply the move-choosing hooks,
 * while this class tracks the turn counter and the post-stun turns. DetermineTurn picks either the
 * normal hook or the post-stun hook each turn. The public Get*Moves methods call the protected
 * pre-combat, on-death and on-split hooks, which return empty lists unless overridden.
 */
using System.Collections.Generic;
using RenreDor.Combat.EnemyEffects;
using Sirenix.Serialization;
using Sirenix.Utilities;
using UnityEngine;


namespace RenreDor.Combat.Enemies
{
    [System.Serializable]
    public abstract class EnemyLogic
    {
        [Space]
        [SerializeField] public int initialTurnCount; // Starting value for turn count
        /// <summary>
        /// Only normal turns in DetermineTurn advance this; ResetTurnCount sets it back to
        /// initialTurnCount.
        /// </summary>
        public int turnCount { get; protected set; }
        /// <summary>
        /// Post-stun turns left; it is public so outside code sets it, and both turn-count setters
        /// zero it.
        /// </summary>
        public int stunnedTurnsRemaining;
        protected List<EnemyEffect> enemyMoves = new List<EnemyEffect>();
        
        
        public List<EnemyEffect> GetEnemyMoves()
        {
            // Returns a new list, so callers adding or removing entries leave enemyMoves
            // unchanged.
            return new List<EnemyEffect>(enemyMoves);
        }

        public void ResetTurnCount()
        {
            turnCount = initialTurnCount;
            stunnedTurnsRemaining = 0;
        }

        public void SetTurnCount_Unsafe(int newTurnCount)
        {
            turnCount = newTurnCount;
            stunnedTurnsRemaining = 0;
        }
        
        public void DetermineTurn(CombatManager combatManager, Enemy selfEnemy, CombatantState readonly_playerState)
        {
            // Post-stun moves run only while the subclass allows post-stun turns and the counter
            // is above zero; turnCount does not advance here, so normal turns resume at the same
            // number.
            if (GetPostStunnedTurnCount() > 0 && stunnedTurnsRemaining > 0)
            {
                Debug.Log($"Determining POST-STUNNED Turn {turnCount} for {selfEnemy.internalName}");
                DeterminePostStunnedMoves(combatManager, selfEnemy, readonly_playerState);
                // The counter drops only once the enemy is no longer stunned; e.g. with 2
                // remaining and no stun, the next two calls run post-stun moves and the third runs
                // normal turn turnCount.
                if (!selfEnemy.isStunned)
                {
                    stunnedTurnsRemaining--;
                }
            }
            else
            {
                Debug.Log($"Determining Turn {turnCount} for {selfEnemy.internalName}");
                DetermineMoves(combatManager, selfEnemy, readonly_playerState);
                turnCount++;
            }
        }

        public List<EnemyEffect> GetPreCombatMoves(CombatManager combatManager, Enemy selfEnemy, CombatantState readonly_playerState)
        {
            return DeterminePreCombatMoves(combatManager, selfEnemy, readonly_playerState);  
        }
        
        public List<EnemyEffect> GetOnDeathMoves(CombatManager combatManager, Enemy selfEnemy)
        {
            return DetermineOnDeathMoves(combatManager, selfEnemy);
        }
        
        public List<EnemyEffect> GetOnSplitMoves(CombatManager combatManager, Enemy selfEnemy)
        {
            return DetermineOnSplitMoves(combatManager, selfEnemy);
        }

        

        
        public abstract int GetPostStunnedTurnCount();
        protected abstract void DetermineMoves(CombatManager combatManager, Enemy selfEnemy, CombatantState readonly_playerState);
        protected abstract void DeterminePostStunnedMoves(CombatManager combatManager, Enemy selfEnemy, CombatantState readonly_playerState);
        public virtual void UpdateForcedStatusEffects(Enemy selfEnemy) { }
        protected virtual List<EnemyEffect> DeterminePreCombatMoves(CombatManager combatManager, Enemy selfEnemy, CombatantState readonly_playerState) { return new(); }
        protected virtual List<EnemyEffect> DetermineOnDeathMoves(CombatManager combatManager, Enemy selfEnemy) { return new(); }
        protected virtual List<EnemyEffect> DetermineOnSplitMoves(CombatManager combatManager, Enemy selfEnemy) { return new(); }
    }
}
