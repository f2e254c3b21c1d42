/*
 * Stand-in for xLua's configuration attributes. They mark types for Lua binding code generation,
 * which this build does not run; they only carry their arguments.
 */
using System;

namespace XLua
{
    [AttributeUsage(AttributeTargets.All)]
    public class LuaCallCSharpAttribute : Attribute
    {
        public GenFlag Flag;
        public LuaCallCSharpAttribute() { }
        public LuaCallCSharpAttribute(GenFlag flag) { Flag = flag; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class CSharpCallLuaAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public class HotfixAttribute : Attribute
    {
        public HotfixFlag Flag;
        public HotfixAttribute(HotfixFlag flag) { Flag = flag; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class BlackListAttribute : Attribute { }
}
