/*
 * Holds configuration contracts for the Lua bridge: interfaces that list types for code
 * generation, GC optimisation or reflection. It also defines the flags for those choices and
 * delegates that take a Lua state pointer and a stack index.
 */
using System;
using System.Collections.Generic;

namespace XLua
{
    public interface GCOptimizeConfig
    {
        List<Type> TypeList { get; }
        Dictionary<Type, List<string>> AdditionalProperties { get; }
    }

    public interface GenConfig
    {
        List<Type> LuaCallCSharp { get; }
        List<Type> CSharpCallLua { get; }
        List<List<string>> BlackList { get; }
    }

    public interface ReflectionConfig
    {
        List<Type> ReflectionUse { get; }
    }

    public enum GenFlag
    {
        No = 0,
        GCOptimize = 1,
    }

    public enum HotfixFlag
    {
        Stateless = 0,
        Stateful = 1,
    }

    public delegate object ObjectCast(IntPtr L, int idx, object target);

    public delegate bool ObjectCheck(IntPtr L, int idx);
}

namespace XLua.LuaDLL
{
    /// <summary>
    /// Matches Lua's native function shape: it receives the Lua state and, by Lua convention,
    /// returns how many results it pushed onto the stack.
    /// </summary>
    public delegate int lua_CSFunction(IntPtr L);
}

namespace XLua.TemplateEngine
{
    public enum TokenType
    {
        Code = 0,
        Eval = 1,
        Text = 2,
    }
}
