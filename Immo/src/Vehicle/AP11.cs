/*
 * Chooses the pairing sequence for AP11 vehicles by EMS name: two exact names go to AP1X1, and
 * every other EMS goes to AP1X3. Each call builds a fresh instance, passes on Vehicle and returns
 * its result unchanged.
 */
using Immo;

namespace Immo.Vehicle
{
    class AP11 : Immo.ImmoBase
    {
        public override int SyncRoutineBNEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            // The comparison is exact and case-sensitive on EMS.NameTar. The other two methods
            // repeat the same two names, so a new EMS variant must be added in all three.
            if (immoConf.EMS.NameTar == "EMS_11001200" ||
                immoConf.EMS.NameTar == "EMS_11000200")
            {
                AP1X1 immo = new AP1X1();
                immo.Initialize(Vehicle);

                return immo.SyncRoutineBNEN(immoConf, ref result);
            }

            // Any other name, including null, goes to AP1X3.
            AP1X3 immo2 = new AP1X3();
            immo2.Initialize(Vehicle);
            return immo2.SyncRoutineBNEN(immoConf, ref result);

        }

        public override int SyncRoutineBNEO(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            if (immoConf.EMS.NameTar == "EMS_11001200" ||
                immoConf.EMS.NameTar == "EMS_11000200")
            {
                AP1X1 immo = new AP1X1();
                immo.Initialize(Vehicle);

                return immo.SyncRoutineBNEO(immoConf, ref result);
            }

            AP1X3 immo2 = new AP1X3();
            immo2.Initialize(Vehicle);
            return immo2.SyncRoutineBNEO(immoConf, ref result);


        }

        public override int SyncRoutineBOEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            if (immoConf.EMS.NameTar == "EMS_11001200" ||
                immoConf.EMS.NameTar == "EMS_11000200")
            {
                AP1X1 immo = new AP1X1();
                immo.Initialize(Vehicle);

                return immo.SyncRoutineBOEN(immoConf, ref result);
            }

            AP1X3 immo2 = new AP1X3();
            immo2.Initialize(Vehicle);
            return immo2.SyncRoutineBOEN(immoConf, ref result);
        }
    }
}
