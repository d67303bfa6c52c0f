/*
 * Button type that the bindings pair with the mediator that opens the avatars window.
 */
using CalsaLio.Strange;

namespace CalsaLio.Profile.Avatars
{
    public class AvatarsWindowButton : HButton
    {
    }
}
