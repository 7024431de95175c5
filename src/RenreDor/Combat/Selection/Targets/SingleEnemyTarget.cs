/*
 * Selection target that holds a single chosen Enemy.
 */
using RenreDor.Combat.Enemies;

namespace RenreDor.Combat.Selection.Targets
{
    public class SingleEnemyTarget : SelectionTarget
    {      
        public Enemy targetedEnemy;
    } 
}
