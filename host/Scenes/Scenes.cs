// Stand-in for the Unity build settings' scene list: each scene name with the code that builds it.
using UnityEngine;

namespace Host
{
    public static class Scenes
    {
        public static void RegisterAll()
        {
            Engine.RegisterScene("Bootstrap", BootstrapScene.Build);
            Engine.RegisterScene("MainMenu", MainMenuScene.Build);
            Engine.RegisterScene("Loading", LoadingScene.Build);
            Engine.RegisterScene("DemoEnd", DemoEndScene.Build);
            Engine.RegisterScene("Valley", ValleyScene.Build);
            Engine.RegisterScene("Outskirts", OutskirtsScene.Build);
        }
    }
}
