/*
 * A remote config service that fetches nothing and never raises OnChanged, so configs keep their
 * local values.
 */
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Config
{
    [UsedImplicitly]
    public class NullRemoteConfigService : IRemoteConfigService
    {
        public UnityAction OnChanged { get; set; }

        public void Init()
        {
        }

        public void TryApplyRemote(AbstractConfig config)
        {
        }
    }
}
