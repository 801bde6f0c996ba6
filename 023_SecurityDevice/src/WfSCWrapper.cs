/*
 * Forwards smart card file, authentication and crypto calls to Scwapi through a single WfSCHandle,
 * which owns the card connection and the RPC handle those calls need. Connect, getCardName and
 * getCardNames each dispose the current handle and build a new one, so any of them ends an
 * existing connection, and the Scwapi calls work only after a later successful Connect. Every
 * forwarding method returns ERROR_RETURN without calling Scwapi while the handle reports no
 * connection, and otherwise returns the Scwapi result unchanged. Dispose disconnects and then
 * releases the handle.
 */
using System;
using System.Text;
using System.Collections;

namespace SecurityDevice
{
	/// <summary>
	/// Summary description for WfSCWrapper.
	/// </summary>
	///This Class links the Scwapi Functions with the
	///other 'C' files.
	internal sealed class WfSCWrapper : IDisposable
	{
		/// <summary>
		/// Returned by every forwarding method when no card is connected, so callers get a failure
		/// code rather than an exception.
		/// </summary>
		private const uint ERROR_RETURN = 0x8000009E;
		private WfSCHandle handle_ = new WfSCHandle();
		public int Connect(string cardName, bool showDialog)
		{
			// Disposing first disconnects the old handle, which cancels and joins its status
			// thread, before a fresh handle starts a new connection; the value returned is the
			// Winscard-style code from WfSCHandle.Connect.
			handle_.Dispose();
			handle_ = new WfSCHandle();
		
			return handle_.Connect(cardName, showDialog);
		}
	
		public void Disconnect()
		{
			handle_.Disconnect();
		}
		#region IDisposable
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			// Disconnect runs on both paths, including from the finalizer; only the explicit path
			// also releases the handle and its wait event.
			Disconnect();

			// Indicates if 'disposing' is true, the managed resources can 
			// be disposed, and the unmanaged resources can be disposed. If 'disposing' 
			// is false, the method has been called by the runtime from inside the finalizer 
			// and we should not reference the managed resouces, because they already have
			// been finalized.
			if (disposing)
			{
				handle_.Dispose();
			}
		}

		~WfSCWrapper()
		{
			Dispose(false);
		}
		#endregion IDisposable

		internal string getCardName(System.Collections.ArrayList cardList)
		{
			// Replacing the handle here also ends any current connection, even though the dialog
			// itself needs no card context.
			handle_.Dispose();
			handle_ = new WfSCHandle();

			return handle_.getCardName(cardList);
		}
		internal System.Collections.ArrayList getCardNames()
		{
			// The new handle opens its own Winscard context to list readers, so this too drops any
			// existing connection.
			handle_.Dispose();
			handle_ = new WfSCHandle();

			return handle_.getCardNames();
		}
				
		/// <summary>
		/// Authenticate the user
		/// </summary>
		/// <param name="wszPrincipalName"></param>
		/// <param name="pbSupportData"></param>
		/// <param name="nSupportDataLength"></param>
		/// <returns></returns>
		public uint hScwAuthenticateName(string wszPrincipalName, byte []pbSupportData, byte nSupportDataLength)
		{
			uint err = ERROR_RETURN;
			
			// IsConnected is read again inside RpcHandle; if the status thread marks the card gone
			// in between, RpcHandle yields IntPtr.Zero and that is what Scwapi receives.
			if (handle_.IsConnected)
				err = Scwapi.hScwAuthenticateName(handle_.RpcHandle,wszPrincipalName, pbSupportData, nSupportDataLength);
			
			return err;
		}
		public uint hScwDeauthenticateName(string wszPrincipalName)
		{
			uint err = ERROR_RETURN;
			
			if (handle_.IsConnected)
				err = Scwapi.hScwDeauthenticateName(handle_.RpcHandle, wszPrincipalName);
			
			return err;
		}
		public uint hScwReadFileByName(string wszFileName, ref byte[] pbBuffer, ushort nOffset, byte nRequestedBytes, ref byte pnActualBytes)
		{
			uint err = ERROR_RETURN;
			// pnActualBytes is an out parameter of Scwapi, so it is overwritten when the call is
			// made; when not connected, the caller's value is left as it was.
			if (handle_.IsConnected)
				err = Scwapi.hScwReadFileByName(handle_.RpcHandle,wszFileName, pbBuffer, nOffset, nRequestedBytes, out pnActualBytes) ;
			return err;
		}
		public uint hScwWriteFileByName(string wszFileName, byte[] pbBbuffer, ushort nOffset, byte nRequestedBytes, ref byte pnActualBytes)
		{
			uint err = ERROR_RETURN;
			if (handle_.IsConnected)
				err = Scwapi.hScwWriteFileByName(handle_.RpcHandle, wszFileName, pbBbuffer, nOffset, nRequestedBytes, out pnActualBytes);
			return err;
		}
		public uint hScwWriteFile(byte hFile, byte[] pbBuffer, byte nRequestedBytes, ref byte pnActualBytes)
		{
			uint err = ERROR_RETURN;
			if (handle_.IsConnected)
				err = Scwapi.hScwWriteFile(handle_.RpcHandle, hFile, pbBuffer, nRequestedBytes, out pnActualBytes);
			return err;
		}
		public uint hScwCreateDirectory(string wszDirName, string wszAclFileName)
		{
			uint err = ERROR_RETURN;
			if (handle_.IsConnected)
				err = Scwapi.hScwCreateDirectory(handle_.RpcHandle,wszDirName, wszAclFileName);
			return err;
		}
		public uint hScwSetFileAttributes(string wszFileName, ushort nValue)
		{
			uint err = ERROR_RETURN;
			if (handle_.IsConnected)
				err = Scwapi.hScwSetFileAttributes(handle_.RpcHandle,wszFileName, nValue);
			return err;
		}
		public uint hScwCreateFile(string wszFileName, string wszAclFileName, ref byte phFile)
		{
			uint err = ERROR_RETURN;
			if (handle_.IsConnected)
				err = Scwapi.hScwCreateFile(handle_.RpcHandle, wszFileName, wszAclFileName, out phFile);
			return err;
		}
		public uint hScwSetFileLength(byte hFile, ushort n_file_length)
		{
			uint err = ERROR_RETURN;
			if (handle_.IsConnected)
				err = Scwapi.hScwSetFileLength(handle_.RpcHandle,hFile, n_file_length);
			return err;
		}
		public uint hScwSetFileACL(string wszFileName, string wszAclFileName)
		{
			uint err = ERROR_RETURN;
			if (handle_.IsConnected)
				err = Scwapi.hScwSetFileACL(handle_.RpcHandle, wszFileName, wszAclFileName);
			return err;
		}
		public uint hScwDeleteFile(string wszFileName)
		{
			uint err = ERROR_RETURN;
			if (handle_.IsConnected)
				err = Scwapi.hScwDeleteFile(handle_.RpcHandle,wszFileName);
			return err;
		}
		public uint hScwCloseFile(byte hFile)
		{
			uint err = ERROR_RETURN;
			if (handle_.IsConnected)
				err = Scwapi.hScwCloseFile(handle_.RpcHandle,hFile);
			return err;
		}

		/// <summary>
		/// The file cookie is passed by ref straight through to Scwapi, so any update Scwapi makes
		/// reaches the caller's variable.
		/// </summary>
		public uint hScwEnumFile(string wszDirectoryName, ref ushort pnFileCookie, System.Text.StringBuilder wszFileName, byte nBufferSize)
		{
			uint err = ERROR_RETURN;
			if (handle_.IsConnected)
				err = Scwapi.hScwEnumFile(handle_.RpcHandle, wszDirectoryName, ref pnFileCookie, wszFileName, nBufferSize);
			return err;
		}
		public uint hScwGetFileAttributes(string wszFileName, ref ushort nValue)
		{
			uint err = ERROR_RETURN;
			if (handle_.IsConnected)
				err = Scwapi.hScwGetFileAttributes(handle_.RpcHandle, wszFileName, out nValue);
			return err;
		}
		public uint hScwCryptoInitialize(byte bMechanism, byte[] pbKeyMaterial)
		{
			uint err = ERROR_RETURN;
			if (handle_.IsConnected)
				err = Scwapi.hScwCryptoInitialize(handle_.RpcHandle, bMechanism, pbKeyMaterial);
			return err;
		}
		/// <summary>
		/// pnDataOutLength goes in by ref, so its incoming value reaches Scwapi as well as coming
		/// back updated.
		/// </summary>
		public uint hScwCryptoAction(byte[] pbDataIn, byte nDataInLength, ref byte[] pbDataOut, ref byte pnDataOutLength)
		{
			uint err = ERROR_RETURN;
			if (handle_.IsConnected)
				err = Scwapi.hScwCryptoAction(handle_.RpcHandle,pbDataIn, nDataInLength, pbDataOut, ref pnDataOutLength);
			return err;
		}
		public uint hScwGetPrincipalUID(string wszPrincipalName, ref byte pnPrincipalUID)
		{
			uint err = ERROR_RETURN;
			if (handle_.IsConnected)
				err = Scwapi.hScwGetPrincipalUID(handle_.RpcHandle, wszPrincipalName, out pnPrincipalUID);
			return err;
		}
	}
}
