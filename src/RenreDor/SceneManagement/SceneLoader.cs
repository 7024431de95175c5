/*
 * Bootstraps the game and then loads scenes. Awake checks Steam, makes this object the persistent
 * singleton, runs startup setup and loads build index 1; after that, its methods load scenes by
 * name through a coroutine. sceneIsLoading is raised for the length of each load, and the
 * transitioned main-menu load uses it to refuse a second request while one is under way.
 * bootstrappingComplete is a static flag that OnDestroy clears when the current instance goes
 * away.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using System.Collections;
using Febucci.UI.Core;
using Cysharp.Threading.Tasks;
using RenreDor.Shared.RichText;
using BrivoTro.Utilities;

namespace RenreDor.SceneManagement
{
    public class SceneLoader : MonoBehaviour
    {
        public static SceneLoader Instance;

        public bool sceneIsLoading;
        public static bool bootstrappingComplete;

        [SerializeField] private SteamworksHelper steamworksHelper;
        
        void Awake()
        {
            // Generic logging data for QA
            Debug.Log($"Application Version Number: {Application.version}");
            
            // Checked before the singleton is taken, so a failed Steam start quits without
            // replacing Instance or loading any scene. Application.Quit does nothing in the
            // editor, so there the object stays idle.
            if(!steamworksHelper.InitSteam())
            {
                Debug.LogError("Steam User Does Not Own App or Steam was closed!");
                Application.Quit();
                return;
            }

            if (Instance != null)
            {
                // The newer loader wins and the old one's whole GameObject is destroyed. Destroy
                // is deferred to the end of the frame, so when the old OnDestroy runs, Instance
                // already points here and its check leaves the statics alone.
                Destroy(Instance.gameObject);
            }

            Instance = this;
            DontDestroyOnLoad(gameObject);

            LocalizedParamaterManager.LocalizeOnStartup();
            
            SplashScreenManager.playSplashScreen = true;
            ControllerGlyphMap.Instance.OverrideRumbleVal(0f);

            // Replaces the current scene with build index 1; this object survives the switch
            // through DontDestroyOnLoad.
            SceneManager.LoadScene(1);
        }

        void OnDestroy()
        {
            // Only the current singleton resets the statics, so destroying a replaced loader does
            // not clear the newer one's state.
            if(Instance == this)
            {
                Instance = null;
                bootstrappingComplete = false;
            }
        }

        public void LoadCombatScene()
        {
            // Starts a load without checking sceneIsLoading, unlike the transitioned variant.
            StartCoroutine(AsyncSceneLoad("CombatScene"));
            
        }

        public void LoadMainMenuScene()
        {
            StartCoroutine(AsyncSceneLoad("MainMenuScene"));
        }

        public async void LoadMainMenuSceneWithTransition()
        {
            if(sceneIsLoading)
            {
                return;
            }

            // Raised before the awaits, so calls that arrive during the fade return at the guard;
            // AsyncSceneLoad lowers it when the load finishes.
            sceneIsLoading = true;
            WishlistScreen.ShowWishlistScreenOnNextStartup();
            await BasicTransitionManager.Instance.FadeIn();        
            await UniTask.NextFrame();
            StartCoroutine(AsyncSceneLoad("MainMenuScene"));
        }

        private IEnumerator AsyncSceneLoad(string sceneName)
        {
            sceneIsLoading = true;
            AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(sceneName);

            // Polled once per frame. The coroutine runs on this persistent object, so it keeps
            // running across the scene switch.
            while (!asyncLoad.isDone)
            {
                yield return null;
            }

            sceneIsLoading = false;
        }
    }
}
