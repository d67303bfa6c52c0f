/*
 * Empty component with no fields or behaviour of its own.
 */
using UnityEngine;

namespace H.Games.Slings.Development
{

    public class SlingsDeveloperConsole : MonoBehaviour
    {

    }

}
