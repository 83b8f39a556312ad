/*
 * Runs deferred actions: each Coroutine pairs a condition with an action, and Update checks every
 * pending entry once per frame, removing it and running its action once its condition returns
 * true. The list is static, so entries added through the static methods wait until an instance of
 * this component is updating. StartCoroutineOverrideOld replaces pending entries that share a
 * non-null ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 条件协程：每帧检查Condition，满足后执行Action一次。
/// </summary>
public class CoroutineManager : MonoBehaviour
{
    public class Coroutine
    {
        public string ID;
        public Func<bool> Condition;
        public Action Action;
        /// <summary>
        /// This initializer runs before any constructor body, so the delay constructors measure
        /// from creation in real time, which Time.timeScale does not slow.
        /// </summary>
        public float CreateRealTime = Time.realtimeSinceStartup;

        public Coroutine()
        {
        }

        public Coroutine(float delay, Action action) : this(null, delay, action)
        {
        }

        public Coroutine(string id, float delay, Action action) : this(id, null, action)
        {
            Condition = () => Time.realtimeSinceStartup - CreateRealTime >= delay;
        }

        public Coroutine(string id, Func<bool> condition, Action action)
        {
            ID = id;
            Condition = condition;
            Action = action;
        }
    }

    public static readonly List<Coroutine> CoroutineList = new List<Coroutine>();

    public static void StartCoroutine(Coroutine cor)
    {
        CoroutineList.Add(cor);
    }

    /// <summary>
    /// 先移除同ID的旧协程
    /// </summary>
    public static void StartCoroutineOverrideOld(Coroutine cor)
    {
        if (cor.ID != null)
        {
            // A null ID skips this removal, so entries without an ID are never replaced.
            CoroutineList.RemoveAll(x => x.ID == cor.ID);
        }
        CoroutineList.Add(cor);
    }

    public static void StartCoroutineOverrideOld(string id, Func<bool> condition, Action action)
    {
        StartCoroutineOverrideOld(new Coroutine(id, condition, action));
    }

    void Update()
    {
        // Iterating a copy lets actions add or remove entries; the Contains check skips entries
        // removed earlier in the same pass, and new entries wait for the next frame.
        foreach (Coroutine cor in CoroutineList.ToArray())
        {
            if (CoroutineList.Contains(cor) && cor.Condition())
            {
                // The entry is removed before its action runs, so an action that throws is not
                // retried every frame.
                CoroutineList.Remove(cor);
                if (cor.Action != null)
                {
                    cor.Action();
                }
            }
        }
    }
}
