using MWStub;

namespace VDS.Utils
{
    /// <summary>
    /// Unlocks an MG3SW unit with the MG3SW seed-key algorithm of the given mode: seed request 2701,
    /// key 2702 + the key computed from the seed.
    /// </summary>
    public static class MG3SWValidate
    {
        public static MG3SWValidateResult Validate(string family, string ecu, SeedKey.Mode mode)
        {
            string negativeCodes;
            return Validate(family, ecu, mode, out negativeCodes);
        }

        /// <summary>negativeCodes: the negative response code where the unit answered 7F.</summary>
        public static MG3SWValidateResult Validate(string family, string ecu, SeedKey.Mode mode, out string negativeCodes)
        {
            negativeCodes = "";
            GALBERAHexaResult seedAnswer = VDSCore.MiddleWare.GALBERAHexa(family, ecu, "2701");
            MG3SWValidateResult result = Check(seedAnswer, "6701", ref negativeCodes);
            if (result != MG3SWValidateResult.OK)
            {
                return result;
            }
            string seed = seedAnswer.hexaString.Substring(4);
            return Check(VDSCore.MiddleWare.GALBERAHexa(family, ecu, "2702" + SeedKey.MG3SW.SeedToKey(mode, seed)), "6702", ref negativeCodes);
        }

        private static MG3SWValidateResult Check(GALBERAHexaResult answer, string positive, ref string negativeCodes)
        {
            string reply = answer.hexaString ?? "";
            if (reply.Length == 0)
            {
                return MG3SWValidateResult.NoResponse;
            }
            if (reply.StartsWith("7F"))
            {
                negativeCodes = reply.Length >= 6 ? reply.Substring(4, 2) : "";
                return MG3SWValidateResult.Error7F;
            }
            return reply.StartsWith(positive) ? MG3SWValidateResult.OK : MG3SWValidateResult.ErrorCommon;
        }
    }
}
