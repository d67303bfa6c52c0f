/*
 * Scene names shared by the loaders; each must match a scene name in the build. TargetOrder lists
 * them from splash through GDPR, core and gameplay UI to gameplay.
 */
namespace CalsaLio.Loader
{
    public static class SceneName
    {
        public const string GDPR_SCENE = "GDPRScene";
        public const string SPLASH = "Splash";
        public const string CORE = "Core";
        public const string GAMEPLAY = "Gameplay";
        public const string GAMEPLAY_UI = "GameplayUI";
        
        public static readonly string[] TargetOrder =
        {
            SPLASH,
            GDPR_SCENE,
            CORE,
            GAMEPLAY_UI,
            GAMEPLAY
        };
    }
}
