/*
 * Contract for getting a typed pool and switching pooling on or off.
 */
using strange.extensions.pool.impl;

namespace strange.extensions.command.api
{
    public interface IPooledCommandBinder
    {
        Pool<T> GetPool<T>();

        bool usePooling { get; set; }
    }
}
