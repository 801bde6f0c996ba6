// Stands in for the native C++ CCodeHeader that 004's ManagedCodeHeader wraps
// (004_CodeHeaderWrapper/src/CodeHeaderWrapper/CodeHeaderWrapper.cs and CodeHeaderWrapper.HeaderReading.cs): a struct that lives in
// unmanaged memory, with the members the wrapper calls. The native header layout is not in the
// repository; this stand-in fixes it as follows (little-endian), and hdr holds the first 32 bytes as
// they are in the file:
//   offset  size  field
//   0       2     total header length = 32 + comment length + 8 * dependencies
//   2       1     tag (the header tag that loadapp.txt allows for a device and code type)
//   3       1     number of dependencies
//   4       16    code version, ASCII, NUL-padded (at most 15 characters)
//   20      4     length of the code that follows the header
//   24      4     CRC-32 of that code (CCRC)
//   28      1     comment length, counting its terminating NUL
//   29      3     reserved
//   32      n     comment
//   32+n    8*d   dependencies: type (2), major, minor, build, revision (signed), release (0/1), reserved
using System;
using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal unsafe struct CodeHeaderFields
{
	public ushort _headerTotalLength;
	public byte _tag;
	public byte _NumDetailedDepends;
	public fixed sbyte _codeVersion[16];
	public uint _codeLength;
	public uint _crc;
	public byte _lenCommentField;
	public fixed byte _reserved[3];
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct DetailedDependency
{
	public ushort _type;
	public byte _maj;
	public byte _min;
	public byte _bld;
	public sbyte _rev;
	public byte _release;
	public byte _reserved;
}

internal unsafe struct CCodeHeader
{
	private const int FixedLength = 32;

	public CodeHeaderFields hdr;
	// The comment (hdr._lenCommentField bytes) and dependencies read from the file, in the
	// unmanaged heap until cleanup.
	public sbyte* _comment;
	public DetailedDependency* _detailedDepends;

	public CCodeHeader* Constructor()
	{
		initialize();
		fixed (CCodeHeader* self = &this)
		{
			return self;
		}
	}

	public void initialize()
	{
		this = default(CCodeHeader);
	}

	public void cleanup()
	{
		Marshal.FreeHGlobal((IntPtr)_comment);
		Marshal.FreeHGlobal((IntPtr)_detailedDepends);
		initialize();
	}

	/// <summary>
	/// Reads the header at the start of the file. Returns its total length, or 0 when the file is
	/// too short for the header its own length fields describe; the header is then empty.
	/// </summary>
	public ushort extractHdrFromCompressedCodeFile(sbyte* fileName, uint fileSize)
	{
		cleanup();
		string path = Marshal.PtrToStringAnsi((IntPtr)fileName);
		byte[] start = fileSize < FixedLength ? null : ReadFileStart(path, FixedLength);
		if (start == null)
		{
			return 0;
		}
		CodeHeaderFields fields;
		Marshal.Copy(start, 0, (IntPtr)(&fields), FixedLength);
		int commentLength = fields._lenCommentField;
		int dependsLength = fields._NumDetailedDepends * sizeof(DetailedDependency);
		int length = FixedLength + commentLength + dependsLength;
		byte[] all = fields._headerTotalLength != length || length > fileSize ? null : ReadFileStart(path, length);
		if (all == null)
		{
			return 0;
		}

		hdr = fields;
		_comment = (sbyte*)Marshal.AllocHGlobal(commentLength);
		Marshal.Copy(all, FixedLength, (IntPtr)_comment, commentLength);
		_detailedDepends = (DetailedDependency*)Marshal.AllocHGlobal(dependsLength);
		Marshal.Copy(all, FixedLength + commentLength, (IntPtr)_detailedDepends, dependsLength);
		return hdr._headerTotalLength;
	}

	/// <summary>
	/// The header's total length when it carries this tag and CRC, else 0.
	/// </summary>
	public ushort validateHeader(byte tagId, uint crc)
	{
		return hdr._tag == tagId && hdr._crc == crc ? hdr._headerTotalLength : (ushort)0;
	}

	public uint extractCrc()
	{
		return hdr._crc;
	}

	/// <summary>
	/// Writes the comment into buf (hdr._lenCommentField bytes, which count the NUL), terminated;
	/// an empty header writes the NUL alone.
	/// </summary>
	public void extractComment(sbyte* buf)
	{
		int length = hdr._lenCommentField;
		for (int i = 0; i < length; i++)
		{
			buf[i] = _comment[i];
		}
		buf[length > 0 ? length - 1 : 0] = 0;
	}

	/// <summary>
	/// Writes the code version into buf (16 bytes), terminated.
	/// </summary>
	public void extractVersion(sbyte* buf)
	{
		for (int i = 0; i < 15; i++)
		{
			buf[i] = hdr._codeVersion[i];
		}
		buf[15] = 0;
	}

	/// <summary>
	/// True when the file's header is whole, carries expectedTag, header and code fill fileSize
	/// exactly, and the code's CRC-32 (CCRC) equals the header's. This header is not changed.
	/// </summary>
	public bool verifyHeader(sbyte* fileName, uint fileSize, byte expectedTag)
	{
		CCodeHeader check = default(CCodeHeader);
		try
		{
			ushort length = check.extractHdrFromCompressedCodeFile(fileName, fileSize);
			if (length == 0 || (ulong)length + check.hdr._codeLength != fileSize)
			{
				return false;
			}
			byte[] file = ReadFileStart(Marshal.PtrToStringAnsi((IntPtr)fileName), (int)fileSize);
			if (file == null)
			{
				return false;
			}
			CCRC crc = default(CCRC);
			crc.Constructor();
			fixed (byte* code = file)
			{
				uint value = crc.getCrc(code + length, (int)check.hdr._codeLength);
				crc.Destructor();
				return check.validateHeader(expectedTag, value) != 0;
			}
		}
		finally
		{
			check.cleanup();
		}
	}

	// The first count bytes of the file, or null when it is shorter or cannot be read.
	private static byte[] ReadFileStart(string path, int count)
	{
		try
		{
			using (FileStream f = File.OpenRead(path))
			{
				byte[] data = new byte[count];
				int got = 0;
				while (got < count)
				{
					int n = f.Read(data, got, count - got);
					if (n <= 0)
					{
						return null;
					}
					got += n;
				}
				return data;
			}
		}
		catch (IOException)
		{
			return null;
		}
	}
}
