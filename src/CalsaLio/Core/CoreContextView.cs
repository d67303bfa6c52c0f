/*
 * A context view whose type argument ties it to CoreContext.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core
{
    public class CoreContextView : HContextView<CoreContext>
    {
    }
}
