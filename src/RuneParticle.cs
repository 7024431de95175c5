using Cysharp.Threading.Tasks;
using RenreDor.Audio;
using UnityEngine;

/// <summary>
/// Displayed on cast of either a block or attack sigil at a region enemy when an enemy casts.
/// </summary>
public class RuneParticle : MonoBehaviour
{
    /// <summary>
    /// The starting position of the particle.
    /// </summary>
    private Vector3 originPosition;

    /// <summary>
    /// The final position of the particle.
    /// </summary>
    private Vector3 destinationPosition;

    /// <summary>
    /// The container that spawned the particle.
    /// </summary>
    private ParticleContainer particleContainer;

    /// <summary>
    /// The velocity of the particle.
    /// </summary>
    private Vector3 velocity;

    /// <summary>
    /// The initial velocity of a particle traveling to enemy from the player.
    /// </summary>
    [SerializeField]
    private float initialSpeed = 100;

    /// <summary>
    /// The speed at which a particle travels to an enemy from the player.
    /// </summary>
    [SerializeField]
    private float acceleration = 100;

    /// <summary>
    /// VFX to use at hit location for damage sigil cast effects.
    /// </summary>
    [SerializeField] 
    private GameObject takeDamageImpact = null;

    /// <summary>
    /// Describes whether this particle is for dealing damage or giving block to an enemy.
    /// </summary>
    [SerializeField]
    private ParticleType particleType = ParticleType.ShieldParticle;

    /// <summary>
    /// Initializes the particle with its start and end points, as well as a holder for itself, so it can tell the particle container that it has reached its destination.
    /// </summary>
    /// <param name="originTransform"></param>
    /// <param name="particleContainer"></param>
    /// <param name="destinationTransform"></param>
    public void Initialize(Vector3 originTransform, ParticleContainer particleContainer, Vector3 destinationTransform)
    {
        originPosition = originTransform;
        this.particleContainer = particleContainer;
        this.destinationPosition = destinationTransform;

        // Only the xy direction counts: z is zeroed before normalizing, so depth never slows the
        // flight.
        velocity = destinationTransform - originTransform;
        velocity.z = 0;
        velocity = velocity.normalized * initialSpeed;
        transform.position = originTransform;
        AudioManager.Trigger(AudioTrigger.TriggerType.Sigil_RuneActivated);
    }
    
    /// <summary>
    /// Without a destination the particle aims at its own spawn point, which is the container's
    /// position.
    /// </summary>
    public void Initialize(Vector3 originTransform, ParticleContainer particleContainer)
    {
        Initialize(originTransform, particleContainer, gameObject.transform.position);
    }

    /// <summary>
    /// Per-frame updates. Moves the particles along their path.
    /// </summary>
    private async void Update()
    {
        // Moving half a step before and half after the speed change averages the old and new
        // speeds across the frame.
        gameObject.transform.position += velocity * Time.deltaTime * .5f;

        // When the velocity points away from the target in 2D, the particle has passed it, and
        // this counts as a hit.
        if (Vector2.Dot(velocity, destinationPosition - transform.position) < 0)
        {
            // The particle is destroyed only after the hit handling and the container's callback
            // start have finished.
            enabled = false;
            await OnParticleHit();
            Destroy(gameObject);
        }
        
        // acceleration is a per-second factor; at 100 and a 0.016 s frame the speed grows about
        // 1.08 times.
        velocity *= Mathf.Pow(acceleration, Mathf.Clamp(Time.deltaTime, 0, .1f)); // Cap max delta to .1f to prevent acceleration spiral on lag spikes

        gameObject.transform.position += velocity * Time.deltaTime * .5f;
    }

    /// <summary>
    /// Performs on hit events based on what type of particle it is: does shake on hit and instantiates visual indicators of attack/block gain, then tells the particle container it has hit and should finish out.
    /// </summary>
    /// <returns></returns>
    public async UniTask OnParticleHit()
    {
        // Both types shake the screen at the same preset; only damage particles leave an impact
        // effect.
        switch (particleType)
        {
            case ParticleType.ShieldParticle:
                particleContainer.OnShieldParticleHit();
                ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Medium);
                break;
            case ParticleType.DamageParticle:
                particleContainer.OnDamageParticleHit();
                ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Medium);
                TryMakeOnDamageImpact();
                break;
        }

        // The container is told last, so the hit effects play before its queued callback starts.
        await particleContainer.OnReachDestination();
    }

    /// <summary>
    /// If this is a damage particle, instantiates a damage impact event at the destination position.
    /// </summary>
    private void TryMakeOnDamageImpact()
    {
        if(takeDamageImpact == null)
        {
            return;
        }
        // The impact is attached two levels up, so it outlives this particle and its container.
        var newImpact = Instantiate(takeDamageImpact, transform.parent.parent);
        newImpact.transform.position = transform.position;
    }

    /// <summary>
    /// Describes whether this particle is giving block or damaging the player.
    /// </summary>
    public enum ParticleType
    {
        ShieldParticle = 1,
        DamageParticle = 2
    }
}
