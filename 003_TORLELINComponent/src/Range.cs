/*
 * Range is an inclusive span of uint IDs that can test membership, join with an overlapping span,
 * and write its bounds to XML. MergeRanges builds a union by cloning both lists, sorting them with
 * CompareTo, and folding each range into the last merged one through Merge.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
namespace TORLELINComponent
{
    /// <summary>
    /// An inclusive range of talk group or unit IDs.
    /// </summary>
    internal class Range : IRange
    {
        public Range()
        {
        }

        public Range( uint min, uint max )
        {
            this.Min = min;
            this.Max = max;
        }

        public uint Min { get; set; }

        public uint Max { get; set; }

        public bool IsWithinRange( uint value )
        {
            return value >= this.Min && value <= this.Max;
        }

        /// <summary>
        /// Returns a new range spanning both when they overlap, otherwise null.
        /// </summary>
        public IRange Merge( IRange range )
        {
            // Only overlapping ranges join. For example, 1-5 and 3-9 give 1-9, but 1-5 and 6-9
            // stay apart because 6 > 5.
            if ( range == null || range.Min > this.Max || this.Min > range.Max )
            {
                return null;
            }

            return new Range( Math.Min( this.Min, range.Min ), Math.Max( this.Max, range.Max ) );
        }

        /// <summary>
        /// Returns the union of two range lists, overlapping ranges joined into one.
        /// </summary>
        public static IList<IRange> MergeRanges( IList<IRange> ranges1, IList<IRange> ranges2 )
        {
            // The cloning means no range in the result is an object from either input list.
            List<IRange> sorted = ranges1.Concat( ranges2 ).Select( x => ( IRange )x.Clone() ).ToList();
            // After sorting by Min, a range can only overlap the last merged range, so each range
            // is checked against that one alone.
            sorted.Sort();

            IList<IRange> merged = new List<IRange>();
            foreach ( IRange range in sorted )
            {
                IRange last = merged.LastOrDefault();
                // For example, 1-3, 2-6 and 5-8 become 1-6 and then 1-8. Empty inputs give an
                // empty list.
                IRange joined = last != null ? last.Merge( range ) : null;
                if ( joined != null )
                {
                    merged[merged.Count - 1] = joined;
                }
                else
                {
                    merged.Add( range );
                }
            }

            return merged;
        }

        public object Clone()
        {
            return new Range( this.Min, this.Max );
        }

        /// <summary>
        /// Orders by Min, then Max.
        /// </summary>
        public int CompareTo( object obj )
        {
            IRange range = obj as IRange;
            if ( range == null )
            {
                // A null or non-IRange argument sorts before this range.
                return 1;
            }

            int result = this.Min.CompareTo( range.Min );
            return result != 0 ? result : this.Max.CompareTo( range.Max );
        }

        public override bool Equals( object obj )
        {
            IRange range = obj as IRange;
            return range != null && range.Min == this.Min && range.Max == this.Max;
        }

        public override int GetHashCode()
        {
            // Equal bounds always give equal hashes, which keeps this consistent with Equals.
            return ( int )( this.Min * 31 ^ this.Max );
        }

        public override string ToString()
        {
            return string.Format( CultureInfo.InvariantCulture, "{0} - {1}", this.Min, this.Max );
        }

        /// <summary>
        /// Writes the bounds as the attributes min and max of the current element.
        /// </summary>
        public void WriteXml( XmlWriter writer )
        {
            // The invariant culture writes the digits the same way on every machine locale.
            writer.WriteAttributeString( "min", this.Min.ToString( CultureInfo.InvariantCulture ) );
            writer.WriteAttributeString( "max", this.Max.ToString( CultureInfo.InvariantCulture ) );
        }
    }
}
