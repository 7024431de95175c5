/*
 * Bundles the inputs for previewing a selection: an optional pose, the chosen targets, the combat
 * manager, the sigil board, and precomputed adjacency and collision results.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Sigils.Definitions;
using RenreDor.Geometry;


namespace RenreDor.Combat.Selection {
	[Serializable]
	public class PreviewState {
		public Pose? pose;
		public List<SelectionTarget> selections;
		public CombatManager combatManager;
		public ShapeCollection<SigilDefinition> board;
		public AdjacencyResult<SigilDefinition> precalculatedAdjacency;
		public CollisionResult<SigilDefinition> precalculatedCollision;
	}
}
