/// <summary>
/// How a bundle is paid; the values are the "type" numbers of the server's bundle list.
/// </summary>
public enum SpreeCostType
{
    FirstSpree,
    DiamondBuy,
    RMBBuy,
    MonthSpree,
    FreeSpree,
    FreeDiamod
}
