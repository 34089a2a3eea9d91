namespace Zalvotia.Ics.PouringOrder.Enums
{
    /// <summary>
    /// State of an order's work or checks; a new order starts unchecked.
    /// </summary>
    public enum PouringOrderCheckState
    {
        Unchecked = 0, // 未检查
        Passed = 1, // 通过
        Failed = 2 // 不通过
    }
}
