/*
 * Colors each UIColor once at registration, using the config color for its role or the default
 * color when the role is missing.
 */
using CalsaLio.Config;
using CalsaLio.GameplayUI.Config;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.GameplayUI
{
    public class UIColorMediator : HMediator<UIColor>
    {
        [Inject] private IConfigService configService;
        
        public override void OnRegister()
        {
            var gameplayUIConfig = configService.GetConfig<GameplayUIConfig>();
            Color color = gameplayUIConfig.GetColor(view.Type);
            view.SetColor(color);
        }
    }
}
