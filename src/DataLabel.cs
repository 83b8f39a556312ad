/*
 * Tags a label with the player value it shows, chosen by TargetData.
 */
using UnityEngine;

/// <summary>
/// 显示我的某项数据（金蛋、现金、经验）的标签，礼物飞向它。
/// </summary>
public class DataLabel : MonoBehaviour
{
    public enum Data
    {
        LocalMoney, CommonMoney, Exp
    }

    public Data TargetData;
}
