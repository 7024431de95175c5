/*
 * Runs the settings menu. Awake builds category-to-panel and category-to-button maps from the
 * authored list. Start runs only once bootstrapping has finished: it wires the category, close,
 * quit, abandon and open buttons, loads every child binder's setting, selects Gameplay, and
 * deactivates itself. Opening and closing share didSettingsToggleThisFrame, which blocks a second
 * toggle in the same frame and is cleared one frame later. The settings controller layout is
 * pushed on open and cleared on close, disable and destroy.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using RenreDor.Combat;
using RenreDor.SceneManagement;
using Sirenix.OdinInspector;
using Sirenix.Utilities;
using UnityEngine;
using static SaveUtility.RunData;

namespace RenreDor.Settings
{
	public class SettingsManager : MonoBehaviour
	{
		public static SettingsManager Instance;
		[SerializeField] GenericButtonManager settingsCloseButton;

		[System.Serializable] public class CategoryUIElement
		{
			public SettingsCategory settingsCategory;
			public Transform parent;
			public GenericButtonManager triggerButton;
		}

		[SerializeField] List<CategoryUIElement> settingsCategory_Authoring = new List<CategoryUIElement>();

		public Dictionary<SettingsCategory, Transform> settingsCategoryLayout = new Dictionary<SettingsCategory, Transform>();
		public Dictionary<SettingsCategory, GenericButtonManager> settingsCategoryButtons = new Dictionary<SettingsCategory, GenericButtonManager>();

		[SerializeField] GameObject settingsContainer;
		public SettingsCategory activeCategory;

		[SerializeField] GenericButtonManager openSettingsButton;
		[SerializeField] GenericButtonManager abandonRunButton;
		[SerializeField] GenericButtonManager quitButton;

		[SerializeField] ControllerUIInputManager.ControllerUILayout settingsLayout;

		public void Awake()
		{
			Instance = this;
			settingsCategoryLayout.Clear();
			settingsCategoryButtons.Clear();
			// Dictionary.Add throws on a repeated key, so each category may appear only once in
			// the authored list.
			settingsCategory_Authoring.ForEach(a => settingsCategoryLayout.Add(a.settingsCategory, a.parent));
			settingsCategory_Authoring.ForEach(a => settingsCategoryButtons.Add(a.settingsCategory, a.triggerButton));
		}

		public void Start()
		{
			if(!SceneLoader.bootstrappingComplete)
			{
				return;
			}

			RedrawCategorySelection();
			// Each category button selects its own key.
			settingsCategoryButtons.ForEach(kvp => kvp.Value.Selected.AddListener(() => SetCategorySelection(kvp.Key)));

			settingsCloseButton.Selected.AddListener(() =>
			{
				CloseSettings();
			});

			quitButton.Selected.AddListener(() =>
			{
				SceneLoader.Instance.LoadMainMenuSceneWithTransition();
			});

			// The run is ended and its save deleted only when a CombatManager exists; the main
			// menu loads either way.
			abandonRunButton.Selected.AddListener(() =>
			{
				if(CombatManager.Instance != null)
				{
					CombatManager.Instance.EndRunAndDeleteSave(RunConclusion.Abandoned);
				}
				SceneLoader.Instance.LoadMainMenuSceneWithTransition();
			});

			openSettingsButton.Selected.AddListener(() =>
			{
				OpenSettings();
			});






			InitializeSettingsOptions();

			// The manager starts hidden until OpenSettings reactivates it.
			gameObject.SetActive(false);

			didSettingsToggleThisFrame = false;
		}

		bool didSettingsToggleThisFrame;

		void OpenSettings()
		{
			// A second open or close in the same frame is ignored; ResetSettingsToggle lifts this
			// guard on the next frame.
			if(didSettingsToggleThisFrame)
			{
				return;
			}
			didSettingsToggleThisFrame = true;
			ResetSettingsToggle().Forget();


			// The layout is added before the visibility flip. If the flip hides the manager,
			// OnDisable clears the layout again.
			ControllerUIInputManager.Instance.AddUILayout(settingsLayout);
			// This toggles the whole manager and settingsContainer together, since CloseSettings
			// hides only settingsContainer; these are different objects.
			bool show = !(gameObject.activeSelf && settingsContainer.activeSelf);
			gameObject.SetActive(show);
			settingsContainer.SetActive(show);
		}

		/// <summary>
		/// ignoreToggle lets a caller close even when a toggle already happened this frame. Closing
		/// while the container is already hidden does nothing.
		/// </summary>
		public void CloseSettings(bool ignoreToggle = false)
		{
			if(!settingsContainer.activeSelf)
			{
				return;
			}

			if(didSettingsToggleThisFrame && !ignoreToggle)
			{
				return;
			}
			didSettingsToggleThisFrame = true;
			ResetSettingsToggle().Forget();


			// Any dropdown layout is cleared together with the settings layout, so controller
			// navigation leaves the menu.
			ControllerUIInputManager.Instance.ClearMatchingLayouts("uidropdown_default");
			ControllerUIInputManager.Instance.ClearMatchingLayouts(settingsLayout);
			// The container is known to be active at this point, so this hides it; the manager
			// object itself stays active.
			settingsContainer.SetActive(!settingsContainer.activeSelf);
			if(CombatManager.Instance != null)
			{
				CombatManager.Instance.ShowMapIfAppropriate();
			}
		}

		/// <summary>
		/// Clears the guard only on the next frame, so every toggle attempt in the current frame
		/// still sees it set.
		/// </summary>
		async UniTask ResetSettingsToggle()
		{
			await UniTask.NextFrame();
			didSettingsToggleThisFrame = false;
		}



		void OnEnable()
		{
			if(!SceneLoader.bootstrappingComplete)
			{
				return;
			}
		}

		void OnDisable()
		{
			if(!SceneLoader.bootstrappingComplete)
			{
				return;
			}
			if(ControllerUIInputManager.Instance == null)
			{
				return;
			}
			ControllerUIInputManager.Instance.ClearMatchingLayouts(settingsLayout);
		}


		public bool SettingsMenuIsOpen()
		{
			return settingsContainer.activeSelf;
		}

		//Called when the game is booted
		void InitializeSettingsOptions()
		{
			// Inactive children are included, so binders in hidden category panels also load.
			GetComponentsInChildren<SettingsBinderBase>(true).ForEach(binder => binder.LoadSetting());
			SetCategorySelection(SettingsCategory.Gameplay);
		}



		/// <summary>
		/// Marks only the matching category button as active, then shows only that category's
		/// panel.
		/// </summary>
		void SetCategorySelection(SettingsCategory newCategory)
		{
			foreach(SettingsCategory category in settingsCategoryButtons.Keys)
			{
				settingsCategoryButtons[category].SetButtonActive(category == newCategory);
			}

			activeCategory = newCategory;
			RedrawCategorySelection();
		}


		void OnDestroy()
		{
			if(!SceneLoader.bootstrappingComplete)
			{
				return;
			}
			ControllerUIInputManager.Instance.ClearMatchingLayouts(settingsLayout);
		}

		/// <summary>
		/// Each panel is active only when its key equals activeCategory.
		/// </summary>
		void RedrawCategorySelection()
		{
			settingsCategoryLayout.ForEach(kvp => kvp.Value.gameObject.SetActive(kvp.Key == activeCategory));
		}
	}
}
