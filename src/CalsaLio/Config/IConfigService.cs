/*
 * Contract returning configs by type, optionally by ID string, with a change signal.
 */
namespace CalsaLio.Config
{
    public interface IConfigService
    {
        OnConfigChangeSignal OnChanged { get; }

        void Init();
        T GetConfig<T>() where T : AbstractConfig;
        T GetConfig<T>(string configID) where T : AbstractConfig;
    }
}
