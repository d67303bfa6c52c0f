/*
 * Pool of UI Text instances that hold chunks of config JSON.
 */
using UnityEngine.UI;

namespace CalsaLio.Development.Implementation.Configs
{
	public class UITextsPool : MonoPool<Text> {}
}
