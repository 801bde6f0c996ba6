using System;
using System.Runtime.InteropServices;
using System.Text;


namespace RadioIOManagedWrapper
{
	public class RadioCommands : IDisposable
	{
		// CRadioConn * pointer
		// This program(RadioCommands) is the wrapper of this CRadioConn
		unsafe CRadioConn * crc;
		

		/*Below are the list that we want to Interface with C#, APIs that we want to use*/
		public uint m_FlashSize;
		public CommandModes m_modes;
		public String m_StrAudioList;

		public unsafe RadioCommands()
		{
			// Set string of audio list
			m_StrAudioList = "";
			m_FlashSize = 0;

			this.crc = (CRadioConn *)cclass.malloc((ulong)sizeof(CRadioConn));
			// Null when allocation fails; clear and Dispose then skip the native calls.
			crc = (crc != null) ? cclass.CRadioConn(crc) : (CRadioConn *)0;
		}

		private unsafe void clear()
		{
			CRadioConn * crc = (CRadioConn *)this.crc;
			if (crc != null)
			{
				// Close before freeing the object the connection belongs to.
				cclass.CloseConn(crc);
				cclass.delete(crc);
			}
		}

		/*Below are the Functions and APIs that we want to use*/
		public unsafe int CloseConnection(){
			return cclass.CallCmdCloseConnection(crc);
		}
		public unsafe uint GetFlashSize(){
			sbyte sbFlashSize = crc->m_cSize;
				
			return (sbFlashSize != 0) ? (uint)sbFlashSize : 0;
		}
		public unsafe int InitializeConnection(){
			return cclass.CallCmdInitializeConnection(crc);
		}
		/// <summary>
		/// CODE_READ_ALL fills m_StrAudioList ("A.ILBC;CFG.VAC") and CODE_READ_FLASH sets m_FlashSize
		/// to the free flash; CODE_WRITE and CODE_READ take a local path, CODE_REMOVE_FILE a file name.
		/// </summary>
		public unsafe bool ProcessCommand(CommandModes mode, String strFilePath){
			m_modes = mode;
			StringBuilder list = new StringBuilder(8192);
			uint freeBytes = 0;
			bool done = cclass.CallCmdProcessCommand(crc, (int)mode, strFilePath, list, list.Capacity, out freeBytes) != 0;
			if (done && mode == CommandModes.CODE_READ_ALL)
			{
				m_StrAudioList = list.ToString();
			}
			if (done && mode == CommandModes.CODE_READ_FLASH)
			{
				m_FlashSize = freeBytes;
			}
			return done;
		}
		public unsafe string GetRadioDetails(){
			StringBuilder details = new StringBuilder(256);
			return (cclass.CallCmdGetRadioDetails(crc, details, details.Capacity) != 0) ? details.ToString() : "";
		}
		public bool SetCOMPortSetting(int iComPort){
			return cclass.SetCOMPort(iComPort) != 0;
		}
		public unsafe bool JumpToApplicationCode(){
			return cclass.CallCmdJumpToApplicationCode(crc) != 0;
		}
		public uint GetAvailableFlashSize(){
			// Returns the stored field, zero from construction, without querying the device.
			return m_FlashSize;
		}

		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Native release runs only when disposing is true, as Dispose() passes.
			if (disposing)
			{
				CRadioConn* crc = (CRadioConn*)this.crc;
				if (crc != null)
				{
					cclass.CloseConn(crc);
					cclass.delete(crc);
					this.crc = null;
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
