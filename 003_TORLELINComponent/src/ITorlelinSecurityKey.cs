namespace TORLELINComponent
{
    /// <summary>
    /// Describes an integer-based security key on a key value pair.
    /// Some keys in this pair are considered cryptographic keys.
    /// </summary>
    public interface ITorlelinSecurityKey
    {
        /// <summary>
        /// Gets the key name.
        /// </summary>
        /// <value>The key name.</value>
        string Name { get; } // required

        /// <summary>
        /// Gets the key value.
        /// </summary>
        /// <value>The key value.</value>
        long Value { get; } // required

    }
}
