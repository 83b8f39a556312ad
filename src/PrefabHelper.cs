/*
 * Instantiates prefabs under a parent and leaves them active at the local origin with unit scale.
 */
using UnityEngine;

public static class PrefabHelper
{
    /// <summary>
    /// 实例化到parent下，并重置本地位置、缩放
    /// </summary>
    public static GameObject InstantiateAndReset(this GameObject prefab, Transform parent)
    {
        GameObject go = (GameObject)Object.Instantiate(prefab);
        // Passing false keeps the prefab's local values instead of its world position, and both
        // are then reset below.
        go.transform.SetParent(parent, false);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
        return go;
    }

    public static T InstantiateAndReset<T>(this GameObject prefab, Transform parent) where T : Component
    {
        return InstantiateAndReset(prefab, parent).GetComponent<T>();
    }
}
