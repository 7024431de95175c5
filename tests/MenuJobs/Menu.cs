// What the menu job tests share: a serialized field of a scene object, a button by its name under an object, a run
// started from the menu's start button, and the way back to the menu.
using System.Linq;
using System.Reflection;
using RenreDor.Map;
using RenreDor.Menu;
using Tests.Support;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.MenuJobs
{
    static class Menu
    {
        public static T Field<T>(object owner, string name)
        {
            for (System.Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                if (t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is FieldInfo f)
                {
                    return (T)f.GetValue(owner);
                }
            }
            throw new System.MissingFieldException(owner.GetType().Name, name);
        }

        public static GenericButtonManager Button(Component under, string name)
        {
            return under.GetComponentsInChildren<GenericButtonManager>(true).First(b => b.name == name);
        }

        public static SaveUtility.RunData StartRun(GenericButtonManager start)
        {
            start.OnFullClick();
            Assert.True(GameHost.RunUntil(() => GameHost.InScene("CombatScene") && MapGenerator.Instance != null && MapGenerator.Instance.mapNodes.Count > 0), "the run did not start");
            return SaveUtility.GetCurrentRunData_UnsafeSyncronous();
        }

        public static MainMenuManager BackToMenu()
        {
            RenreDor.SceneManagement.SceneLoader.Instance.LoadMainMenuSceneWithTransition();
            Assert.True(GameHost.RunUntil(() => GameHost.InScene("MainMenuScene") && !RenreDor.SceneManagement.SceneLoader.Instance.sceneIsLoading));
            EngineLoop.RunFrames(10);
            return Object.FindObjectOfType<MainMenuManager>();
        }
    }
}
