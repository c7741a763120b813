/*
 * Declares an IP21 BCM variant with no members of its own, so it behaves exactly as
 * IP21MCE.BCM_BCM_11000200.
 */
using GALBERA.VDS.Reprogramming.ECU;
using VDS.Utils;
using System.Diagnostics.Eventing.Reader;
using static Reprogramming.IP21_BCM_10020218.TransferProgramme;
using static Reprogramming.IP21_BCM_11000200.TransferProgramme;

namespace Reprogramming.IP21
{
    class BCM_1002_BCM_10020258_PG1002 : IP21MCE.BCM_BCM_11000200
    {
    }


}
