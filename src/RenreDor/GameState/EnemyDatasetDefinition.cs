/*
 * A ScriptableObject asset that maps enemy references to Enemy objects, with a lookup that logs an
 * error and returns null for unknown references.
 */
using RenreDor.Combat.Enemies;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;

namespace RenreDor.GameState
{
    [CreateAssetMenu(fileName = "EnemyDataset", menuName = "Enemy Set/Dataset", order = 5)]
    public class EnemyDatasetDefinition : SerializedScriptableObject
    {
        public Dictionary<Enemy.EnemyReference, Enemy> enemyRefMap = new Dictionary<Enemy.EnemyReference, Enemy>();
        #region Getters
        /// <summary>
        /// Returns the shared Enemy stored in the asset, not a copy.
        /// </summary>
        public Enemy GetUnsafeEnemyFromRef(Enemy.EnemyReference reference)
        {
            if (enemyRefMap.TryGetValue(reference, out var enem)) 
            {
                return enem;
            }
            Debug.LogError("Error: Could not find enemy from ref: " + reference.internalName);
            return null;
        }
        #endregion
    }
}
