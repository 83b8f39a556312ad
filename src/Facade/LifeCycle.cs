/*
 * Forwards Unity's pause and resume to registered listeners: OnApplicationPause calls GoBackground
 * on each listener when paused and GoForeground when resumed. The instance is created on the first
 * use of Instance, and a listener added twice is kept once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Facade
{
    /// <summary>
    /// 应用前后台切换的通知
    /// </summary>
    public class LifeCycle : MonoBehaviour
    {
        public interface LifeCycleListener
        {
            void GoForeground();
            void GoBackground();
        }

        static LifeCycle _instance;

        public static LifeCycle Instance
        {
            get { return _instance ? _instance : (_instance = new GameObject("LifeCycle").AddComponent<LifeCycle>()); }
        }

        readonly List<LifeCycleListener> _listeners = new List<LifeCycleListener>();

        public void AddLifeCycListener(LifeCycleListener listener)
        {
            if (!_listeners.Contains(listener))
            {
                _listeners.Add(listener);
            }
        }

        /// <summary>
        /// Listeners are called in the order they were added.
        /// </summary>
        void OnApplicationPause(bool paused)
        {
            foreach (var listener in _listeners)
            {
                if (paused) listener.GoBackground(); else listener.GoForeground();
            }
        }
    }
}
