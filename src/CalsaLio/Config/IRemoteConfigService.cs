/*
 * Contract with an assignable OnChanged callback and a call that applies remote values onto a
 * config.
 */
using UnityEngine.Events;

namespace CalsaLio.Config
{
    public interface IRemoteConfigService
    {
        UnityAction OnChanged { get; set; }

        void Init();
        void TryApplyRemote(AbstractConfig config);
    }
}
