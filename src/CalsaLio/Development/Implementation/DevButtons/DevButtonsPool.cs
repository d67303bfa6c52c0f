/*
 * Specializes the generic MonoPool for DevButton instances, adding no members of its own.
 */
namespace CalsaLio.Development.Implementation.DevButtons
{
	public class DevButtonsPool : MonoPool<DevButton> { }
}
