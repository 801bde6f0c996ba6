/*
 * Declares the scwapi.dll entry points used to work with a card: attaching and detaching,
 * authenticating principals, creating, reading, writing, enumerating and deleting files and
 * directories, and crypto operations. Every function returns a uint status meant to be tested with
 * ScwapiReturnCodes. SetLastError is false throughout, so that status is the only error report.
 * All functions take an IntPtr card handle first, and hScwAttachToCard also hands one back through
 * phCard.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace SecurityDevice
{
	internal sealed class Scwapi
	{
		#region Imports

		[ DllImport( "scwapi.dll", CharSet=CharSet.Auto, SetLastError=false )] 
		public static extern uint hScwAttachToCard(IntPtr hCard, string mszCardNames, out IntPtr phCard);

		[ DllImport( "scwapi.dll", SetLastError=false )] 
		public static extern uint hScwDetachFromCard(IntPtr hCard);

		[ DllImport( "scwapi.dll", CharSet=CharSet.Auto, SetLastError=false )] 
		public static extern uint hScwAuthenticateName( IntPtr hCard, string wszPrincipalName, 
			Byte[] pbSupportData, Byte nSupportDataLength);

		[ DllImport( "scwapi.dll", CharSet=CharSet.Auto, SetLastError=false )] 
		public static extern uint hScwDeauthenticateName( IntPtr hcard, string wszPrincipalName);

		/// <summary>
		/// A Byte count limits one read to 255 bytes, so larger files take several calls stepping
		/// nOffset, a UInt16. [Out] makes the marshaler copy what the native side writes back into
		/// pbBuffer, and pnActualBytes reports how many bytes that was.
		/// </summary>
		[ DllImport( "scwapi.dll", CharSet=CharSet.Auto, SetLastError=false )] 
		public static extern uint hScwReadFileByName( IntPtr hCard, string wszFileName, 
			[Out] Byte[] pbBuffer, UInt16 nOffset, Byte nRequestedBytes, out Byte pnActualBytes );

		[ DllImport( "scwapi.dll", CharSet=CharSet.Auto, SetLastError=false )] 
		public static extern uint hScwWriteFileByName( IntPtr hCard, string wszFileName, 
			Byte[] pbBbuffer, UInt16 nOffset, Byte nRequestedBytes, out Byte pnActualBytes );

		/// <summary>
		/// Takes a one-byte file handle, the same type that hScwCreateFile returns through phFile
		/// and that hScwSetFileLength and hScwCloseFile accept.
		/// </summary>
		[ DllImport( "scwapi.dll", SetLastError=false )] 
		public static extern uint hScwWriteFile( IntPtr hCard, Byte hFile, Byte[] pbBuffer, 
			Byte nRequestedBytes, out Byte pnActualBytes );

		[ DllImport( "scwapi.dll", CharSet=CharSet.Auto, SetLastError=false )] 
		public static extern uint hScwCreateDirectory(IntPtr hCard, string wszDirName, 
			string wszAclFileName);

		[ DllImport( "scwapi.dll", CharSet=CharSet.Auto, SetLastError=false )] 
		public static extern uint hScwSetFileAttributes( IntPtr hCard, string wszFileName, UInt16 nValue);

		[ DllImport( "scwapi.dll", CharSet=CharSet.Auto, SetLastError=false )] 
		public static extern uint hScwCreateFile( IntPtr hCard, string wszFileName, 
			string wszAclFileName, out Byte phFile );

		[ DllImport( "scwapi.dll", SetLastError=false )] 
		public static extern uint hScwSetFileLength( IntPtr hCard, Byte hFile, UInt16 n_file_length);

		[ DllImport( "scwapi.dll", CharSet=CharSet.Auto, SetLastError=false )] 
		public static extern uint hScwSetFileACL( IntPtr hCard, string wszFileName, 
			string wszAclFileName);

		[DllImport("scwapi.dll", CharSet=CharSet.Auto, SetLastError=false)] 
		public static extern uint hScwDeleteFile( IntPtr hCard, string wszFileName);

		[DllImport("scwapi.dll", SetLastError=false)] 
		public static extern uint hScwCloseFile( IntPtr hCard, Byte hFile);


		/// <summary>
		/// pnFileCookie is passed by ref, so a value the native side writes into it reaches the
		/// caller. wszFileName receives the name, and nBufferSize, being a Byte, caps that buffer
		/// at 255.
		/// </summary>
		[DllImport( "scwapi.dll", CharSet=CharSet.Auto, SetLastError=false )] 
		public static extern uint hScwEnumFile( IntPtr hCard, string wszDirectoryName, 
			ref UInt16 pnFileCookie, StringBuilder wszFileName, Byte nBufferSize );

		[DllImport( "scwapi.dll", CharSet=CharSet.Auto, SetLastError=false )] 
		public static extern uint hScwGetFileAttributes(IntPtr hCard, string wszFileName, 
			out UInt16 nValue);

		[DllImport("scwapi.dll", SetLastError=false)] 
		public static extern uint hScwCryptoInitialize( IntPtr hCard, Byte bMechanism, 
			Byte[] pbKeyMaterial );

		/// <summary>
		/// pnDataOutLength is ref, so the caller passes a value in and the native side may change
		/// it.
		/// </summary>
		[DllImport( "scwapi.dll", SetLastError=false )] 
		public static extern uint hScwCryptoAction( IntPtr hCard, Byte[] pbDataIn, 
			Byte nDataInLength, [Out] Byte[] pbDataOut, ref Byte pnDataOutLength);

		[DllImport("scwapi.dll", CharSet=CharSet.Auto, SetLastError=false)] 
		public static extern uint hScwGetPrincipalUID( IntPtr hCard, string wszPrincipalName, 
			out Byte pnPrincipalUID);
		#endregion Imports

		/// <summary>
		/// The private constructor leaves only the static declarations usable.
		/// </summary>
		private Scwapi() {}
	}
}
