using RenreDor.Combat;
using RenreDor.Sigils;
using System;
using RenreDor;
using System.Collections.Generic;
using RenreDor.Combat.Enemies;
using RenreDor.Geometry;
using UnityEngine;

[Serializable]
public class EncounterEnemy
{
    public int turnOffset;
    public int healthOffset;
    
    public Enemy.EnemyReference enemy;
    public EnemyBoardPosition defaultEnemyBoardPosition;

    [SerializeField] private bool useOverrideRegionPosition = false;
    public EnemyBoardPosition enemyRegionOverridePosition;
    
    public bool useOverrideTransform = false;
    public Vector3 overrideBoardPosition;
    
    ///
    /// A person can add up to 3 regions (think E1, E2, E3)
    /// E2 creates two regions - {E2, E3}, {E1, E2}
    /// E3 Creates one region - {E3, E1}
    /// Give blank list if you want them to exist within all places.
    ///
    public List<Rotation> EnemyRegions;
    
    public EnemyBoardPosition GetRegionPosition()
    {
        // An inspector flag chooses the override position over the default.
        if (useOverrideRegionPosition)
        {
            return enemyRegionOverridePosition;
        }
        return defaultEnemyBoardPosition;
    }
    
    // This is the order that they are listed in the inspector
    public enum EnemyBoardPosition
    {
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Six = 6,
        Seven = 7,
        Eight = 8,
        Nine = 9,
        Ten = 10,
        Eleven = 11,
        /// <summary>
        /// Twelve is 0, so twelve wraps to zero, the way a clock value taken modulo 12 would.
        /// </summary>
        Twelve = 0
        
    }
    
}
