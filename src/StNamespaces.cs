// Namespaces of the game's own libraries that files name in their usings.
namespace st.Localization { }
namespace st.net.NetPacket { }
namespace FSM { }
namespace Vocation { }
namespace Property { }
namespace Games.GlobeDefine { }
namespace Games.LogicObj { }
