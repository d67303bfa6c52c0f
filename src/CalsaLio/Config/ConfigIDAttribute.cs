/*
 * An empty PropertyAttribute that carries no data and only marks a field.
 */
using UnityEngine;

namespace CalsaLio.Config
{
    public class ConfigIDAttribute : PropertyAttribute
    {
    }
}
