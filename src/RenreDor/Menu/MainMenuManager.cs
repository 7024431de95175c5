/*
 * Drives the main menu scene. Once bootstrapping is confirmed, it resets menu audio, screen shake
 * and controller UI state, then wires up the buttons. The resume button is enabled only after an
 * asynchronous save check. Starting a new run archives any existing run as abandoned, creates a
 * fresh run for the chosen class, fades out and loads the combat scene. Resuming fades and loads
 * the combat scene directly. StartNewRun and ResumeRun share the isStartingRun flag, so only the
 * first request through either one proceeds.
 */
using Cysharp.Threading.Tasks;
using RenreDor.Audio;
using RenreDor.Environments;
using RenreDor.SceneManagement;
using RenreDor.Settings;
using RenreDor.Shared;
using Sirenix.Utilities;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.VFX;

namespace RenreDor.Menu
{
    public class MainMenuManager : MonoBehaviour
    {
        public TMP_InputField seedInput;
        public GenericButtonManager resumeRunButton;
        public GenericButtonManager selectCharacterButton;
        public GenericButtonManager returnFromCharacterButton;
        public GenericButtonManager startRunButton;
        public GenericButtonManager closeAppButton;

        public ControllerUIInputManager.ControllerUILayout menuUILayout;

        [SerializeField]
        CharacterSelectionMenu characterSelectionMenu;
        [SerializeField]
        AscensionLevelMenu ascensionLevelMenu;


        /// <summary>
        /// Set by StartNewRun and ResumeRun and never cleared in this class, so after the first
        /// accepted click every later start or resume request is ignored for the rest of this
        /// component's life.
        /// </summary>
        private bool isStartingRun;

        /// <summary>
        /// Static, so it survives scene loads; Start consumes it once by showing the credits and
        /// then clearing it.
        /// </summary>
        public static bool showCreditsOnNextMenuLoad;

        [SerializeField]
        GameObject creditsObject;

        void Awake()
        {
            // Without a SceneLoader the static bootstrap flag is left as it was, and if it is
            // still false, Start skips all menu setup.
            if (SceneLoader.Instance == null)
            {
                return;
            }

            SceneLoader.bootstrappingComplete = true;

            Debug.Log("Bootstrapping Complete!");
        }

        public void OnAscensionLevelMenuClose()
        {
            characterSelectionMenu.UpdateAscensionText();
        }

        // Start is called before the first frame update
        void Start()
        {
            // Returning here leaves the buttons without listeners and the resume button in
            // whatever state the scene gave it.
            if (!SceneLoader.bootstrappingComplete)
            {
                return;
            }

            // Clears any tutorial request left over from an earlier StartNewRun_FeldrynTutorial
            // call, so a normal start uses the selected class.
            SaveUtility.forceTutorial = false;

            AudioManager.SetWorld(BackgroundType.Menu);
            AudioManager.Trigger(AudioTrigger.TriggerType.Ambience_Stop);

            // Resume starts disabled; only the asynchronous validity check below can enable it,
            // and that check runs only when a current run exists.
            resumeRunButton.SetButtonDisabled(true);


            // HasCurrentRun acts as a quick gate, while the full check is fired without awaiting,
            // so Start finishes before the resume button's final state is known.
            if (SaveUtility.HasCurrentRun())
            {
                ResumeRunSafteyChecksComplete().Forget();
            }
            resumeRunButton.Selected.AddListener(delegate { ResumeRun().Forget(); });
            selectCharacterButton.Selected.AddListener(delegate { characterSelectionMenu.OpenMenu(); });

            startRunButton.Selected.AddListener(delegate { StartNewRun(); });
            closeAppButton.Selected.AddListener(delegate { Application.Quit(); });

            ScreenShakeManager.StopAllShake();

            ControllerUIInputManager.Instance.ClearForMainMenu();
            // The menu's own layout is inserted at index 0 immediately after the main-menu clear.
            ControllerUIInputManager.Instance.InsertUILayout(menuUILayout, 0);

            DiscordSocialManagaer.SetSmartRichPressence();

            if (showCreditsOnNextMenuLoad)
            {
                creditsObject.SetActive(true);
                showCreditsOnNextMenuLoad = false;
            }
        }

        async UniTask ResumeRunSafteyChecksComplete()
        {
            var hasRun = await SaveUtility.HasValidCurrentRun();
            // The menu may have been destroyed while the save check was awaited, so the button is
            // tested with a Unity-aware null check before use.
            if (!resumeRunButton.SafeIsUnityNull())
            {
                resumeRunButton.SetButtonDisabled(!hasRun);
            }
        }

        public void StartNewRun_FeldrynTutorial()
        {
            SaveUtility.forceTutorial = true;
            StartNewRun();
        }

        public void StartNewRun()
        {
            if(isStartingRun)
            {
                return;
            }

            isStartingRun = true;


            var raceType = characterSelectionMenu.GetActiveClassType();
            // A forced tutorial start ignores the menu selection and always uses Persist.
            if(SaveUtility.forceTutorial) 
            {
                raceType = new PlayerClass(PlayerClass.PlayerClassType.Persist);
            }

            // Analytics records the class actually used, including the forced tutorial class.
            AnalyticsManager.RunStartedClicked(raceType);
            OnSelectStartingCharacter(raceType).Forget();
        }

        public void OpenAscensionMenu()
        {
            // The ascension menu opens for whichever class is currently active in the character
            // selection menu.
            var raceType = characterSelectionMenu.GetActiveClassType();

            ascensionLevelMenu.Show(raceType.playerType);
        }

        public async UniTask ResumeRun()
        {
            if(isStartingRun)
            {
                return;
            }

            isStartingRun = true;

            // Run data is read synchronously only to feed analytics; a null result just skips the
            // analytics call.
            var runData = SaveUtility.GetCurrentRunData_UnsafeSyncronous();
            if (runData != null) 
            {
                AnalyticsManager.RunResumeClicked(runData.playerClass);
            }

            AudioManager.Trigger(AudioTrigger.TriggerType.Interaction_StartRun);

            // The combat scene loads only after the fade completes, so the switch happens behind
            // the transition.
            await BasicTransitionManager.Instance.FadeIn();

            SceneLoader.Instance.LoadCombatScene();
        }

        public async UniTask OnSelectStartingCharacter(PlayerClass playerClass)
        {
            // Any existing run is read and stored as abandoned before CreateNewRun is awaited, so
            // the old run's data is captured first.
            if (SaveUtility.HasCurrentRun())
            {
                SaveUtility.SaveAbandonedRunFromRunData(await SaveUtility.GetCurrentRunData());
            }

            AudioManager.Trigger(AudioTrigger.TriggerType.Interaction_StartRun);

            await SaveUtility.CreateNewRun(playerClass);

            await BasicTransitionManager.Instance.FadeIn();
            ScreenShakeManager.StopAllShake();

            SceneLoader.Instance.LoadCombatScene();
        }
    }
}
