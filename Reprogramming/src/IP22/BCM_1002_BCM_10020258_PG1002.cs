/*
 * Adds nothing to the IP21 BCM class; IP22 uses its behavior unchanged.
 */
namespace Reprogramming.IP22
{
    class BCM_1002_BCM_10020258_PG1002 : IP21.BCM_1002_BCM_10020258_PG1002
    {
        public BCM_1002_BCM_10020258_PG1002()
        {
        }
    }
}
