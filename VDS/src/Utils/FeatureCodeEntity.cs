using System.Collections.Generic;

namespace VDS.Utils
{
    /// <summary>One feature code of the vehicle, as the web service returns it (IdentifyPlat.getFC).</summary>
    public class FeatureCodeEntity
    {
        public string familyCode;
        public string familyName;
        public string featureCode;
        public string featureName;
    }

    /// <summary>The vehicle's model year, product and feature codes (IdentifyPlat.getFCTotal).</summary>
    public class FeatureCodeTotalEntity
    {
        public string modelYear;
        public string product;
        public FeatureList features;

        public class FeatureList
        {
            public List<FeatureCodeEntity> feature;
        }
    }
}
