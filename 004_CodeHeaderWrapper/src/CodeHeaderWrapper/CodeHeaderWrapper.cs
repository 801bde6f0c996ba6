/*
 * Wraps a native-layout code header struct and a CRC calculator struct in disposable managed
 * classes that own their unmanaged memory. Each constructor allocates the struct with
 * AllocHGlobal, runs its Constructor on that block and keeps the returned pointer. Dispose runs
 * the native cleanup, frees the block and sets the pointer to null, so a second Dispose does
 * nothing. Header accessors either read fields directly or have the native code fill temporary
 * unmanaged buffers, which are freed after conversion to a string.
 */
using System;
using System.Runtime.InteropServices;

namespace CodeHeaderWrapper
{
	public unsafe partial class ManagedCodeHeader : IDisposable
	{
		private CCodeHeader* phdr;

		public ManagedCodeHeader()
		{
			CCodeHeader* test = (CCodeHeader*)Marshal.AllocHGlobal(sizeof(CCodeHeader));
			// If Constructor throws, constructed stays false and the finally block frees the raw
			// allocation.
			bool constructed = false;
			try
			{
				if (test != null)
				{
					this.phdr = test->Constructor();
				}
				else
				{
					this.phdr = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Marshal.FreeHGlobal((IntPtr)test);
				}
			}

			// initialize runs after the try/finally, on the pointer that Constructor returned.
			phdr->initialize();
		}

		private void ReleaseHeader()
		{
			if (this.phdr != null)
			{
				phdr->cleanup();
				Marshal.FreeHGlobal((IntPtr)phdr);
				this.phdr = null;
			}
		}

		public ushort ValidateHeader(byte tagId, uint crc)
		{
			return phdr->validateHeader(tagId, crc);
		}

		public int GetNumHeaderDependencies()
		{
			return phdr->hdr._NumDetailedDepends;
		}

		public uint ExtractCrcFromHeader()
		{
			return phdr->extractCrc();
		}

		public byte GetHeaderCrcLocation()
		{
			// Offset of the CRC field within the native header
			return 24;
		}

		public string GetHeaderCommentField()
		{
			sbyte* buf;

			byte l = phdr->hdr._lenCommentField;	// l includes a terminating null
			// The buffer is sized from the header's own length field, so the copied comment and
			// its terminator fit; new string(sbyte*) stops at the first null.
			buf = (sbyte*)Marshal.AllocHGlobal(l);
			phdr->extractComment(buf);
			string csString = new string(buf);
			Marshal.FreeHGlobal((IntPtr)buf);
			return csString;
		}

		public ushort GetHeaderTotalSize()
		{
			return phdr->hdr._headerTotalLength;
		}

		public string GetHeaderCodeVer()
		{
			sbyte* buf;

			// The version text is read into a fixed 16-byte buffer.
			buf = (sbyte*)Marshal.AllocHGlobal(16);
			phdr->extractVersion(buf);
			string csString = new string(buf);
			Marshal.FreeHGlobal((IntPtr)buf);
			return csString;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseHeader();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public unsafe class ManagedCrcCalculator : IDisposable
	{
		private CCRC* pcrc;

		public ManagedCrcCalculator()
		{
			CCRC* test = (CCRC*)Marshal.AllocHGlobal(sizeof(CCRC));
			bool constructed = false;
			try
			{
				if (test != null)
				{
					pcrc = test->Constructor();
				}
				else
				{
					pcrc = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Marshal.FreeHGlobal((IntPtr)test);
				}
			}
		}

		private void ReleaseCalculator()
		{
			if (this.pcrc != null)
			{
				pcrc->Destructor();
				Marshal.FreeHGlobal((IntPtr)pcrc);
				this.pcrc = null;
			}
		}

		public uint GetCRC32(IntPtr bytes, int NBytesInBlock)
		{
			// The CRC is computed over a private unmanaged copy of the caller's bytes, which is
			// freed afterward; the caller's memory is only read.
			byte* buf = (byte*)Marshal.AllocHGlobal(NBytesInBlock);

			byte* source = (byte*)bytes.ToPointer();
			for (int i = 0; i < NBytesInBlock; i++)
			{
				buf[i] = source[i];
			}
			uint crc = pcrc->getCrc(buf, NBytesInBlock);
			Marshal.FreeHGlobal((IntPtr)buf);
			return crc;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseCalculator();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
