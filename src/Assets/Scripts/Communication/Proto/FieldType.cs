/*
 * Type tags for field values: string, the numeric kinds and boolean.
 */
using ProtoBuffer;

namespace Assets.Scripts.Communication.Proto {
public enum FieldType : int
{
	STRING = 0,
	INT = 1,
	LONG = 2,
	FLOAT = 3,
	DOUBLE = 4,
	BOOLEAN = 5
}}
