/*
 * A serializable field type that instantiates its prefab under the given parent on first request
 * and returns that same instance afterwards.
 */
using System;
using UnityEngine;

namespace CalsaLio.Utils
{
	[Serializable]
	public class PrefabSpawner<T> where T : MonoBehaviour
	{
		[SerializeField] private T prefab;
		[SerializeField] private Transform parent;

		private T instance;

		public static implicit operator T(PrefabSpawner<T> spawner)
		{
			return spawner.GetInstance();
		}

		public T GetInstance()
		{
			Init();

			return instance;
		}

		public void Init()
		{
			// Unity's null check also treats a destroyed instance as null, so a new one is
			// created.
			if( instance == null )
			{
				instance = UnityEngine.Object.Instantiate( prefab, parent );
			}
		}

		public bool IsInstantiated()
		{
			return instance != null;
		}
	}
}
