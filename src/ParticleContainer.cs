using System.Collections.Generic;
using RenreDor.Audio;
using RenreDor.Combat.Interface;
using System.Threading.Tasks;
using BrivoTro.Utilities;
using UnityEngine;
using Cysharp.Threading.Tasks;
using System;

/// <summary>
/// Maintains the particle prefab that is creating a specific region attack or block on enemy-cast.
/// </summary>
public class ParticleContainer : MonoBehaviour
{
    /// <summary>
    /// The type of particle that will be spawned by this particle container.
    /// </summary>
    [SerializeField]
    private RuneParticle shieldOrbPrefab = null;

    /// <summary>
    /// The type of particle that will be spawned by this particle container.
    /// </summary>
    [SerializeField]
    private RuneParticle damageOrbPrefab = null;

    /// <summary>
    /// The enemy region owning this particle.
    /// </summary>
    [SerializeField]
    private EnemyRegionIndicator region = null;

    /// <summary>
    /// A list of callbacks to perform when the particle in question has hit its destination.
    /// </summary>
    List<Func<UniTask>> performOnParticleReachDestination = new List<Func<UniTask>>();

    /// <summary>
    /// A list of UniTasks currently running through a particle collision.
    /// </summary>
    List<UniTask> activeTasks = new List<UniTask>();

    /// <summary>
    /// Instantiates a shield particle prefab and has it originate at a given position.
    /// </summary>
    /// <param name="position"></param>
    public void SpawnShieldOrbAt(Vector3 position, Func<UniTask> callback)
    {
        Debug.Log("Spawn shield particle with callback!");
        // Callbacks queue in order and are run first in, first out when particles arrive, whatever
        // particle reaches first.
        performOnParticleReachDestination.Add(callback);
        SpawnShieldOrbAt(position);
    }

    public void SpawnShieldOrbAt(Vector3 position)
    {
        // Checks against Unity's destroyed-object null, so a spawn on a torn-down container does
        // nothing, though its callback stays queued.
        if (this == null || gameObject == null) return;
        RuneParticle particle = Instantiate(shieldOrbPrefab, gameObject.transform);
        particle.Initialize(position, this);
    }

    /// <summary>
    /// Instantiates a damage particle prefab and has it originate at a given position.
    /// </summary>
    /// <param name="position"></param>
    public void SpawnDamageOrbAt(Vector3 position, Func<UniTask> callback)
    {
        Debug.Log("Spawn damage particle with callback!");
        performOnParticleReachDestination.Add(callback);
        SpawnDamageOrbAt(position);
    }

    public void SpawnDamageOrbAt(Vector3 position)
    {
        if (this == null || gameObject == null) return;
        RuneParticle particle = Instantiate(damageOrbPrefab, gameObject.transform);
        // Damage orbs fly toward the region's source enemy; shield orbs head for this container's
        // own position.
        particle.Initialize(position, this, region.sourceEnemy.gameObject.transform.position);
    }

    /// <summary>
    /// Called when a shield particle has hit its destination, and triggers the enemy region's VFX.
    /// </summary>
    public void OnShieldParticleHit()
    {
        if (region != null)
        {
            AudioManager.Trigger(AudioTrigger.TriggerType.Enemy_BlockApplied);
            region.ShowShieldVFX();
        }
    }

    /// <summary>
    /// Called when a damage particle has hit its destination.
    /// </summary>
    public void OnDamageParticleHit()
    {
    }

    /// <summary>
    /// Hook for a particle reaching its destination. Calls a custom callback function if one has been assigned (and removes it from the list of callbacks).
    /// </summary>
    /// <returns></returns>
    public async UniTask OnReachDestination()
    {
        Debug.Log("Particle reached destination!");
        // A particle with no queued callback, such as one spawned by the overloads that take no
        // callback, only logs.
        if (performOnParticleReachDestination.Count > 0)
        {
            // The callback starts before it is removed from the queue, and its task is kept so
            // FinalizeCallbacks can wait for it.
            UniTask next = performOnParticleReachDestination[0]();
            performOnParticleReachDestination.RemoveAt(0);
            
            activeTasks.Add(next);
        }
    }

    /// <summary>
    /// Ensures all callback functions are called, even if particles don't hit their destinations.
    /// </summary>
    /// <returns></returns>
    public async UniTask FinalizeCallbacks()
    {
        // Waits up to 5 seconds for particles to drain the queue, then runs the leftovers itself.
        Debug.Log($"Finalizing callbacks! Remaining: {performOnParticleReachDestination.Count}");

        await Task.WhenAny(
            STasync.WaitUntil(() => performOnParticleReachDestination.Count == 0 || this == null || gameObject == null),
            Task.Delay(5000));

        //If object was destroyed, don't do anything!
        if (this == null || gameObject == null) return;

        // Leftover callbacks run in order and are removed from the list before running.
        if (performOnParticleReachDestination.Count > 0)
        {
            while (performOnParticleReachDestination.Count > 0)
            {
                var task = performOnParticleReachDestination[0];
                performOnParticleReachDestination.RemoveAt(0);
                await task();
            }
        }

        // The list is replaced after waiting, so the next round does not await tasks that have
        // already finished.
        await UniTask.WhenAll(activeTasks);
        activeTasks = new List<UniTask>();
    }
}
