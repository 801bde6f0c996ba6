/*
 * Wraps calls into the native header that phdr points to. Each method that takes a file name
 * copies it into unmanaged memory for one native call and frees it right after; the other methods
 * read header fields directly.
 */
using System;
using System.Runtime.InteropServices;

namespace CodeHeaderWrapper
{
	// The members of ManagedCodeHeader that 005's CodeFileHandler calls beside those of
	// CodeHeaderWrapper.cs; file names go to the native header as ANSI strings.
	public unsafe partial class ManagedCodeHeader
	{
		public ushort ExtractHdrFromCompressedCodeFile(string fileName, uint fileSize)
		{
			IntPtr name = Marshal.StringToHGlobalAnsi(fileName);
			ushort length = phdr->extractHdrFromCompressedCodeFile((sbyte*)name, fileSize);
			Marshal.FreeHGlobal(name);
			return length;
		}

		public byte GetHeaderTag()
		{
			return phdr->hdr._tag;
		}

		public detailedDependencyInfo GetHeaderDependencyAt(int index)
		{
			// index is checked against nothing; it must lie within the native dependency array, or
			// the read goes past it.
			DetailedDependency* dep = phdr->_detailedDepends + index;
			detailedDependencyInfo info = new detailedDependencyInfo();
			info._type = dep->_type;
			info._maj = dep->_maj;
			info._min = dep->_min;
			info._bld = dep->_bld;
			info._rev = dep->_rev;
			// The native flag is numeric; any non-zero value counts as a release.
			info._release = dep->_release != 0;
			return info;
		}

		public bool DoVerifyHeader(string fileName, uint fileSize, byte expectedTag)
		{
			IntPtr name = Marshal.StringToHGlobalAnsi(fileName);
			bool ok = phdr->verifyHeader((sbyte*)name, fileSize, expectedTag);
			Marshal.FreeHGlobal(name);
			return ok;
		}
	}
}
