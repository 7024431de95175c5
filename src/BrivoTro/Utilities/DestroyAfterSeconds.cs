/*
 * Destroys its own GameObject the set number of seconds after Start; a value of zero removes it at
 * the end of that frame.
 */
using UnityEngine;
namespace BrivoTro.Utilities
{
    public class DestroyAfterSeconds : MonoBehaviour
    {
        [SerializeField] private float destroyAfterSeconds;
        void Start()
        {
            Destroy(gameObject, destroyAfterSeconds);
        }
    }
}
