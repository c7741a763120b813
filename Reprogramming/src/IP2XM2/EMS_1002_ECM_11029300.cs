/*
 * Reuses IP22EUD's EMS_1002_EMS_30000034_PG1002 download process unchanged under another class
 * name.
 */
namespace Reprogramming.IP2XM2
{
    class EMS_1002_ECM_11029300 : IP22EUD.EMS_1002_EMS_30000034_PG1002
    {

    }
}
