/*
 * Chooses where, and with what shape, an enemy places a sigil. GetPlacementPositions turns each
 * placement goal into a tile set and intersects the sets. With useBossMoonTiles, the placement
 * count is taken once from the boss moon selector's shapes, and the processing hooks step
 * currentPlacementIndex so each placement swaps in a sigil copy shaped like the next moon shape.
 * OnBeforeAnyEffectProcessing resets that index, so it needs to run before the per-placement
 * OnBeforeProcessing and OnAfterProcessing pairs.
 */
using System.Collections.Generic;
using System.Linq;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Effects;
using Sirenix.Utilities;
using Unity.Mathematics;
using UnityEngine;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemySmartPlaySigilEffect : EnemyEffect
	{
		/// <summary>
		/// Values are grouped at 1, 20 and 50. None has no case of its own, so it falls to the
		/// default branch and yields the whole board.
		/// </summary>
		public enum PlacementGoal
		{
			None,
			Center = 1,
			Border,
			OuterBorder,
			StarPoints,

			PointUp = 20,
			PointDown,

			InRegion = 50,
			OutOfRegion,
		}
		public int placementCount = 1;
		public SigilDefinition sigil;
		public List<SigilDefinition> randomizedSigils = new List<SigilDefinition>();
		public List<SigilDefinition> expandedVariantList = new List<SigilDefinition>();
		public List<PlacementGoal> placementGoals = new List<PlacementGoal>();
		public bool allowFallbackPlacement = true;
		public bool left = true;
		public bool randomizeSigil;
		public bool allowExpandedSigilVariants;
		public bool allowPlacingOnGhost;
		public bool allowForcedPlacementPosition;
		public int3 forcedPlacementPosition;
		public bool forcedCenter;
		public bool spreadToAll;
		public bool spreadToRegion;
		public bool allowStencilPlacement;
		public bool useBossMoonTiles;
		/// <summary>
		/// Index of the boss moon shape for the current placement; it advances after each
		/// placement.
		/// </summary>
		private int currentPlacementIndex;
		private bool placementCountCalculated;

		public override List<CombatParameter> GetCombatParameters()
		{
			// A set sigil takes priority; otherwise the first expanded variant supplies the shape,
			// and either way Copy() of the default shape is returned.
			if(sigil != null){
				return new List<CombatParameter> { new ShapeInstance { shape = sigil._defaultShape.shape.Copy()} };
			}
			return new List<CombatParameter> { new ShapeInstance { shape = expandedVariantList[0]._defaultShape.shape.Copy() } };
		}

		public HashSet<Position> GetPlacementPositions(Enemy selfEnemy){
			List<HashSet<Position>> placementShapes = new List<HashSet<Position>>();
			HashSet<Position> sharedShape;

			for(int i = 0; i < this.placementGoals.Count; i++){
				switch (this.placementGoals[i]){
					case PlacementGoal.Center:
						placementShapes.Add(Shape.DefaultBoardCenterShape().Tiles.Keys.ToHashSet<Position>());
						break;
					case PlacementGoal.Border:
						placementShapes.Add(Shape.DefaultBoardBorderShape().Tiles.Keys.ToHashSet<Position>());
						break;
					case PlacementGoal.PointUp:
						placementShapes.Add(Shape.DefaultBoardShape().Tiles.Keys.Where(position => position.IsPointUpCoordinate()).ToHashSet<Position>());
						break;
					case PlacementGoal.PointDown:
						placementShapes.Add(Shape.DefaultBoardShape().Tiles.Keys.Where(position => position.IsPointDownCoordinate()).ToHashSet<Position>());
						break;
					// Builds the union of the zero-sector shape rotated by each of the enemy's
					// current sectors, so two sectors contribute the tiles of both rotated copies.
					case PlacementGoal.InRegion:
						HashSet<Position> inRegion = new HashSet<Position>();
						foreach(Rotation rotation in selfEnemy.currentSectors){
							Shape shape = Shape.DefaultZeroSectorShape().Rotated(rotation);
							inRegion.AddRange(shape.Tiles.Keys);
						}
						placementShapes.Add(inRegion);
						break;
					// Keeps the whole board minus every tile of the enemy's rotated sectors.
					case PlacementGoal.OutOfRegion:
						HashSet<Position> outRegion = Shape.DefaultBoardShape().Tiles.Keys.ToHashSet<Position>();
						foreach(Rotation rotation in selfEnemy.currentSectors){
							foreach(Position position in Shape.DefaultZeroSectorShape().Rotated(rotation).Tiles.Keys){
								outRegion.Remove(position);
							}
						}
						placementShapes.Add(outRegion);
						break;
					case PlacementGoal.OuterBorder:
						placementShapes.Add(Shape.DefaultBoardOuterBorderShape().Tiles.Keys.ToHashSet<Position>());
						break;
					case PlacementGoal.StarPoints:
						placementShapes.Add(Shape.DefaultBoardStarPointsShape().Tiles.Keys.ToHashSet<Position>());
						break;
					default:
						placementShapes.Add(Shape.DefaultBoardShape().Tiles.Keys.ToHashSet<Position>());
						break;
				}
			}
			// No goals means no allowed positions, rather than the whole board.
			if(placementShapes.Count == 0){
				return new HashSet<Position>();
			}
			else if(placementShapes.Count == 1){
				return placementShapes[0];
			}
			else{
				// The intersection starts from the first set and narrows it in place; pass 0
				// intersects it with itself and changes nothing. Goals Border and PointUp leave
				// only point-up border tiles.
				sharedShape = placementShapes[0];
				for(int i = 0; i < placementGoals.Count; i++){
					sharedShape.IntersectWith(placementShapes[i]);
				}
				return sharedShape;
			}
		}

		public Shape GetBossMoonPlacementShape(){
			// Shapes are ordered by center x divided by 3 plus center y, and the list is rebuilt
			// on every call.
			List<Shape> shape = CombatManager.Instance.bossMoonSelector.EachTileExpandedFromSide(left).OrderBy(shape => (shape.CalculateCenterPoint(1,false).x/3) + (shape.CalculateCenterPoint(1,false).y)).ToList<Shape>();
			// An index past the end yields an empty Shape: with 3 shapes, index 3 returns new
			// Shape().
			if(shape.Count < currentPlacementIndex + 1){
				return new Shape();
			}
			return shape[currentPlacementIndex];
		}

		public int CountBossMoonPlacementShapes(){
			return CombatManager.Instance.bossMoonSelector.EachTileExpandedFromSide(left).Count();
		}

		public override int IntentWidth(Enemy selfEnemy) => GetPlacementCount();

		public int GetPlacementCount(){
			// With boss moon tiles, the count is one less than the shape count, so 5 shapes give 4
			// placements. It is computed only once, and later calls reuse it.
			if(useBossMoonTiles && !placementCountCalculated){
				placementCount = CountBossMoonPlacementShapes() - 1;
				placementCountCalculated = true;
			}
			return placementCount;
		}

		/// <summary>
		/// Resets the index to 0 and settles the placement count before any placement runs.
		/// </summary>
		public override void OnBeforeAnyEffectProcessing()
		{
			base.OnBeforeProcessing();
			currentPlacementIndex = 0;
			GetPlacementCount();
		}

		public override void OnBeforeProcessing()
		{
			// Persist stacks count the placements still to come: with placementCount 4, index 0
			// gives 3 and index 3 gives 0.
			if(useBossMoonTiles){
				SpecialAttribute repeatReference = new SpecialAttribute();
				repeatReference.type = SpecialAttribute.attributeType.Persist;
				repeatReference.stacks = placementCount - currentPlacementIndex - 1;

				// The sigil field itself is replaced by the reshaped copy, and the next placement
				// copies from it.
				sigil = sigil.Copy(true);
				sigil.SetShape(GetBossMoonPlacementShape());
				sigil.SetDefaultAttribute(repeatReference);
			}
		}

		public override void OnAfterProcessing()
		{
			base.OnAfterProcessing();
			// Advancing after each placement makes the next OnBeforeProcessing pick the next shape
			// in the sorted list.
			currentPlacementIndex++;
		}
	}
}
