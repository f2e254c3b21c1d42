public enum InscriptionChange
{
    Hundred,//百数跳转
    Thousand,//千位
    ExcepTen,//十位
    Excepthundred,//除百位
    Unchanged,//未改变
}
