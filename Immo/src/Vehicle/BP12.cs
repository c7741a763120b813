/*
 * Dispatches each of the three sync routines by EMS name: the exact name EMS_13000692 goes to
 * BP12X1, and every other name goes to IP2118VCT. Each call builds a fresh helper, initializes it
 * with this instance's Vehicle, and returns that helper's code unchanged, with result passed
 * through by reference.
 */
using static VDS.Utils.VDSCore;

namespace Immo.Vehicle
{
	internal class BP12 : ImmoBase
	{
		public override int SyncRoutineBNEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
		{
			// The comparison is exact and case-sensitive, so a differently cased or null NameTar
			// selects IP2118VCT.
			if(immoConf.EMS.NameTar == "EMS_13000692")
			{
				var immo = new BP12X1();
				immo.Initialize(Vehicle);
				return immo.SyncRoutineBNEN(immoConf, ref result);
			}
			else
			{
				var immo = new IP2118VCT();
				immo.Initialize(Vehicle);
				return immo.SyncRoutineBNEN(immoConf, ref result);
			}
		}

		public override int SyncRoutineBNEO(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
		{
			if(immoConf.EMS.NameTar == "EMS_13000692")
			{
				var immo = new BP12X1();
				immo.Initialize(Vehicle);
				return immo.SyncRoutineBNEO(immoConf, ref result);
			}
			else
			{
				var immo = new IP2118VCT();
				immo.Initialize(Vehicle);
				return immo.SyncRoutineBNEO(immoConf, ref result);
			}
		}

		public override int SyncRoutineBOEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
		{
			if(immoConf.EMS.NameTar == "EMS_13000692")
			{
				var immo = new BP12X1();
				immo.Initialize(Vehicle);
				return immo.SyncRoutineBOEN(immoConf, ref result);
			}
			else
			{
				var immo = new IP2118VCT();
				immo.Initialize(Vehicle);
				return immo.SyncRoutineBOEN(immoConf, ref result);
			}
		}
	}
}
