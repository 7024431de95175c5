/*
 * Configuration-only effect holding a list of BoardEdit entries, each pairing a shape and int3
 * translation with an edit type and preset, plus moon-scale and board-grid settings; intent width
 * is always 1.
 */
using System.Collections.Generic;
using RenreDor.Combat.Enemies;
using RenreDor.Geometry;
using RenreDor.GameState;
using RenreDor.Sigils.Definitions;
using UnityEngine;
using System;
using RenreDor.Sigils;
using Sirenix.Serialization;
using Unity.Mathematics;

//Moon changes!

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemyBoardChangeEffect : EnemyEffect
	{
		[Serializable]
		public class BoardEdit
		{
			/// <summary>
			/// OdinSerialize has Sirenix's serializer store these two fields.
			/// </summary>
			[OdinSerialize]
			public SingleShape shapeData;
			[OdinSerialize]
			public int3 translation;
			public enum EditType
			{
				Addition,
				Shift,
				ReverseShift,
				Removal,
				Merge,
			}
			/// <summary>
			/// New edits default to Addition with no preset.
			/// </summary>
			public EditType editType = EditType.Addition;
			public enum EditPreset
			{
				None,
				Moon_Expand,
				Moon_Collapse
			}
			public EditPreset editPreset = EditPreset.None;
		}
		public List<BoardEdit> addedBoardEdits;
		public bool scaleMoon = false;
		public float targetMoonScale = 1;
		public bool updateBoardGrid = false;
		public BoardVisualizationManager.HexBoardSize boardSize;

		public override int IntentWidth(Enemy selfEnemy) => 1;
	}
}
