/*
 * Opens the link under the click point in this object's label text, if there is one.
 */
using UnityEngine;

public class OpenURLOnClick : MonoBehaviour
{
    private void OnClick()
    {
        UILabel label = GetComponent<UILabel>();

        if (label != null)
        {
            // The last UI raycast hit point locates the clicked text; a null or empty result means
            // no link was hit.
            string url = label.GetUrlAtPosition(UICamera.lastHit.point);
            Debug.LogWarning("url:" + url);
            if (!string.IsNullOrEmpty(url))
            {
                Application.OpenURL(url);
            }
        }
    }
}
