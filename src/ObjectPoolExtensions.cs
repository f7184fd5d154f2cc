using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of prefab instances. Spawn reuses an instance of the prefab that was switched off (a guest
/// that left), else makes a new one.
/// </summary>
public static class ObjectPoolExtensions
{
    static Dictionary<GameObject, List<GameObject>> spawned = new Dictionary<GameObject, List<GameObject>>();

    public static GameObject Spawn(GameObject prefab, Transform parent)
    {
        if (!spawned.TryGetValue(prefab, out List<GameObject> instances))
        {
            instances = new List<GameObject>();
            spawned[prefab] = instances;
        }
        instances.RemoveAll(obj => obj == null);
        GameObject free = instances.Find(obj => !obj.activeSelf);
        if (free == null)
        {
            free = Object.Instantiate(prefab, parent);
            instances.Add(free);
            return free;
        }
        free.transform.SetParent(parent, false);
        free.SetActive(true);
        return free;
    }
}
