/*
 * Kinds of JSON node: null, object, array or single value.
 */
using System;

namespace SimpleJson
{
    public enum NodeType
    {
        Null, Object, Array, Value
    }
}
