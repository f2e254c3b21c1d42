/*
 * Test delegates and types marked for xLua. CSharpCallLua lets a Lua function be bound to each
 * delegate or interface, covering arrays, custom structs, decimal, enum, int and Vector3 values.
 */
using System;
using UnityEngine;
using XLua;

namespace XLuaTest
{
    [CSharpCallLua]
    public delegate void ArrayAccess(Array arr);

    [CSharpCallLua]
    public delegate MyStruct CustomValueTypeParam(MyStruct p);

    [CSharpCallLua]
    public delegate decimal DecimalParam(decimal p);

    [CSharpCallLua]
    public delegate MyEnum EnumParam(MyEnum p);

    [CSharpCallLua]
    public interface IExchanger
    {
        void exchange(Array arr);
    }

    [CSharpCallLua]
    public delegate int IntParam(int p);

    [LuaCallCSharp(GenFlag.No)]
    public enum MyEnum
    {
        E1 = 0,
        E2 = 1,
    }

    [LuaCallCSharp(GenFlag.GCOptimize)]
    public struct Pedding
    {
        /// <summary>
        /// A one-byte struct marked GCOptimize, so it can cross between C# and Lua without
        /// allocating.
        /// </summary>
        public byte c;
    }

    [CSharpCallLua]
    public delegate Vector3 Vector3Param(Vector3 p);
}
