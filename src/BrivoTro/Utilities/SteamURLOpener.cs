/*
 * Button handlers that open either a configured web page, or the store page through
 * SteamworksHelper, inside the Steam overlay.
 */
using Steamworks;
using UnityEngine;
using UnityEngine.Serialization;

namespace BrivoTro.Utilities
{
    public class SteamURLOpener : MonoBehaviour
    {
        [SerializeField] private string url;

        public void OpenURL()
        {
            SteamFriends.OpenWebOverlay(url, false);
        }
        
        public void OpenStorePage()
        {
            SteamworksHelper.OpenStorePageOverlay();
        }
    }
}
