/*
 * Applies the config's default font to each UIFont at registration. When no font is set, the text
 * keeps its own font.
 */
using CalsaLio.Config;
using CalsaLio.GameplayUI.Config;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI
{
    public class UIFontMediator : HMediator<UIFont>
    {
        [Inject] private IConfigService configService;
        
        public override void OnRegister()
        {
            var gameplayUIConfig = configService.GetConfig<GameplayUIConfig>();
            var font = gameplayUIConfig.defaultFont;
            if (font != null)
            {
                view.SetFont(font);
            }
        }
    }
}
