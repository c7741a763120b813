/*
 * Inherits every member of Reprogramming.BP13.EMS_EMS_10018133 without overriding any.
 */
namespace Reprogramming.IP21
{
    class ECM_1085_EMS_10001000:Reprogramming.BP13.EMS_EMS_10018133
    {
    }
}
