/*
 * Inherits everything from ECM_1085_EMS_10001000 unchanged and adds no members.
 */
namespace Reprogramming.IP21
{
    class ECM_1085_EMS_10008000 : ECM_1085_EMS_10001000
    {
    }
}
