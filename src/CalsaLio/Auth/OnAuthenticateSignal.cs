/*
 * Signal carrying AuthData, dispatched by the auth services when a user ID is set or changes.
 */
using CalsaLio.Strange;

namespace CalsaLio.Auth
{
    public class OnAuthenticateSignal : HSignal<AuthData>
    {
    }
}
