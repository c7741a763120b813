/*
 * Groups feature groups of one size under a key field that is ordered by index. AddGroup accepts a
 * group only if its size matches and its mask overlaps no stored group's mask. Queries visit every
 * stored group: MatchFeatures unions each group's matches, and CodeFromKeywords and CodeFromCodes
 * pass a running mask from group to group.
 */
using System;
using C5;


namespace Brinetra.GALBERA.SMCS{
    public class FeatureKeyField : IComparable<FeatureKeyField>
    {

        private int _index = 0;
        private FeatureGroupSize _size;
	    private ICollection<FeatureGroup> _groups;
        
        public int Index {
            get { return _index; }
        }

        public FeatureGroupSize Size {
            get { return _size; }
        }

        /// <summary>
        /// The set is wrapped in C5's read-only GuardedCollection on every call, so callers see
        /// later additions but cannot add or remove groups themselves.
        /// </summary>
        public GuardedCollection<FeatureGroup> Groups {
            get {
                return new GuardedCollection<FeatureGroup>(_groups);
            }
        }


        public FeatureKeyField(int index, FeatureGroupSize size)
        {
            _index = index;
            _size = size;
            _groups = new HashSet<FeatureGroup>();
        }

        public ICollection<Mask> GetGroupMasks()
        {
            ICollection<Mask> masks = new HashSet<Mask>();

            _groups.Apply(delegate(FeatureGroup group) { masks.Add(group.Mask); });

            return masks;
        }

        /// <summary>
        /// Tests the candidate's mask against every stored mask and does not stop at the first hit.
        /// It returns false when no groups exist, so the first group can only be rejected for its
        /// size.
        /// </summary>
        public bool HasGroupMaskIntersection(FeatureGroup group)
        {
            bool intersection = false;

            ICollection<Mask> masks = GetGroupMasks();
            masks.Apply(delegate(Mask mask)
            {
                if (group.Mask.Intersects(mask))
                {
                    intersection = true;
                }
            });

            return intersection;
        }

        public void AddGroup(FeatureGroup group)
        {
            // Validation runs before the insert, so a rejected group throws and leaves the set
            // unchanged.
            ValidateGroup(group);
            _groups.Add(group);
        }

        public int CompareTo(FeatureKeyField other)
        {
            return _index.CompareTo(other._index);
        }

        /// <summary>
        /// The size check runs before the overlap check. Each failure writes a console message and
        /// then throws ArgumentException.
        /// </summary>
        public void ValidateGroup(FeatureGroup group) 
        {
            if (group.Size != this._size)
            {
                Console.WriteLine("Group size does not match {0} {1}", group.Size, this._size);
                throw new ArgumentException("Group size does not match");
            }

            if (HasGroupMaskIntersection(group))
            {
                Console.WriteLine("Group mask intersection for group {0}", group.Id.Id);
                throw new ArgumentException("Group mask intersection");
            }
        }

        public ICollection<Feature> MatchFeatures(Mask mask) 
        {
            ICollection<Feature> features = new HashSet<Feature>();

            // Collecting into a HashSet drops a feature that more than one group returns.
            _groups.Apply(delegate(FeatureGroup group) { features.AddAll(group.MatchFeatures(mask)); });

            return features;
        }

        public Mask CodeFromKeywords(ICollection<string> keywords) {
            Mask mask = Mask.Create(0);
            
            // Starts from Mask.Create(0). Each group receives the mask the previous group
            // returned, and its return value replaces the running mask. Groups are visited in hash
            // set order.
            _groups.Apply(delegate(FeatureGroup group) { mask = group.CodeFromKeywords(mask, keywords); });

            return mask;
        }

        public Mask CodeFromCodes(ICollection<string> codes) {
            Mask mask = Mask.Create(0);

            _groups.Apply(delegate(FeatureGroup group) { mask = group.CodeFromCodes(mask, codes); });

            return mask;
        }
    }
}
