/*
 * Moves the label left each frame at the panel's shared speed and destroys it once its right edge
 * passes x = -568.
 */
using Evterel.Math;
using UnityEngine;

namespace Assets.Scripts.UI.Foreground.RollingText
{
	public class RollingTextLabel : MonoBehaviour
	{
		public UILabel Lbl;

		private void Update()
		{
			transform.localPosition = transform.localPosition.AddV3X(-RollingTextPanel.Instance.Speed * Time.deltaTime);
			if (transform.localPosition.x + Lbl.width < -1136 / 2f)
			{
				Destroy(gameObject);
			}
		}
	}
}
