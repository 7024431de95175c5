/*
 * Every LateUpdate, in edit mode too, overwrites the world rotation with fixed Euler angles, so
 * any rotation inherited from parents is cancelled.
 */
using UnityEngine;

namespace BrivoTro.Utilities
{
    [ExecuteInEditMode]
    public class AlwaysFaceForward : MonoBehaviour
    {
        public Vector3 worldDirection;
        private void LateUpdate()
        {
            transform.rotation = Quaternion.Euler(worldDirection);
        }
    } 
}
