/*
 * Base type for commands that CombatVisualizer queues and routes to managers by runtime type.
 */
namespace RenreDor.Cards {
    public abstract class VisualCommand {

    }
}
