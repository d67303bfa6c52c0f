/*
 * Marker view for the skip button, driven entirely by its mediator.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue
{
    public class SkipContinueButton : HButton
    {
    }
}
