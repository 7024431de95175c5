// The build's scene list: Bootstrap (0), MainMenuScene (1), CombatScene (2).
using UnityEngine.SceneManagement;

namespace Example
{
    public static class Scenes
    {
        /// <summary>
        /// Registers the three scenes by build index and name, each with its scene class's Build
        /// method passed along.
        /// </summary>
        public static void Register()
        {
            SceneManager.RegisterScene(0, "Bootstrap", BootstrapScene.Build);
            SceneManager.RegisterScene(1, "MainMenuScene", MainMenuScene.Build);
            SceneManager.RegisterScene(2, "CombatScene", CombatScene.Build);
        }
    }
}
