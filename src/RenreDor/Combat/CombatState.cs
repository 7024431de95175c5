/*
 * Small combat state machine: each CombatState holds enter and exit events, and CombatStateMachine
 * steps through a fixed cycle, firing the exit event of the old state before the enter event of
 * the new one. AdvanceState follows load, enemy preparation and first turn, then loops through
 * turn start, turn end, enemy turn start and enemy turn end. ForceEnterState jumps to any state,
 * firing transitions unless suppressed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RenreDor.Combat
{
    public class CombatState
    {
        public UnityEvent OnEnterState = new UnityEvent();
        public UnityEvent OnExitState = new UnityEvent();

        /// <summary>
        /// A null action is simply not registered.
        /// </summary>
        public CombatState(UnityAction onEnterAction, UnityAction onExitAction)
        {
            if (onEnterAction != null)
            {
                OnEnterState.AddListener(onEnterAction);
            }
            if (onExitAction != null)
            {
                OnExitState.AddListener(onExitAction);
            }
        }
    }
    
    public class CombatStateMachine
    {
        public enum CombatStateTypes
        {
            None,
            EncounterLoad,
            EnemyPreparation,
            FirstTurnStart,
            TurnStart,
            TurnEnd,
            EnemyTurnStart,
            EnemyTurnEnd,
            EncounterEnd,
            GameOver,
        }

        /// <summary>
        /// Starts at None, the enum default, until AdvanceState or ForceEnterState moves it.
        /// </summary>
        public CombatStateTypes currentState { get; private set; }
        

        /// <summary>
        /// None has no entry, so any lookup for it has nothing to find.
        /// </summary>
        private Dictionary<CombatStateTypes, CombatState> states = new Dictionary<CombatStateTypes, CombatState>();

        public CombatStateMachine(CombatState encounterLoad, 
            CombatState enemyPreparation, 
            CombatState firstTurnStart, 
            CombatState turnStart, 
            CombatState turnEnd,
            CombatState enemyTurnStart,
            CombatState enemyTurnEnd,
            CombatState encounterEnd,
            CombatState gameOver)
        {
            states[CombatStateTypes.EncounterLoad] = encounterLoad;
            states[CombatStateTypes.EnemyPreparation] = enemyPreparation;
            states[CombatStateTypes.FirstTurnStart] = firstTurnStart;
            states[CombatStateTypes.TurnStart] = turnStart;
            states[CombatStateTypes.TurnEnd] = turnEnd;
            states[CombatStateTypes.EnemyTurnStart] = enemyTurnStart;
            states[CombatStateTypes.EnemyTurnEnd] = enemyTurnEnd;
            states[CombatStateTypes.EncounterEnd] = encounterEnd;
            states[CombatStateTypes.GameOver] = gameOver;
        }

        public bool PlayerActionsAllowed()
        {
            // Player input is accepted only during TurnStart.
            return currentState == CombatStateTypes.TurnStart;
        }

        public void AdvanceState()
        {
            switch (currentState)
            {
                // Leaving None fires no exit event, since None has no state.
                case CombatStateTypes.None:
                    currentState = CombatStateTypes.EncounterLoad;
                    Debug.Log($"Entering Combat State: {currentState}");
                    states[currentState].OnEnterState.Invoke();
                    break;
                case CombatStateTypes.EncounterLoad:
                    states[currentState].OnExitState.Invoke();
                    currentState = CombatStateTypes.EnemyPreparation;
                    Debug.Log($"Entering Combat State: {currentState}");
                    states[currentState].OnEnterState.Invoke();
                    break;
                case CombatStateTypes.EnemyPreparation:
                    states[currentState].OnExitState.Invoke();
                    currentState = CombatStateTypes.FirstTurnStart;
                    Debug.Log($"Entering Combat State: {currentState}");
                    states[currentState].OnEnterState.Invoke();
                    break;
                case CombatStateTypes.FirstTurnStart:
                    states[currentState].OnExitState.Invoke();
                    currentState = CombatStateTypes.TurnStart;
                    Debug.Log($"Entering Combat State: {currentState}");
                    states[currentState].OnEnterState.Invoke();
                    break;
                case CombatStateTypes.TurnStart:
                    states[currentState].OnExitState.Invoke();
                    currentState = CombatStateTypes.TurnEnd;
                    Debug.Log($"Entering Combat State: {currentState}");
                    states[currentState].OnEnterState.Invoke();
                    break;
                case CombatStateTypes.TurnEnd:
                    states[currentState].OnExitState.Invoke();
                    currentState = CombatStateTypes.EnemyTurnStart;
                    Debug.Log($"Entering Combat State: {currentState}");
                    states[currentState].OnEnterState.Invoke();
                    break;
                case CombatStateTypes.EnemyTurnStart:
                    states[currentState].OnExitState.Invoke();
                    currentState = CombatStateTypes.EnemyTurnEnd;
                    Debug.Log($"Entering Combat State: {currentState}");
                    states[currentState].OnEnterState.Invoke();
                    break;
                case CombatStateTypes.EnemyTurnEnd:
                    states[currentState].OnExitState.Invoke();
                    // Closes the loop back to TurnStart, so the turn cycle repeats until a state
                    // is forced.
                    currentState = CombatStateTypes.TurnStart;
                    Debug.Log($"Entering Combat State: {currentState}");
                    states[currentState].OnEnterState.Invoke();
                    break;
            }
        }

        /// <summary>
        /// EncounterEnd and GameOver have no case in AdvanceState, so they are reached only through
        /// ForceEnterState.
        /// </summary>
        public void ForceEnterState(CombatStateTypes newState, bool suppressTransitions = false)
        {
            if (!suppressTransitions)
            {
                // The current state's exit fires before currentState changes, so listeners still
                // see the old state.
                states[currentState].OnExitState.Invoke();
            }
            
            currentState = newState;

            if (!suppressTransitions)
            {
                states[currentState].OnEnterState.Invoke();
            }
        }
    }
}
