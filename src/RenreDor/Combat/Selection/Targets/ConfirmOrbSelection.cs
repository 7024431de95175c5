/*
 * A selection target that adds nothing beyond the base class fields.
 */
namespace RenreDor.Combat.Selection.Targets
{
	public class ConfirmOrbSelection : SelectionTarget
	{
	}
}
