/*
 * Destroys its own GameObject at Start unless the chosen launch argument was passed. A
 * LaunchArgumentHelper must have run Awake first, or currentArgs is null.
 */
using UnityEngine;

namespace BrivoTro.Utilities
{
    public class RequireArgument : MonoBehaviour
    {
        [SerializeField] private LaunchArgumentHelper.CommandLineArgument requiredArgs;

        private void Start()
        {
            if (!LaunchArgumentHelper.currentArgs.Contains(requiredArgs))
            {
                Destroy(gameObject);
            }
        }
    }
}
