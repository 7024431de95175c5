/*
 * Runs the carousel of character class screens shown before a run. Start, which does nothing until
 * bootstrapping is complete, caches the meta progression, gives each screen its locked or unlocked
 * look, and moves to a starting screen. It then closes the menu visually without touching
 * controller layouts. IncrementCarosel swaps the shown screen by a wrapped offset, enables Start
 * Run only for unlocked classes and refreshes the ascension panel. OpenMenu and CloseMenu drive
 * the menu animator and controller layouts, and the two callback methods toggle the scroll
 * buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using RenreDor.Audio;
using RenreDor.Shared;
using QFSW.QC;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

namespace RenreDor.Menu
{
    public class CharacterSelectionMenu : MonoBehaviour
    {
        [SerializeField] private List<ClassSelectionScreen> classSelectionScreens = new List<ClassSelectionScreen>();
        /// <summary>
        /// Only IncrementCarosel changes this index, and it reduces the value modulo the screen
        /// count.
        /// </summary>
        private int activeClassIndex;
        [SerializeField] private GenericButtonManager returnToMenuButton;
        [SerializeField] private GenericButtonManager startRunButton;
        [SerializeField] private TMP_Text ascensionText;
        [SerializeField] private GenericButtonManager ascensionMenuButton;
        [SerializeField] private GameObject ascensionMenuContainer;
        [SerializeField] private Image ascensionBackplateLocked;
        [SerializeField] private Image ascensionBackplateUnlocked;
        [SerializeField] private Image ascensionCompleteBadge;
        [SerializeField] private GameObject mediaWarningContainer;
        [SerializeField] public ControllerUIInputManager.ControllerUILayout characterSelectionLayout;
        [SerializeField] private Animator menuAnimator;
        [SerializeField] private MainMenuManager mainMenuManager;
        [SerializeField] private GenericButtonManager characterLeftScrollButton;
        [SerializeField] private GenericButtonManager characterRightScrollButton;
        /// <summary>
        /// Set in Start and read by IncrementCarosel to decide whether Start Run is enabled.
        /// </summary>
        private SaveUtility.MetaProgressionData cachedMetaProgression;

        public PlayerClass GetActiveClassType()
        {
            return classSelectionScreens[activeClassIndex].playerClass;
        }
        private void Start()
        {
            if (!SceneManagement.SceneLoader.bootstrappingComplete) return;
            cachedMetaProgression = SaveUtility.metaProgressionData;
            var previousRun = RunSummary.MostRecentRun();
            var charIndex = 0;
            var highestCharIndexUnlocked = 0;
            // Stays 0 when there is no previous run or its class has no screen.
            var mostRecentRunCharacter = 0;
            classSelectionScreens.ForEach(classScreen =>
            {
                classScreen.interfaceUnlockAnimator.keepAnimatorStateOnDisable = true;
                var isUnlocked = cachedMetaProgression.UnlockedClasses.Contains(classScreen.playerClass);
                classScreen.mainAnimator.SetBool("Unlocked", isUnlocked);
                classScreen.interfaceUnlockAnimator.SetBool("Unlocked", isUnlocked);
                classScreen.background.sprite = isUnlocked ? classScreen.unlockedSprite : classScreen.lockedSprite;
                // Screens are walked in list order, so this ends as the last unlocked index.
                // Example: with classes 0 and 2 of four unlocked, it ends as 2.
                if (isUnlocked) highestCharIndexUnlocked = charIndex;
                if(previousRun != null && classScreen.playerClass.Equals(previousRun.playerClass))
                {
                    mostRecentRunCharacter = charIndex;
                }

                charIndex++;
            });

            // A run in progress takes priority with its stored starting character, unless that
            // value is -1.
            if (SaveUtility.HasCurrentRun() && SaveUtility.metaProgressionData != null && SaveUtility.metaProgressionData.mostRecentRunStartCharacter != -1)
            {
                mostRecentRunCharacter = SaveUtility.metaProgressionData.mostRecentRunStartCharacter;
            }
            
            if (cachedMetaProgression.newCharacterUnlockedLastGame)
            {
                // activeClassIndex is still 0 here, so the offset works as an absolute index.
                IncrementCarosel(highestCharIndexUnlocked);   
            }
            else
            {
                IncrementCarosel(mostRecentRunCharacter);   
            }

            startRunButton.SetButtonDisabled(!cachedMetaProgression.UnlockedClasses.Contains(classSelectionScreens[activeClassIndex].playerClass));

            returnToMenuButton.Selected.AddListener(() =>
            {
                CloseMenu();
            });
            
            // graphicsOnly hides every screen but leaves controller layouts untouched.
            CloseMenu(true);
        }

        public void IncrementCarosel(int incrementAmount)
        {
            AnimateMenuOut(classSelectionScreens[activeClassIndex]);
            // Wraps through Helpers.Mod. Example: with 4 screens, index 3 plus 1 gives 0.
            activeClassIndex = Shared.Helpers.Mod(activeClassIndex + incrementAmount, classSelectionScreens.Count);
            AnimateMenuIn(classSelectionScreens[activeClassIndex]);
            // Locked classes can still be browsed; only Start Run is disabled for them.
            startRunButton.SetButtonDisabled(!cachedMetaProgression.UnlockedClasses.Contains(classSelectionScreens[activeClassIndex].playerClass));
            UpdateAscensionText();
            UpdateMediaWarning();
        }

        public void UpdateMediaWarning()
        {
            mediaWarningContainer.SetActive(false);
        }

        public void UpdateAscensionText()
        {
            // Per the level scale noted below, a value under -1 means no character has ascension
            // unlocked, so the whole panel is hidden.
            if (SaveUtility.metaProgressionData.GetHighestAscensionLevelAmongAllCharacters() < -1)
            {
                ascensionMenuContainer.gameObject.SetActive(false);
                return;
            }
            ascensionMenuContainer.gameObject.SetActive(true);
            var playerClass = classSelectionScreens[activeClassIndex].playerClass.playerType;
            var ascensionLevelSetting = SaveUtility.metaProgressionData.GetAscensionSettings(playerClass);
            // A raw level of -1 or lower means no ascension is chosen; otherwise the label shows
            // raw plus 1, so raw 0 shows 1.
            var ascensionLevelIndex = ascensionLevelSetting.GetRawAscensionLevel();
            var highestUnlockedLevel = SaveUtility.metaProgressionData.GetHighestAscensionLevel(playerClass);
            // -2 => -1(unlocked) => 0(first actual level)
            var isUnlocked = highestUnlockedLevel >= -1;
            // Complete once this class's highest level reaches the reference dataset's highest
            // possible ascension.
            var isComplete = highestUnlockedLevel >= Ascension.AscensionDataManager.GetReferenceDataset().CalculateHighestPossibleAscension();
            if (!isUnlocked)
            {
                ascensionText.text = I2.Loc.ScriptLocalization.UI_Menu.AscensionLevelLabelLocked;
                ascensionMenuButton.SetButtonActive(false);
                ascensionMenuButton.SetButtonDisabled(true);
                ascensionBackplateLocked.gameObject.SetActive(true);
                ascensionBackplateUnlocked.enabled = false;
            }
            else if (ascensionLevelIndex <= -1)
            {
                ascensionText.text = I2.Loc.ScriptLocalization.UI_Menu.AscensionLevelLabelNone;
                ascensionMenuButton.SetButtonActive(true);
                ascensionMenuButton.SetButtonDisabled(false);
                ascensionBackplateLocked.gameObject.SetActive(false);
                ascensionBackplateUnlocked.enabled = true;
            }
            else
            {
                ascensionMenuButton.SetButtonActive(true);
                ascensionMenuButton.SetButtonDisabled(false);
                ascensionBackplateLocked.gameObject.SetActive(false);
                ascensionBackplateUnlocked.enabled = true;
                try
                {
                    ascensionText.text = string.Format(I2.Loc.ScriptLocalization.UI_Menu.AscensionLevelLabel, ascensionLevelIndex+1);   
                }
                catch
                {
                    ascensionText.text =
                        $"[Ascension {ascensionLevelSetting.GetRawAscensionLevel()}]";
                }
            }

            // The complete badge follows isComplete in all three branches.
            ascensionCompleteBadge.enabled = isComplete;
        }
        private void AnimateMenuIn(ClassSelectionScreen classSelectionScreen)
        {
            classSelectionScreen.mainAnimator.SetBool("Enabled", true);
            classSelectionScreen.interfaceObject.SetActive(true);
        }

        private void AnimateMenuOut(ClassSelectionScreen classSelectionScreen)
        {
            classSelectionScreen.mainAnimator.SetBool("Enabled", false);
            classSelectionScreen.interfaceObject.SetActive(false);
        }

        public void OpenMenu()
        {
            menuAnimator.SetBool("Enabled", true);
            ControllerUIInputManager.Instance.AddUILayout(characterSelectionLayout, false);
            AnimateMenuIn(classSelectionScreens[activeClassIndex]);
        }
        
        public void CloseMenu(bool graphicsOnly = false)
        {
            menuAnimator.SetBool("Enabled", false);
            // Hides every screen, not only the active one.
            classSelectionScreens.ForEach(screen =>
            {
                AnimateMenuOut(screen);
            });
            if (!graphicsOnly)
            {
                // A full close clears all non-base controller layouts, not only this menu's.
                ControllerUIInputManager.Instance.ClearNonBaseLayouts();
            }
        }

        public void ANMCallback_DisableCharacterScrollButtons()
        {
            // Disables both scroll buttons together; the Enable callback below restores them.
            characterLeftScrollButton.SetButtonDisabled(true);
            characterRightScrollButton.SetButtonDisabled(true);
        }

        public void ANMCallback_EnableCharacterScrollButtons()
        {
            characterLeftScrollButton.SetButtonDisabled(false);
            characterRightScrollButton.SetButtonDisabled(false);
        }
        
        
        
        /// <summary>
        /// Serializable so each class screen can be filled in as an entry of classSelectionScreens
        /// in the Inspector.
        /// </summary>
        [Serializable]
        public class ClassSelectionScreen
        {
            public PlayerClass playerClass;
            public Animator mainAnimator;
            public Animator interfaceUnlockAnimator;
            public GameObject interfaceObject;
            [Space]
            public Sprite unlockedSprite;
            public Sprite lockedSprite;
            /// <summary>
            /// Start swaps this image between unlockedSprite and lockedSprite by unlock status.
            /// </summary>
            public Image background;
        }
    }
}
