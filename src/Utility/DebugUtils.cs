/*
 * A logging wrapper in which Log and LogWarning discard their message, while LogAlways, LogError
 * and LogException pass it to Unity's console. Routine and warning messages therefore print
 * nothing.
 */
using System;
using UnityEngine;

namespace Utility
{
    static class DebugUtils
    {
        public static void Log(string s)
        {
        }

        public static void LogAlways(string s)
        {
            Debug.Log(s);
        }

        public static void LogWarning(string s)
        {
        }

        public static void LogError(string s)
        {
            Debug.LogError(s);
        }

        public static void LogException(Exception e)
        {
            Debug.LogException(e);
        }
    }
}
