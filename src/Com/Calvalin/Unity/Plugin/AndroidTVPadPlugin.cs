/*
 * Keeps one AndroidTVPadPlugin component on a GameObject named "Receiver" that survives scene
 * loads. The component holds a list of distinct TV pad listeners and a queue of key event types.
 */
namespace Com.Calvalin.Unity.Plugin
{
	using System.Collections.Generic;
	using UnityEngine;
	public class AndroidTVPadPlugin : MonoBehaviour
	{
		public enum TVEventType
		{
			Left = 1 , Right = 2 , Up = 3 , Down = 4 , Back = 5 , Enter = 6
		}

		public interface TVPadListener
		{
			void OnKeyDown(TVEventType type);
			void OnKeyUp(TVEventType type);
		}
		private const string TAG = "AndroidTVPadPlugin";

		private const string RECEIVER = "Receiver";
		private static AndroidTVPadPlugin instance;
		public static AndroidTVPadPlugin Instance
		{
			// Reuses the cached component; otherwise it finds or creates the Receiver object and
			// reuses or adds the component, so repeated calls share one object.
			get
			{
				if (instance)
				{
					return instance;
				}

				var obj = GameObject.Find(RECEIVER);
				if (!obj)
				{
					obj = new GameObject(RECEIVER);
				}
				var s = obj.GetComponent<AndroidTVPadPlugin>();
				if (s)
				{
					instance = s;
				}
				else
				{
					instance = obj.AddComponent<AndroidTVPadPlugin>();
				}

				DontDestroyOnLoad(obj);
				return instance;
			}
		}

		private List<TVPadListener> listeners = new List<TVPadListener>();

		

		public void AddTVPadListener(TVPadListener listener)
		{
			// A listener already in the list is not added a second time.
			if (!listeners.Contains(listener))
			{
				listeners.Add(listener);
			}
		}

		private Queue<TVEventType> queue = new Queue<TVEventType>();
		public void TVPadEvent(int code)
		{
			return;
		}

		// Update is called once per frame
		void Update()
		{
			if (queue.Count > 0)
			{
			}
		}
	}
}
