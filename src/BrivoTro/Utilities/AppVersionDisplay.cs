/*
 * On Start, writes "v" followed by the application version into the sibling TextMeshPro label, but
 * only once bootstrapping has finished; otherwise the label keeps its authored text.
 */
using RenreDor.SceneManagement;
using TMPro;
using UnityEngine;

namespace BrivoTro.Utilities
{
    public class AppVersionDisplay : MonoBehaviour
    {
        private void Start() 
        {
            if(!SceneLoader.bootstrappingComplete)
            {
                return;
            }

            GetComponent<TextMeshProUGUI>().text = $"v{Application.version}";
        }
    }
}
