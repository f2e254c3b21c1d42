namespace CSVFile { class _K3Ph_CSVFile {} }
namespace FSM { class _K3Ph_FSM {} }
namespace GCGame { class _K3Ph_GCGame {} }
namespace GCGame.Table { class _K3Ph_GCGame_Table {} }
namespace ICSharpCode.SharpZipLib.Zip.Compression { class _K3Ph_ICSharpCode_SharpZipLib_Zip_Compression {} }
namespace fsm { class _K3Ph_fsm {} }
namespace st.net.NetPacket { class _K3Ph_st_net_NetPacket {} }
