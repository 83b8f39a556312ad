/*
 * Empty marker; CurrencyGift finds it to locate where its coins fly.
 */
using UnityEngine;
using Evterel.Math;
using Guandan;

public class CurrencyGiftCollectPoint : MonoBehaviour {

}
