using System.Xml.Serialization;
namespace TORLELINComponent
{
    /// <summary>
    /// Describes an integer-based security key on a key value pair.
    /// Some keys in this pair are considered cryptographic keys.
    /// </summary>
    public interface ISecurityKey : IXmlSerializable
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        long Value { get; set; }
    }
}
