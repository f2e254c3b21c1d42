/*
 * Sample types exposed to Lua; LuaCallCSharp with GenFlag.No gives Lua access without GC-optimised
 * generation.
 */
using UnityEngine;
using XLua;

namespace Tutorial
{
    [LuaCallCSharp(GenFlag.No)]
    public interface Calc
    {
        int add(int a, int b);
    }

    public struct Param1
    {
        public int x;
        public string y;
    }

    [LuaCallCSharp(GenFlag.No)]
    public enum TestEnum
    {
        E1 = 0,
        E2 = 1,
    }
}
