using System;

namespace SecurityDevice
{
	/// <summary>
	/// One security key: its description and its 16-bit value. It is a value type, so an item
	/// added to a SecurityKeyCollection is a copy and the same variable can be reused for the next
	/// key.
	/// </summary>
	[CLSCompliant(false)]
	public struct SecurityKeyItem
	{
		private string description;
		private ushort securityValue;

		/// <summary>
		/// Creates a key item with the given description and value.
		/// </summary>
		/// <param name="description">The key's description.</param>
		/// <param name="value">The key's value.</param>
		public SecurityKeyItem(string description, ushort value)
		{
			this.description = description;
			this.securityValue = value;
		}

		/// <summary>
		/// Gets or sets the key's description.
		/// </summary>
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// Gets or sets the key's value.
		/// </summary>
		public ushort SecurityValue
		{
			get { return securityValue; }
			set { securityValue = value; }
		}
	}
}
