/*
 * Shows a play effect object and hides it again after 1.5 seconds. Each public method picks one of
 * the assigned effect objects.
 */
using UnityEngine;

/// <summary>
/// 出牌特效：炸弹、四王、飞机、同花顺、火箭。
/// </summary>
public class EffectContainer : MonoBehaviour
{
    const float EffectTime = 1.5f;

    public GameObject Bomb;
    public GameObject NuBomb;
    public GameObject Plane;
    public GameObject Tonghuashun;
    public GameObject Rocket;

    public void PlayBomb() { Play(Bomb); }
    public void PlayNuBomb() { Play(NuBomb); }
    public void PlayPlane() { Play(Plane); }
    public void PlayTonghuashun() { Play(Tonghuashun); }
    public void PlayRocket() { Play(Rocket); }

    void Play(GameObject effect)
    {
        effect.SetActive(true);
        // The hide coroutine runs on this component, so deactivating this object stops it and
        // leaves the effect shown.
        StartCoroutine(HideAfter(effect));
    }

    System.Collections.IEnumerator HideAfter(GameObject effect)
    {
        yield return new WaitForSeconds(EffectTime);
        effect.SetActive(false);
    }
}
