/// <summary>
/// 抽奖(宝箱、转盘、翻牌) requests (action codes) and replies (message ids)
/// </summary>
public enum DramType
{
    DRAM_REQ_RECV_DRAW = 1400,          //抽宝箱
    DRAM_REQ_TIMES_CHARGE = 1401,       //请求抽奖次数
    DRAM_REQ_GET_PLDATA = 1402,         //转盘抽奖
    DARM_REQ_GET_OPEN_TIME = 1403,      //转盘开启时间
    DRAM_REQ_GET_PRICE = 1404,          //转盘数据
    DRAM_REQ_COLL_PL = 1405,            //收取转盘奖励
    DRAM_REQ_POOL_ID = 1406,            //转盘未收取的奖励
    DARM_REQ_GET_POOL = 1407,           //转盘奖池
    DRAM_REQ_GET_GAMBLE_RECORD = 1408,  //转盘记录
    DRAM_REQ_GAMBLE_INFO = 1409,        //翻牌次数
    DRAM_REQ_GAMBLE = 1410,             //翻牌

    DRAM_RET_RECV_DRAW = 0xD127,        //pt_draw_d127
    DRAM_RET_RECE_TIMES = 0xD128,       //pt_draw_times_d128
    DRAM_RET_GAMBLE_INFO = 0xE124,      //pt_ret_gamble_info_e124
    DRAM_RET_PRICE = 0xE125,            //pt_ret_gamble_price_e125
    DRAM_RET_ITEM = 0xE126,             //pt_ret_items_buffer_e126
    DRAM_RET_POOL = 0xE128,             //pt_ret_wheel_info_e128
    DRAM_RET_GAMBLE__RECORD = 0xE12A,   //pt_ret_gamble_record_e12a
}
