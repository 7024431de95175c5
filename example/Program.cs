// The start: registers the game's scenes with the engine stand-in, loads scene 0 and runs frames until the
// game quits. Scene 0 checks Steam ownership; without Steam the game refuses and quits.
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            Scenes.Register();
            SceneManager.LoadScene(0);
            while (!EngineLoop.IsQuitting)
            {
                EngineLoop.RunFrame();
            }
        }
    }
}
