/*
 * Time spans from hour up to year, numbered in increasing length.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto {
public enum TimeUnit : int
{
	HOUR = 0,
	DAY = 1,
	WEEK = 2,
	MONTH = 3,
	SEASON = 4,
	YEAR = 5
}}
