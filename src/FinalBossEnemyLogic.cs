/*
 * Picks the final boss's moves each turn from two moon enemies and two moon sigils on the main
 * board. If a blocked-moon sigil is found, its move group is used. Otherwise the boss alternates
 * between targeting the left and right moon by the parity of run seed plus turn count. Each branch
 * also sets the variant flags on both moons' StandardEnemyLogic, then makes both moons recompute
 * and redisplay their intent. PopulateSource must be called so the owning enemy is set as the
 * source on every effect in every move group.
 */
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.EnemyEffects;
using RenreDor.Sigils.Definitions;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System.Collections.Generic;
using UnityEngine;

public class FinalBossEnemyLogic : EnemyLogic
{
  [OdinSerialize] public StandardMoveGroup PreCombatMoves = new();
  [OdinSerialize] public StandardMoveGroup TargetLeftMoon = new();
  [OdinSerialize] public StandardMoveGroup TargetRightMoon = new();
  [OdinSerialize] public StandardMoveGroup LeftMoonBlocked = new();
  [OdinSerialize] public StandardMoveGroup RightMoonBlocked = new();
  /// <summary>
  /// The two sigil names are matched against sigil _internalName on the main board. The two moon
  /// names are matched against Enemy.internalName.
  /// </summary>
  [OdinSerialize] public string leftMoonSigilName;
  [OdinSerialize] public string rightMoonSigilName;
  [OdinSerialize] public string leftMoonName;
  [OdinSerialize] public string rightMoonName;
  private bool targetLeftMoon = false;
  [OdinSerialize] public bool randomizeMainMoves;
  public int maxMoveRepeatCount = 1;
  int lastMoveRepeatCount = 0;
  private int lastTurnMainMoveIndex = -10;
  private int lastTurnCount = -10;
  
  [SerializeField] private bool allowMinTurnForSolo = false;
  [SerializeField] private int minTurnForSolo = 999;
  
  [SerializeField] private bool allowSoloOverrideThreshold = false;
  [SerializeField] private int overrideSoloThreshold = 1;
  
  [SerializeField] private bool allowIsSoloMoves = false;
  public List<StandardMoveGroup> IsSoloMoves = new List<StandardMoveGroup>();
  
  /// <summary>
  /// When false, DetermineOnDeathMoves returns an empty list.
  /// </summary>
  [SerializeField] private bool allowOnDeathMoves = false;
  public StandardMoveGroup OnDeathMoves = new();
  
  [SerializeField] private bool allowOnSplitMoves = false;
  public StandardMoveGroup OnSplitMoves = new();
  
  [SerializeField] private bool allowOnMissingHealthMoves = false;
  public int missingHealthThreshold;
  public List<StandardMoveGroup> MissingHealthMoves = new List<StandardMoveGroup>();
  
  /// <summary>
  /// When false, DeterminePostStunnedMoves leaves the boss with no moves after a stun.
  /// </summary>
  [SerializeField] private bool allowPostStunnedMoves = false;
  public List<StandardMoveGroup> PostStunnedMoves = new List<StandardMoveGroup>();
  
  
  [SerializeField] private bool unsafe_randomizeJUSTMainMoves = false;

  protected override void DetermineMoves(CombatManager combatManager, Enemy selfEnemy, CombatantState readonly_playerState)
  {
    // Cleared first, so if either moon is missing the boss has no moves this turn.
    enemyMoves.Clear();

    int currentTurnCount = turnCount;
    lastTurnCount = turnCount;

    var foundLeft = false;
    var foundRight = false;
    
    // The loop stops at the first sigil that matches either name. If both moon sigils are on the
    // board, whichever comes first in mainBoard decides the branch.
    foreach (var sigil in CombatManager.mainBoard)
    {
      if (sigil._internalName == leftMoonSigilName)
      {
        foundLeft = true;
        break;
      }
      else if (sigil._internalName == rightMoonSigilName)
      {
        foundRight = true;
        break;
      }
    }
    Enemy foundLeftEnemy = null;
    Enemy foundRightEnemy = null;
    // Null entries are skipped, and if several enemies share a moon name, the last one found is
    // used.
    foreach (var enemy in Enemy.GetEnemies())
    {
      if (enemy == null)
      {
        continue;
      }

      if (enemy.internalName == leftMoonName)
      {
        foundLeftEnemy = enemy;
      }
      else if (enemy.internalName == rightMoonName)
      {
        foundRightEnemy = enemy;
      }
    }
    
    // Returns before any variant flags are touched, so the moons keep the flags from the previous
    // turn.
    if (foundRightEnemy == null || foundLeftEnemy == null)
    {
      // Shouldn't happen
      return;
    }
    
    // Blocked moons take priority over the alternating target
    if (foundRight)
    {
      // Will target question mark glyphs, ensure correct move is displayed
      var rightLogic = foundRightEnemy.GetEnemyLogic_Unsafe() as StandardEnemyLogic;
      if (rightLogic != null)
      {
        rightLogic.useVariantMoves = true;
        rightLogic.useSecondaryVariantMoves = false;
      }
      
      var leftLogic = foundLeftEnemy.GetEnemyLogic_Unsafe() as StandardEnemyLogic;
      if (leftLogic != null)
      {
        leftLogic.useVariantMoves = false;
        leftLogic.useSecondaryVariantMoves = false;
      }
      
      enemyMoves = new List<EnemyEffect>(RightMoonBlocked.enemyEffects);
    }
    else if(foundLeft)
    {
      // Will target question mark glyphs, ensure correct move is displayed
      var rightLogic = foundRightEnemy.GetEnemyLogic_Unsafe() as StandardEnemyLogic;
      if (rightLogic != null)
      {
        rightLogic.useVariantMoves = false;
        rightLogic.useSecondaryVariantMoves = false;
      }
      
      var leftLogic = foundLeftEnemy.GetEnemyLogic_Unsafe() as StandardEnemyLogic;
      if (leftLogic != null)
      {
        leftLogic.useVariantMoves = true;
        leftLogic.useSecondaryVariantMoves = false;
      }
      
      enemyMoves = new List<EnemyEffect>(LeftMoonBlocked.enemyEffects);
    }
    else if ((SaveUtility.unsafe_cachedRunData.runSeed + currentTurnCount) % 2 == 0)
    {
      var rightLogic = foundRightEnemy.GetEnemyLogic_Unsafe() as StandardEnemyLogic;
      if (rightLogic != null)
      {
        rightLogic.useVariantMoves = false;
        rightLogic.useSecondaryVariantMoves = false;
      }
      
      var leftLogic = foundLeftEnemy.GetEnemyLogic_Unsafe() as StandardEnemyLogic;
      if (leftLogic != null)
      {
        leftLogic.useVariantMoves = false;
        // The moon being targeted switches to its secondary variant moves, and the other moon goes
        // back to its standard moves.
        leftLogic.useSecondaryVariantMoves = true;
      }
      
      
      enemyMoves = new List<EnemyEffect>(TargetLeftMoon.enemyEffects);
    }
    else
    {
      var rightLogic = foundRightEnemy.GetEnemyLogic_Unsafe() as StandardEnemyLogic;
      if (rightLogic != null)
      {
        rightLogic.useVariantMoves = false;
        rightLogic.useSecondaryVariantMoves = true;
      }
      
      var leftLogic = foundLeftEnemy.GetEnemyLogic_Unsafe() as StandardEnemyLogic;
      if (leftLogic != null)
      {
        leftLogic.useVariantMoves = false;
        leftLogic.useSecondaryVariantMoves = false;
      }

      enemyMoves = new List<EnemyEffect>(TargetRightMoon.enemyEffects);
    }

    // The moons are re-evaluated only after their flags are set, so the intent they display
    // matches the branch chosen above.
    foundLeftEnemy?.DetermineMove(combatManager, PlayerRepresentation.Instance.state);
    foundLeftEnemy?.ForceUpdateIntent();
    foundRightEnemy?.DetermineMove(combatManager, PlayerRepresentation.Instance.state);
    foundRightEnemy?.ForceUpdateIntent();
  }

  /// <summary>
  /// Picks the post-stun group by how far into recovery the boss is. The index is
  /// PostStunnedMoves.Count minus stunnedTurnsRemaining. For example, with 3 groups, 3 turns
  /// remaining gives group 0 and 1 remaining gives group 2. For the index to be valid,
  /// stunnedTurnsRemaining must be between 1 and Count.
  /// </summary>
  protected override void DeterminePostStunnedMoves(CombatManager combatManager, Enemy selfEnemy, CombatantState readonly_playerState)
  {
    enemyMoves.Clear();
    
    var cycleTurnCount = GetPostStunnedTurnCount() - this.stunnedTurnsRemaining;

    if (this.allowPostStunnedMoves == false)
    {
      return;
    }
    
    enemyMoves = new List<EnemyEffect>(PostStunnedMoves[cycleTurnCount].enemyEffects);
  }

  /// <summary>
  /// The post-stun phase lasts exactly as many turns as there are configured groups.
  /// </summary>
  public override int GetPostStunnedTurnCount()
  {
    return PostStunnedMoves.Count;
  }

  /// <summary>
  /// Returns a copy, so callers that change the list do not change the serialized group.
  /// </summary>
  protected override List<EnemyEffect> DeterminePreCombatMoves(CombatManager combatManager, Enemy selfEnemy, CombatantState readonly_playerState)
  {
    return new List<EnemyEffect>(PreCombatMoves.enemyEffects);
  }

  protected override List<EnemyEffect> DetermineOnDeathMoves(CombatManager combatManager, Enemy selfEnemy)
  {
    if (this.allowOnDeathMoves == false)
    {
      return new List<EnemyEffect>();
    }

    return new List<EnemyEffect>(OnDeathMoves.enemyEffects);
  }

  protected override List<EnemyEffect> DetermineOnSplitMoves(CombatManager combatManager, Enemy selfEnemy)
  {
    if (this.allowOnSplitMoves == false)
    {
      return new List<EnemyEffect>();
    }

    return new List<EnemyEffect>(OnSplitMoves.enemyEffects);
  }

  /// <summary>
  /// Sets the same source on every effect in all ten move groups. The move lists built in
  /// DetermineMoves copy only the list and not the effects, so the source set here is what those
  /// copies hold.
  /// </summary>
  public void PopulateSource(Enemy source)
  {
    foreach (var moveGroup in IsSoloMoves)
    {
      moveGroup.enemyEffects.ForEach(move =>
      {
        move.source = source;
      });
    }
    
    foreach (var moveGroup in MissingHealthMoves)
    {
      moveGroup.enemyEffects.ForEach(move =>
      {
        move.source = source;
      });
    }
    
    foreach (var moveGroup in PostStunnedMoves)
    {
      moveGroup.enemyEffects.ForEach(move =>
      {
        move.source = source;
      });
    }
    
    PreCombatMoves.enemyEffects.ForEach(move =>
    {
      move.source = source;
    });
    
    OnDeathMoves.enemyEffects.ForEach(move =>
    {
      move.source = source;
    });
    
    OnSplitMoves.enemyEffects.ForEach(move =>
    {
      move.source = source;
    });
    
    TargetLeftMoon.enemyEffects.ForEach(move =>
    {
      move.source = source;
    });
    
    TargetRightMoon.enemyEffects.ForEach(move =>
    {
      move.source = source;
    });
    
    LeftMoonBlocked.enemyEffects.ForEach(move =>
    {
      move.source = source;
    });
    
    RightMoonBlocked.enemyEffects.ForEach(move =>
    {
      move.source = source;
    });
  }

  /// <summary>
  /// SerializeReference lets the list store effects of different EnemyEffect subclasses.
  /// </summary>
  [System.Serializable]
  public class StandardMoveGroup
  {
    [SerializeReference] public List<EnemyEffect> enemyEffects = new();
  }
}
