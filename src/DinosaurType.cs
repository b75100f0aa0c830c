/// <summary>
/// Dinosaur kinds; the values are the dinosaur Ids of the data tables.
/// </summary>
public enum DinosaurType
{
    SanJiaoLong = 0,
    BanWangLong = 1,
    JiaLong = 2,
    ZhongHuaLong = 3,
    LianDaoLong = 4,
    AMaJiaLong = 5,
    CiMuLong = 6,
    RouJiLong = 7,
    CaoJiLong = 8,
    ZhongTouLongDa = 9,
}
