public enum ProtectMinerPlayerMode
{
    NormalMode=0,    //普通状态
    MercenariesMode,    //镖车护送销镖状态
}
