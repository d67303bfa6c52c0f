/*
 * Color roles for gameplay UI, numbered from zero in declaration order.
 */
namespace CalsaLio.GameplayUI.Config
{
    public enum GameplayUIColorType
    {
        MainColor = 0,
        ResumeButton,
        ContinueBackground,
        ContinueOutline,
        TopBar,
    }
}
