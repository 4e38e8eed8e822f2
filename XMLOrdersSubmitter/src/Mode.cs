/*
 * Two modes, ZenviVel and WeFulfillIT, fixed at underlying values 0 and 1.
 */
namespace XML_Orders_Submitter
{
    public enum Mode
    {
        ZenviVel = 0,
        WeFulfillIT = 1
    }
}
