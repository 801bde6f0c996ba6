namespace XgRemoteIf
{
	/// <summary>
	/// Summary description for XgKeypressCmd. XgKeypressCmd is an objectified version of 
	/// the XGREM_MSG_TYPE_KEYPRESS transfer type.
	/// </summary>
	public class XgKeypressCmd : XgTransfer
	{
		protected XgRemoteKeypress key;
		protected bool pressed;
		/// <summary>
		/// Constructor taking two parameters. Each parameter populates the keypress control packet.
		/// </summary>
		/// <param name="keyVal">
		/// XgRemoteKeypress enumerated value for the key being pressed or released.
		/// </param>
		/// <param name="pressVal">
		/// true for pressed, false for released.
		/// </param>
		public XgKeypressCmd (XgRemoteKeypress keyVal, bool pressVal) : base (XgRemoteMsgType.XGREM_MSG_TYPE_KEYPRESS, 4)
		{
			bool init = false;
			try 
			{
				key = keyVal;
				pressed = pressVal;
				// Payload layout: a 16-bit key code, then a 16-bit pressed flag (1 pressed, 0
				// released), four bytes in all as declared.
				writer.Write((ushort)keyVal);
				this.payloadBytes += 2;
				writer.Write((ushort)(pressed?1:0));
				this.payloadBytes += 2;
				// The checksum comes last because it covers both payload fields.
				AddPayloadChecksum();
				init = true;
			}
			finally
			{
				if (!init)
				{
					Dispose(true);
				}
			}
		}

		/// <summary>
		/// Provide an accessor
		/// </summary>
		public XgRemoteKeypress Key 
		{
			get {return key;}
		}

		/// <summary>
		/// Provide a accessor
		/// </summary>
		public bool Pressed 
		{
			get {return pressed;}
		}

		/// <summary>
		/// Null Subclass function for keypress command.
		/// </summary>
		/// <returns>
		/// XGREM_ERR_SUCCESS.
		/// </returns>
		override protected XgRemoteError SubclassProcessResponse (XgResponse response) 
		{
			return XgRemoteError.XGREM_ERR_SUCCESS;
		}

		/// <summary>
		/// ToString method retrieves a human-readable description of the keypress command.
		/// </summary>
		/// <returns>
		/// A string describing the keypress and indicating whether it is a push or a release..
		/// </returns>
		public override string ToString()
		{
			string state;

			// The state word comes from the field set at construction, not from any device reply.
			if (pressed)
			{
				state = " PRESSED";
			}
			else
			{
				state = " RELEASED";
			}

			XgRemoteError xgRemoteErr = this.valid;

			return ( 
				"XgKeypressCmd - MsgType: " + XgRemoteInfo.XlateXgRemoteMsgType(this.MsgType) +
				"  Key: " + XgRemoteInfo.XlateXgRemoteKeypress(key) + state +
				"  Valid: " + XgRemoteInfo.XlateXgRemoteErr(xgRemoteErr));
		} // end of 'ToString'

	#region Private Methods/Properties


		private void Uninitialize()
		{
		}

		/// <summary>
		/// Cleanup is in finally so base.Dispose always frees the header.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool explicitCall)
		{
			if (explicitCall) 
			{
				try
				{
				}
				finally 
				{
					Uninitialize();
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);

		} // end of 'Dispose'

	#endregion
	}
}
