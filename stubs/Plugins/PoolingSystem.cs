// Stand-in for the object-pool plug-in (PoolingSystem); not the plug-in's code: a plain working
// replacement written from the project's calls. The scene fills Prefabs (IsAsset originals)
// before the pool's object is active; instances are made on demand and reused once returned.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PoolingSystem : MonoBehaviour
{
    public static PoolingSystem Instance;
    public GameObject[] Prefabs;
    readonly Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();

    void Awake()
    {
        Instance = this;
    }

    // Reuses an inactive instance of that prefab, else makes one; placed, then activated.
    public GameObject InstantiateAPS(string prefabName, Vector3 position, Quaternion rotation)
    {
        if (!pools.TryGetValue(prefabName, out List<GameObject> pool)) pools[prefabName] = pool = new List<GameObject>();
        GameObject go = pool.Find(o => o && !o.activeSelf);
        if (go == null)
        {
            go = Instantiate(Array.Find(Prefabs, p => p.name == prefabName), position, rotation);
            pool.Add(go);
        }
        else
        {
            go.transform.position = position;
            go.transform.rotation = rotation;
        }
        Physics.Forget(go);
        go.SetActive(true);
        return go;
    }

    // Deactivates the object back into its pool.
    public static void DestroyAPS(GameObject go)
    {
        go.SetActive(false);
        Physics.Forget(go);
    }
}
