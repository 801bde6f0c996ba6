using System;
namespace TORLELINComponent
{
    /// <summary>
    /// Range policy interface.
    /// </summary>
    public interface IRange : ICloneable, IComparable
    {
        /// <summary>
        /// Determines whether the specified value is within range.
        /// </summary>
        /// <param name="value">The value to compare to.</param>
        /// <returns>
        /// 	<c>true</c> if the specified value is within range; otherwise, <c>false</c>.
        /// </returns>
        bool IsWithinRange(uint value);

        /// <summary>
        /// Gets or sets the maximum in this range.
        /// </summary>
        /// <value>The max.</value>
        uint Max { get; set; }

        /// <summary>
        /// Merges the specified range into this range to acquire a range consisting of them both.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <returns>The merged range.</returns>
        IRange Merge(IRange range);

        /// <summary>
        /// Gets or sets the minimum in this range.
        /// </summary>
        /// <value>The min.</value>
        uint Min { get; set; }

    }
}
