/*
 * Holds UI references assigned in the inspector and has no logic of its own.
 */
using UnityEngine;

public class MySlot : MonoBehaviour
{
	public UILabel LblNickname;
	public UILabel LblScoreName;
	public UILabel LblAddExp;
	public UILabel LblAddMoney;
	public GameObject GrpMultiple;
	public UILabel LblMultiple;
}
