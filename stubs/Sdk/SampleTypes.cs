/*
 * Stand-in for the sample types of the xLua examples and the voice SDK that the game's Lua
 * configuration names: HotfixCalc, XLuaTest.MyStruct, YunvaIM.CmdChannel. No members are used.
 */
public class HotfixCalc { }

namespace XLuaTest
{
    public struct MyStruct { }
}

namespace YunvaIM
{
    // The SDK's command channels; the game names the type only.
    public enum CmdChannel { }
}
