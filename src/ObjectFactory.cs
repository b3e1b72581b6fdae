using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools copies of the registered prefabs; a prefab's code is its name.
/// </summary>
public class ObjectFactory : MonoBehaviour
{
    [SerializeField]
    GameObject[] Prefabs;

    static ObjectFactory instance;

    public static ObjectFactory Instance
    {
        get
        {
            return instance;
        }
    }

    Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Reactivates an inactive pooled copy, or makes a new one.
    /// </summary>
    public GameObject RequestObjectFromPoolCode(string code)
    {
        if (!pool.ContainsKey(code))
            pool[code] = new List<GameObject>();

        foreach (GameObject pooled in pool[code])
        {
            if (!pooled.activeSelf)
            {
                pooled.SetActive(true);
                return pooled;
            }
        }

        GameObject created = Instantiate(System.Array.Find(Prefabs, p => p.name == code));
        pool[code].Add(created);
        return created;
    }
}
