using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
namespace TORLELINComponent
{
    /// <summary>
    /// A WACN/System ID pair, or the wildcard pair that stands for every network. The text of
    /// both parts is upper-case hexadecimal; the wildcard's text is "*" for both parts.
    /// </summary>
    public class WacnSystemIdPair : IWacnSystemIdPair
    {
        private const string WildcardText = "*";

        /// <summary>
        /// Creates the wildcard pair.
        /// </summary>
        public WacnSystemIdPair()
        {
            this.isWildcard = true;
        }

        public WacnSystemIdPair( uint wacn, ushort systemId )
        {
            this.wacn = wacn;
            this.systemId = systemId;
        }

        /// <summary>
        /// Creates a pair from the text that Wacn and SystemId return.
        /// </summary>
        public static WacnSystemIdPair Create( string wacn, string systemId )
        {
            if ( wacn == WildcardText && systemId == WildcardText )
            {
                return new WacnSystemIdPair();
            }

            return new WacnSystemIdPair( uint.Parse( wacn, NumberStyles.HexNumber, CultureInfo.InvariantCulture ),
                                         ushort.Parse( systemId, NumberStyles.HexNumber, CultureInfo.InvariantCulture ) );
        }

        /// <summary>
        /// True when the master list holds the wildcard or a pair equal to one in the other list.
        /// </summary>
        public static bool AreListsCompatible( IList<IWacnSystemIdPair> master, IList<IWacnSystemIdPair> other )
        {
            if ( master == null || other == null )
            {
                return false;
            }

            return master.Any( x => x.IsWildcard ) || master.Any( x => other.Contains( x ) );
        }

        public bool IsWildcard
        {
            get { return this.isWildcard; }
        }

        public string SystemId
        {
            get { return this.isWildcard ? WildcardText : this.systemId.ToString( "X", CultureInfo.InvariantCulture ); }
        }

        public ushort SystemIdValue
        {
            get { return this.systemId; }
        }

        public string Wacn
        {
            get { return this.isWildcard ? WildcardText : this.wacn.ToString( "X", CultureInfo.InvariantCulture ); }
        }

        public uint WacnValue
        {
            get { return this.wacn; }
        }

        /// <summary>
        /// The wildcard sorts first, then pairs by WACN and System ID.
        /// </summary>
        public int CompareTo( object obj )
        {
            IWacnSystemIdPair pair = obj as IWacnSystemIdPair;
            if ( pair == null )
            {
                return 1;
            }

            int result = pair.IsWildcard.CompareTo( this.isWildcard );
            if ( result == 0 && !this.isWildcard )
            {
                result = this.wacn.CompareTo( pair.WacnValue );
                if ( result == 0 )
                {
                    result = this.systemId.CompareTo( pair.SystemIdValue );
                }
            }

            return result;
        }

        public override bool Equals( object obj )
        {
            IWacnSystemIdPair pair = obj as IWacnSystemIdPair;
            if ( pair == null )
            {
                return false;
            }

            if ( this.isWildcard || pair.IsWildcard )
            {
                return this.isWildcard == pair.IsWildcard;
            }

            return this.wacn == pair.WacnValue && this.systemId == pair.SystemIdValue;
        }

        public override int GetHashCode()
        {
            if ( this.isWildcard )
            {
                return -1;
            }

            return ( int )( ( this.wacn << 12 ) ^ this.systemId );
        }

        public override string ToString()
        {
            return string.Format( CultureInfo.InvariantCulture, "{0}:{1}", this.Wacn, this.SystemId );
        }

        private readonly bool isWildcard;
        private readonly uint wacn;
        private readonly ushort systemId;
    }
}
