/*
 * Loads assets from Unity Resources folders by path. When asked, it remembers each loaded object
 * in a dictionary keyed by the full path, so later calls skip Resources.Load. The prefab helpers
 * put a Prefabs root in front of the path, and InstantiatePrefab clones the loaded prefab, under a
 * parent when one is given.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResourceService : AbstractService
{
    private Dictionary<string, Object> cachedResources;

    public ResourceService()
    {
        cachedResources = new Dictionary<string, Object>();
    }

    private string PrefabsRootPath
    {
        get
        {
            return "Prefabs/";
        }
    }

    public T LoadPrefab<T>(string path, bool cache = false) where T : Object
    {
        return GetResource<T>(PrefabsRootPath + path, cache);
    }

    public T LoadResource<T>(string path, bool cache = false) where T : Object
    {
        return GetResource<T>(path, cache);
    }

    public string LoadText(string path, bool cache = false)
    {
        var assetFile = GetResource<TextAsset>(path, cache);
        // The TextAsset's bool conversion is false for a missing or destroyed asset, so null is
        // returned instead of an exception being thrown.
        return assetFile ? assetFile.text : null;
    }

    public T InstantiatePrefab<T>(string path, Transform parent = null, bool cache = false) where T : Object
    {
        if (parent != null)
        {
            return Object.Instantiate(LoadPrefab<T>(path, cache), parent) as T;
        }
        return Object.Instantiate(LoadPrefab<T>(path, cache)) as T;
    }

    private T GetResource<T>(string path, bool cache) where T : Object
    {
        T resource;
        // A cached path is served from the dictionary even when this call passes false for cache;
        // Add runs only on a miss, so no key is added twice.
        if (cachedResources.ContainsKey(path))
        {
            // The cast throws if the same path was cached earlier as an unrelated type.
            resource = (T)cachedResources[path];
        }
        else
        {
            resource = Resources.Load<T>(path);
            if (cache)
            {
                // A failed load is stored as null as well, so that path is never loaded again.
                cachedResources.Add(path, resource);
            }
        }

        return resource;
    }
}
