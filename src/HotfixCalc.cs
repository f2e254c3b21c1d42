/*
 * Declares a delegate type that xLua can bind to a Lua function.
 */
using UnityEngine;
using XLua;

[CSharpCallLua]
public delegate int TestOutDelegate(HotfixCalc calc, int a, out double b, ref string c);
