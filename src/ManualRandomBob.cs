/*
 * Makes an object sway with sine waves on unscaled time. Position moves on x and y, and the euler
 * rotation of a separate container moves on x, y and z, each offset from the values captured in
 * Awake. Each axis has its own frequency, intensity and phase, and all of them are scaled by
 * globalIntensity. Axes can randomize their phase, vary their frequency by up to 10 percent and
 * reverse direction, so several copies do not move in sync.
 */
using UnityEngine;

public class ManualRandomBob : MonoBehaviour
{
    [System.Serializable]
    public class BobParameters
    {
        public float frequency = 0.2f;
        public float intensity = 1f;
        public float timeOffset;
        public bool randomizeTimeOffset;

        public void OnInit()
        {
            if (randomizeTimeOffset)
            {
                // 2π/frequency is one full sine period in seconds, so this chooses a random phase.
                // With the default frequency of 0.2, the range is up to about 31.4 seconds. It is
                // computed before the frequency is varied.
                this.timeOffset = Random.Range(0f, 2 * Mathf.PI / this.frequency);
                this.frequency *= Random.Range(0.9f, 1.1f);

                // Negating the frequency reverses the direction of motion for roughly half of the
                // randomized objects.
                if(Random.value > 0.5)
                    this.frequency *= -1;
            }
        }
    }

    [SerializeField]
    public float globalIntensity = 1f;
    private Vector3 startPositionLocal;
    private Vector3 startRotationLocal;

    [SerializeField]
    private BobParameters horizontalMotion;
    [SerializeField]
    private BobParameters verticalMotion;
    [SerializeField]
    private BobParameters rotation;
    [SerializeField]
    private BobParameters rotation_x;
    [SerializeField]
    private BobParameters rotation_y;

    [SerializeField]
    private GameObject rotationContainer;

    private float age;

    private void Awake()
    {
        this.startPositionLocal = this.gameObject.transform.localPosition;
        // rotationContainer must be assigned, or Awake throws before any axis is initialized.
        this.startRotationLocal = rotationContainer.transform.localEulerAngles;

        horizontalMotion.OnInit();
        verticalMotion.OnInit();
        rotation.OnInit();
        rotation_x.OnInit();
        rotation_y.OnInit();
    }

    private void Update()
    {
        // Uses unscaled time so the motion continues while the game is paused by the time scale.
        this.age += Time.unscaledDeltaTime;

        var xBob = CalculateBobAmount(horizontalMotion);
        var yBob = CalculateBobAmount(verticalMotion);
        var zRot = CalculateBobAmount(rotation);
        var xRot = CalculateBobAmount(rotation_x);
        var yRot = CalculateBobAmount(rotation_y);

        // The two-argument Vector3 leaves z at zero, so depth always stays at its start value.
        gameObject.transform.localPosition = startPositionLocal + new Vector3(xBob, yBob);
        rotationContainer.transform.localEulerAngles = new Vector3(startRotationLocal.x + xRot, startRotationLocal.y + yRot, startRotationLocal.z + zRot);
    }

    private float CalculateBobAmount(BobParameters parameters)
    {
        // Frequency is in radians per second. The result swings within ±intensity×globalIntensity;
        // for example, intensity 1 and global 2 give ±2.
        return (Mathf.Sin((age + parameters.timeOffset) * parameters.frequency) * parameters.intensity) * globalIntensity;
    }
}
