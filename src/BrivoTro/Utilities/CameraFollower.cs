/*
 * Mirrors a rig's main camera onto a serialized camera, in edit mode too. It finds the target
 * lazily, then copies aspect, position and rotation only on frames where the target's aspect has
 * changed.
 */
using RenreDor.Rendering;
using MoreMountains.Tools;
using UnityEngine;

namespace BrivoTro.Utilities
{
    [ExecuteInEditMode]
    public class CameraFollower : MonoBehaviour
    {
        [SerializeField] private Camera _selfCamera;
        
        private Camera _goalCamera;
        /// <summary>
        /// -1 matches no real aspect, so the first frame after the target is found always copies.
        /// </summary>
        private float _lastAspect = -1;

        private void Update()
        {
            if(_goalCamera == null)
            {
                // Retried each frame until a rig exists, and nothing is copied on the frame the
                // camera is found. A destroyed target also lands here, because Unity objects
                // compare equal to null once destroyed.
                _goalCamera = CameraRig.Instance?.mainCamera;
                return;
            }

            // Movement of the target without an aspect change is not followed.
            if(_goalCamera.aspect == _lastAspect)
            {
                return;
            }

            _lastAspect = _goalCamera.aspect;
            _selfCamera.aspect = _lastAspect;
            _selfCamera.transform.position = _goalCamera.transform.position;
            _selfCamera.transform.rotation = _goalCamera.transform.rotation;
        }
    }
}
