/*
 * Static holder whose only member is a two-value server enumeration.
 */
using UnityEngine;

public static class NetworkManager
{
    public enum ServerEnum
    {
        P, H
    }
}
