/*
 * Network reachability: none, carrier data, or local area network.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto {
public enum NetState : int
{
	NotReachable = 0,
	CarrierData = 1,
	LocalArea = 2
}}
