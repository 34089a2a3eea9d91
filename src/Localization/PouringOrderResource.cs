namespace Zalvotia.Ics.PouringOrder.Localization
{
    /// <summary>
    /// Localization resource of this module; its texts are in PouringOrderResource.resx.
    /// </summary>
    public class PouringOrderResource
    {
    }
}
