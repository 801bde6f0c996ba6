/*
 * Serves as the abstract base for device exceptions, adding a uint error code to the message and
 * inner exception and carrying it through serialization.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace SecurityDevice
{	
	/// <summary>
	/// SecurityDeviceException is the abstract base class for all exceptions thrown by 
	/// an endpoint security device during a crypto or key operation
	/// </summary>
	[ Serializable ]
	public abstract class SecurityDeviceException : ApplicationException
	{
		#region Private data
	
		private uint errorValue;

		#endregion Private data

		
		#region Constructors and destructor
		/// <summary>
		/// The shorter constructors all chain to the three-argument one with an error code of 0.
		/// </summary>
		protected SecurityDeviceException() : this(string.Empty, null, 0) {}

		protected SecurityDeviceException( string message) : this(message, null, 0){}
		
		protected SecurityDeviceException( string message, Exception inner) : this(message, inner, 0){}

		/// <summary>
		/// uint is not a CLS type, so this constructor and Error are marked not CLS-compliant.
		/// </summary>
		[ CLSCompliant(false)]
		protected SecurityDeviceException( string message, Exception inner, uint errorVal)
			: base( message, inner ) 
		{ 
			errorValue = errorVal;
		}


		// Needed for serialization. 
		protected SecurityDeviceException( SerializationInfo info, StreamingContext context ) : base(info, context)
		{
			// Reads the code under the key "Error", which must match the name GetObjectData
			// writes, or deserialization throws.
			errorValue = info.GetUInt32( "Error" );
		}
		#endregion Constructors and destructor

		#region Properties

		[ CLSCompliant(false)]
		public uint Error
		{
			get { return errorValue; }
		}

		#endregion Properties

		#region ISerializable implementation

		/// <summary>
		/// Demands the serialization formatter permission of callers before writing the object's
		/// state.
		/// </summary>
		[SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter = true ) ]
		public override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
			info.AddValue( "Error", errorValue );
		}

		#endregion ISerializable implementation
	}
}
