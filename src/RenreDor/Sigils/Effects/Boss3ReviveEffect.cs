/*
 * An enemy effect whose only behaviour is reporting an intent width of 0 for any enemy.
 */
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.EnemyEffects;
using RenreDor.Sigils.Definitions;
using UnityEngine;

namespace RenreDor.Sigils.Effects
{
    [System.Serializable]
    public class Boss3ReviveEffect : EnemyEffect
    {
        public override int IntentWidth(Enemy selfEnemy)
        {
            return 0;
            
        }
    }
}
