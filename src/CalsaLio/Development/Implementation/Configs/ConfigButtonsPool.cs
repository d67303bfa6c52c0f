/*
 * Pool of ConfigButton instances that the configs window reuses.
 */
namespace CalsaLio.Development.Implementation.Configs
{
	public class ConfigButtonsPool : MonoPool<ConfigButton> { }
}
