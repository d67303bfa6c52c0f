/*
 * Contract for storing and reading objects by type; GetCustom requires a parameterless
 * constructor.
 */
namespace CalsaLio.Save
{
    public interface ICustomSaveModel
    {
        T GetCustom<T>() where T : new();
        void SetCustom<T>(T obj);
    }
}
