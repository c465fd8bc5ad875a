/*
 * Loads assets from Unity Resources. load<T> instantiates a copy of a prefab, named like the
 * prefab without the "(Clone)" suffix, and returns its component T, or default when the path holds
 * no GameObject. loadAll<T> returns every asset of type T under a folder.
 */
using System.Linq;
using UnityEngine;

namespace Framework.Common
{
	public class ResourceManager
	{
		 public ResourceManager() {}

			public static T load<T>(string path)
			{
				GameObject _prb = loadOriginalPrefab(path);
				if (_prb != null)
				{
					return _prb.GetComponent<T>();
				}
				return default(T);
			}

			public static T[] loadAll<T>(string _PathRessource)
			{
				T[] _Datares = Resources.LoadAll(_PathRessource, typeof(T)).Cast<T>().ToArray();
				return _Datares;
			}

			private static GameObject loadOriginalPrefab(string path)
			{
				var _prb = Resources.Load(path) as GameObject;
				if (_prb != null)
				{
					GameObject _obj = GameObject.Instantiate(_prb);
					_obj.name = _prb.name;
					return _obj;
				}
				return null;
			}
		}
	}
