// Scene 0: the launch arguments, the scene loader with its Steam helper (the ownership check), the controller
// glyph map its Awake reaches, the display settings with their first-launch preset, the Discord presence, and the controller input
// manager. The loader's object survives scene loads.
using BrivoTro.Utilities;
using RenreDor.SceneManagement;
using UnityEngine;
using static Example.SceneBuilder;

namespace Example
{
    public static class BootstrapScene
    {
        public static void Build()
        {
            GameObject root = Root("SceneLoader");
            root.AddComponent<LaunchArgumentHelper>();
            var steam = root.AddComponent<SteamworksHelper>();
            root.AddComponent<ControllerGlyphMap>();
            root.AddComponent<GraphicsQualityManager>();
            root.AddComponent<FirstLaunchGraphicsHelper>();
            root.AddComponent<DiscordSocialManagaer>();
            var loader = root.AddComponent<SceneLoader>();
            Set(loader, "steamworksHelper", steam);
            var input = Child<ControllerUIInputManager>(root);
            Set(input, "steamworksHelper", steam);
            Wake(root);
        }
    }
}
