namespace Zalvotia.Ics.PouringOrder.Enums
{
    /// <summary>
    /// State of an order's work, quality check or safety check; a new order starts unchecked.
    /// </summary>
    public enum PouringOrderCheckState
    {
        // 未检查
        Unchecked = 0,

        // 通过
        Passed = 1,

        // 不通过
        Failed = 2
    }
}
