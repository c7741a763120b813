/*
 * Adds nothing to the IP21 ECM class; IP22 uses its behavior unchanged.
 */
namespace Reprogramming.IP22
{
    class ECM_1085_EMS_10000900 : IP21.ECM_1085_EMS_10000900
    {
        public ECM_1085_EMS_10000900()
        {
        }
    }
}
