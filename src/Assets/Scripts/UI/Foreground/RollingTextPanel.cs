/*
 * Queues ticker texts and spawns them one at a time from a hidden template at x = 568. A new label
 * starts only once the previous label's right edge plus 20 units has moved left of that point,
 * which keeps a gap between texts. The panel fades out when no labels remain and fades back in
 * when any label exists.
 */
using System.Collections.Generic;
using Evterel.Math;
using UnityEngine;

namespace Assets.Scripts.UI.Foreground
{
	public class RollingTextPanel : MonoBehaviour
	{
		public static RollingTextPanel Instance { get; private set; }

		private void Awake()
		{
			Instance = this;
			LabelTemplate.SetActive(false);
		}

		public static void QueueAText(string text)
		{
			// Needs Awake to have run, since Instance is assigned there.
			Instance._textQueue.Enqueue(text);
		}

		public float Speed;
		public GameObject LabelTemplate;

		public Transform Container;
		public UIPanel Panel;
		private UILabel _curLabel;
		private readonly Queue<string> _textQueue = new Queue<string>();

		private void Update()
		{
			if (_textQueue.Count > 0)
			{
				if (!_curLabel || _curLabel.transform.localPosition.x + _curLabel.width + 20 < 1136 / 2f)
				{
					var text = _textQueue.Dequeue();
					var lbl = LabelTemplate.InstantiateAndReset<UILabel>(Container);
					lbl.gameObject.SetActive(true);
					lbl.transform.localPosition = new Vector3(1136 / 2f, -2);
					lbl.text = text;
					_curLabel = lbl;
				}
			}

			// The near-0 and near-1 alpha checks keep a fade from being restarted each frame while
			// a tween is in progress.
			if (Panel.alpha > 0.99f && Container.childCount == 0)
			{
				TweenAlpha.Begin(Panel.gameObject, 0.5f, 0f);
			}
			else if (Panel.alpha < 0.01f && Container.childCount > 0)
			{
				TweenAlpha.Begin(Panel.gameObject, 0.5f, 1f);
			}
		}

		private void AppendAText(string text)
		{
		}
	}

}
