namespace Zalvotia.Ics.PouringOrder.Localization
{
    /// <summary>
    /// Localization resource; its texts are in PouringOrderResource.resx.
    /// </summary>
    public class PouringOrderResource
    {
    }
}
