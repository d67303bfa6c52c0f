/*
 * Gives a new avatars window the sprite count from AvatarsFactory, which sets how many buttons it
 * spawns.
 */
using CalsaLio.Windows.Factory;

namespace CalsaLio.Profile.Avatars
{
    public class AvatarsWindowConstructor : IWindowConstructor<AvatarsWindow>
    {
        [Inject] private AvatarsFactory avatarsFactory;
        
        public void Construct(AvatarsWindow window)
        {
            window.AvatarsCount = avatarsFactory.AvatarsCount;
        }
    }
}
