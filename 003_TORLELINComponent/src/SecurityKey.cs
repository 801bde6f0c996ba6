/*
 * A named 64-bit security key value that can be compared and stored as XML. Two keys are equal
 * when their names match, ignoring case under the current culture, and their values match exactly;
 * the hash follows the same rule so keys work in hashed collections. XML holds both parts as
 * attributes of one element.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

namespace TORLELINComponent
{
    public class SecurityKey : ISecurityKey, IXmlSerializable
    {
        #region Constructors
        public SecurityKey()
        {
        }
        public SecurityKey( string name, long value )
        {
            this.name = name;
            this.value = value;
        }
        #endregion

        #region Object overrides
        public override bool Equals( object obj )
        {
            bool equals = false;

            // Any ISecurityKey can be compared, not just this class; the value is checked only
            // after the names match.
            ISecurityKey sk = obj as ISecurityKey;
            if ( sk != null )
            {
                // Name comparison is case-insensitive
                equals = string.Compare( sk.Name, this.name, StringComparison.CurrentCultureIgnoreCase ) == 0;
                if ( equals )
                {
                    equals = sk.Value == this.value;
                }
            }

            return equals;
        }
        public override int GetHashCode()
        {
            int hash = 17;

            // The name hash ignores case under the current culture, matching Equals.
            hash = ( hash * 29 ) + ( this.name == null ? 0 : StringComparer.CurrentCultureIgnoreCase.GetHashCode( this.name ) );
            hash = ( hash * 29 ) + this.value.GetHashCode();

            return hash;
        }
        #endregion

        #region ISecurityKey Members
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        public long Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
        #endregion

        #region IXmlSerializable Members
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }
        public void ReadXml( System.Xml.XmlReader reader )
        {
            reader.MoveToContent();
            if ( reader.HasAttributes )
            {
                this.name = reader.GetAttribute( "name" );
                // On a missing or malformed value attribute, TryParse leaves the value 0 while the
                // name is still taken.
                long.TryParse( reader.GetAttribute( "value" ), out this.value );
            }
            // Moves past the whole element, children included, so the reader is positioned on the
            // next sibling; an element without attributes leaves the key unchanged.
            reader.Skip();
        }
        public void WriteXml( System.Xml.XmlWriter writer )
        {
            writer.WriteAttributeString( "name", this.name );
            // Only attributes are written, inside an element the caller opens and closes; the
            // value uses invariant culture so it reads back the same on any locale.
            writer.WriteAttributeString( "value", this.value.ToString( CultureInfo.InvariantCulture ) );
        }
        #endregion

        #region Fields
        private string name;
        private long value;
        #endregion
    }
}
