/*
 * Groups integer result codes into non-overlapping per-subsystem ranges, with zero for success and
 * minus one for failure outside all of them. Each nested class gives its range's inclusive Begin
 * and End bounds, and specific codes are declared within them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// List of result to show the result for each action
/// </summary>
public static class DHGameResult
{
    //Common values
    public const int Success = 0;
    public const int Failed = -1;

    /// <summary>
    /// This range starts at 1, so it never collides with Success or Failed.
    /// </summary>
    public static class System
    {
        public const int Begin = 1;
        public const int End = 9999;
    }

    //Network 10000~19999
    public static class Network
    {
        public const int Begin = 10000;
        public const int End = 19999;
    }
    //资源说明 20000~29999
    public static class Resource
    {
        public const int Begin = 20000;
        public const int End = 29999;
    }

    //Input操作 30000~39999
    public static class UserInput
    {
        public const int Begin = 30000;
        public const int End = 39999;
    }
    
    //GameEvent说明 40000~49999
    public static class GameEvent
    {
        public const int Begin = 40000;
        public const int End = 49999;
    }
    //AI说明 50000~59999
    public static class AI
    {
        public const int Begin = 50000;
        public const int End = 59999;
    }
    //UI说明 60000~69999
    public static class GUI
    {
        public const int Begin = 60000;
        public const int End = 69999;
    }
    //地图描述 70000~79999
    public static class Terrain
    {
        public const int Begin = 70000;
        public const int End = 79999;
        /// <summary>
        /// This code shares its value with Terrain.Begin, so the first number of a range is itself
        /// a usable result.
        /// </summary>
        public const int InvalidTileLayer = 70000;
    }


    public static string PrintMessage(int Result, DHLocalization.Locale Locale)
    {
        return string.Empty;
    }

    /// <summary>
    /// A call with only a result and a locale binds to the overload above, because C# prefers the
    /// non-params form.
    /// </summary>
    public static string PrintMessage(int Result, DHLocalization.Locale Locale, params object[] Arguments)
    {
        return string.Empty;
    }
}
