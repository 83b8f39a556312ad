/*
 * Chat destinations: the current table, a single friend, or a hall-wide broadcast.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto {
public enum ChatChannel : int
{
	OnTable = 0,
	ToFriend = 1,
	HallSpeaker = 2
}}
