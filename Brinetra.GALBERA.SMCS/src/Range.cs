/*
 * Models a closed interval of UInt64 values with fixed endpoints, with tests for containment,
 * overlap, adjacency and gaps, plus value equality and ordering. Ranges order by start, then by
 * end; Gap uses that order to choose the left and right range, and IsContiguous sorts by it
 * through a C5 SortedArray. A range whose start exceeds its end counts as empty.
 */
using System;
using System.Collections;
using C5;

namespace Brinetra.GALBERA.SMCS {

	/// <summary>
	/// Range represents a closed, contiguous interval.
	/// Range is immutable.
	/// Note the endpoints specify a closed interval, so the range (1,3)is not empty and includes 1, 2 and 3.
	/// </summary>
	
    public class Range : IComparable {
        #region Attributes.

        private UInt64 _start;
        private UInt64 _end;

        #endregion

        #region Properties.

        public UInt64 Start {
		    get {
			    return _start;
		    }
	    }

	    public UInt64 End {
		    get {
			    return _end;
		    }
	    }

        #endregion

        #region Constructors.

		/// <summary>
		/// The default range (0,0) is not empty; it holds the single value 0.
		/// </summary>
		public Range() {
			_start = 0;
			_end = 0;
		}

		public Range(UInt64 start, UInt64 end) {
			_start = start;
			_end = end;
		}

        #endregion

        #region Methods.

        //Empty if and only if start > end.
		public bool IsEmpty() {
			return _start > _end;
		}

		public bool Includes(UInt64 arg) {
			return (arg >= _start) && (arg <= _end);
		}

		/// <summary>
		/// Since a range is contiguous, holding both endpoints of the argument means holding all of
		/// it.
		/// </summary>
		public bool Includes(Range range) {
			return Includes(range._start) && Includes(range._end);
		}

		/// <summary>
		/// An endpoint of this range inside the other, or the other inside this, covers every kind
		/// of intersection, so (1,5) and (3,9) overlap through 5.
		/// </summary>
		public bool Overlaps(Range range) {
			return range.Includes(_start) || range.Includes(_end) || Includes(range);
		}

		//Equivalent to !isEmpty() && isEmpty(gap(range)) && !overlaps(range);
		public bool Abuts(Range range) {
			// (1,3) and (4,6) abut because their gap is (4,3), which is empty.
			return !this.Overlaps(range) && Gap(range).IsEmpty();
		}

		/// <summary>
		/// Sorts the given ranges and checks that each abuts the next; the instance itself plays no
		/// part, and zero or one range returns true.
		/// </summary>
		public bool IsContiguous(C5.ICollection<Range> ranges) {
			SortedArray<Range> rangeArray = new SortedArray<Range>();
			rangeArray.AddAll( ranges );
			for (int i = 0; i < rangeArray.Count - 1; i ++) {
				Range testRange = rangeArray[i];
				if (!testRange.Abuts(rangeArray[i+1])) 
				{
					return false;
				}
			}
			return true;
		}

		public Range Gap(Range range) {
			Range leftRange;
			Range rightRange;

			if (this.CompareTo(range) < 0) {
				leftRange = this;
				rightRange = range;
			}
			else {
				leftRange = range;
				rightRange = this;
			}
			// The gap runs from just past the left range's end to just before the right range's
			// start, so (1,3) and (7,9) give (4,6), while overlapping ranges such as (1,5) and
			// (3,9) give the empty (6,2).
			return new Range(leftRange.End + 1, rightRange.Start - 1);
		}

        #endregion

        #region Overrides.

        public override bool Equals(object obj) 
		{
			bool isEqual = false;

			if ((obj != null) && (obj is Range)) 
			{
				Range o = (Range) obj;
				isEqual = this.Equals(o);
			}
			return isEqual;
		}

		public bool Equals(Range other) 
		{
			return _start.Equals(other._start) && _end.Equals(other._end);
		}

		/// <summary>
		/// Equal ranges share a start, so hashing the start alone is consistent with Equals.
		/// </summary>
		public override int GetHashCode() {		
			return _start.GetHashCode();
		}

        public override string ToString() {
            return _start.ToString() + " - " + _end.ToString();
        }

        #endregion
		
		#region Operators.
		
		public static bool operator ==(Range arg1, Range arg2) 
		{
			// Two nulls, or the same instance, count as equal; a single null does not.
			if (object.ReferenceEquals(arg1, arg2)) return true;
			if (object.ReferenceEquals(arg1, null) || object.ReferenceEquals(arg2, null)) return false;
			return arg1.Equals(arg2);
		}

		public static bool operator !=(Range arg1, Range arg2) 
		{
			return !(arg1 == arg2);
		}

		public static bool operator <(Range arg1, Range arg2) 
		{
			return arg1.CompareTo(arg2) < 0;
		}

		public static bool operator <=(Range arg1, Range arg2) 
		{
			return arg1.CompareTo(arg2) <= 0;
		}

		public static bool operator >(Range arg1, Range arg2) 
		{
			return arg1.CompareTo(arg2) > 0;
		}

		public static bool operator >=(Range arg1, Range arg2) 
		{
			return arg1.CompareTo(arg2) >= 0;
		}

		public int CompareTo(object arg)
		{
			// A non-Range argument throws InvalidCastException here.
			Range argRange = (Range) arg;
			if (_start != argRange._start) 
			{
				return _start.CompareTo(argRange._start);
			}
			return _end.CompareTo(argRange._end);
		}

		#endregion
	}
}
