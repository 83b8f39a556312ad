/*
 * Cycles the UILabel on the same object through texts, moving on one entry whenever Interval
 * seconds of game time have passed.
 */
using UnityEngine;

/// <summary>
/// 轮流显示texts中的文字
/// </summary>
[RequireComponent(typeof(UILabel))]
public class AnimatedLabel : MonoBehaviour
{
    public float Interval = 2f;
    public string[] texts;

    int _index;
    float _lastChangeTime;

    public void RefreshNow()
    {
        _lastChangeTime = Time.time;
        if (texts != null && texts.Length > 0)
        {
            // The modulo wraps the index: with 3 texts and _index 4, texts[1] shows.
            GetComponent<UILabel>().text = texts[_index % texts.Length];
        }
    }

    void Update()
    {
        if (Time.time - _lastChangeTime >= Interval)
        {
            _index++;
            RefreshNow();
        }
    }
}
