/*
 * A selection target that adds no fields, so only its type sets it apart.
 */
namespace RenreDor.Combat.Selection.Targets
{
    public class MultiEnemyTarget : SelectionTarget
	{
	}
}
