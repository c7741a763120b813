/*
 * Maps the MG7L engine and gearbox names onto the BP11 and IP22 classes without changes.
 */
namespace Reprogramming.MG7L
{
	class ECM_1085_EMS_11018400 : BP11.ECM_1085_EMS_11018400
	{
		public ECM_1085_EMS_11018400()
		{
		}

	}
	class TCU_1002_TCU_11000200_PG1002 : IP22.TCU_1002_TCU_11001500
	{
		public TCU_1002_TCU_11000200_PG1002()
		{
		}
	}
}
