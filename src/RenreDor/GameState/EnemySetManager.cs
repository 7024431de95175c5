/*
 * A scene component that publishes itself as the static Instance in Awake, so the last one
 * awakened wins. It forwards enemy lookups to its assigned dataset.
 */
using RenreDor.Combat.Enemies;
using UnityEngine;

namespace RenreDor.GameState
{
    public class EnemySetManager : MonoBehaviour
    {

        [SerializeField]
        private EnemyDatasetDefinition enemyDataset;

        public static EnemySetManager Instance;

        private void Awake()
        {
            Instance = this;
        }

        public Enemy GetEnemyByRef(Enemy.EnemyReference reference)
        {
            return enemyDataset.GetUnsafeEnemyFromRef(reference);
        }
    }
}
