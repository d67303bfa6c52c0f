/*
 * Command that starts additively loading the gameplay UI scene without waiting for it; the literal
 * name matches SceneName.GAMEPLAY_UI.
 */
using CalsaLio.Strange;
using UnityEngine.SceneManagement;

namespace CalsaLio.Loader
{
    public class LoadGameplayUICommand : HCommand
    {
        public override void Execute()
        {
            SceneManager.LoadSceneAsync("GameplayUI", LoadSceneMode.Additive);
        }
    }
}
