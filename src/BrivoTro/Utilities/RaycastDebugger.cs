/*
 * Editor aid. Each frame it casts a physics ray from Camera.main through the mouse, and the Scene
 * view draws it yellow up to the hit point, or white for 1000 units when nothing was hit.
 */
using UnityEngine;
namespace BrivoTro.Utilities
{
    public class RaycastDebugger : MonoBehaviour
    {
        /// <summary>
        /// Kept from Update so that OnDrawGizmos can size the ray by hit.distance.
        /// </summary>
        RaycastHit hit;
        bool hasHit;

        void Update()
        {
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                hasHit = true;
            }
            else
            {
                hasHit = false;
            }
        }

        void OnDrawGizmos()
        {
            if (hasHit)
            {
                Debug.DrawRay(Camera.main.ScreenPointToRay(Input.mousePosition).origin, Camera.main.ScreenPointToRay(Input.mousePosition).direction * hit.distance, Color.yellow);
            }
            else
            {
                Debug.DrawRay(Camera.main.ScreenPointToRay(Input.mousePosition).origin, Camera.main.ScreenPointToRay(Input.mousePosition).direction * 1000, Color.white);
            }
        }
    }
}
