/*
 * Makes windows from the prefabs set on it, one a window type: the prefab is instantiated under the
 * window model's parent, the constructor is injected and builds the window, and the window is
 * returned for the caller to show.
 */
using System.Collections.Generic;
using System.Linq;
using strange.extensions.injector.api;
using UnityEngine;

namespace CalsaLio.Windows.Factory
{
    public class WindowFactory : MonoBehaviour
    {
        [SerializeField] private List<Window> windowPrefabs = new List<Window>();

        [Inject] private IWindowModel windowModel;
        [Inject] private IInjectionBinder injectionBinder;

        public T CreateWindow<T>() where T : Window
        {
            T prefab = windowPrefabs.OfType<T>().FirstOrDefault();
            if (prefab == null)
            {
                Debug.LogErrorFormat("[Windows] No prefab for window: {0}.", typeof(T).Name);
                return null;
            }
            return Instantiate(prefab, windowModel.WindowsParent);
        }

        public T CreateWindow<T, C>() where T : Window where C : IWindowConstructor<T>, new()
        {
            return CreateWindow<T, C>(new C());
        }

        public T CreateWindow<T, C>(C constructor) where T : Window where C : IWindowConstructor<T>
        {
            T window = CreateWindow<T>();
            injectionBinder.injector.Inject(constructor);
            constructor.Construct(window);
            return window;
        }
    }
}
