using System.Collections.Generic;

namespace VDS
{
    /// <summary>A feature group of the feature conversion file (FCF) or of a "95" file (Dataset.GetNewFeatureGroupList).</summary>
    public class NewFeatureGroup
    {
        public string ID;
        public string Mask;
        public string Index;
        public string FeatureType;
        public string GroupSize;
        public List<NewFeature> Features = new List<NewFeature>();

        public void Add(NewFeature feature)
        {
            Features.Add(feature);
        }
    }

    /// <summary>One feature of a NewFeatureGroup.</summary>
    public class NewFeature
    {
        public string Code;
        public string Keyword;
        public string Mask;
        public string Config;
        public string Description;
        public string Comments;
        /// <summary>"true" where the feature is matched by its bit set, else by its bit clear (ParseFKtoConfig).</summary>
        public string valueSet;
    }

    /// <summary>A personalisation group (Dataset.GetGroupList) with its options.</summary>
    public class NewGroup
    {
        public string ID;
        public string GroupType;
        public string Logic;
        public List<NewGroupOption> Options = new List<NewGroupOption>();
    }

    public class NewGroupOption
    {
        public string Name;
        public string Value;
    }
}
