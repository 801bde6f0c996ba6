// Stands in for the native C++ CCodeHeader that 004's ManagedCodeHeader wraps
// (004_CodeHeaderWrapper/src/CodeHeaderWrapper/CodeHeaderWrapper.cs, out of the build): the same class
// name with the members that 005's CodeFileHandler calls, in managed code. The native header layout
// is not in the repository; this stand-in fixes it as follows (little-endian):
//   offset  size  field
//   0       2     total header length = 32 + comment length + 8 * dependencies
//   2       1     tag (the header tag that loadapp.txt allows for a device and code type)
//   3       1     number of dependencies
//   4       16    code version, ASCII, NUL-padded (at most 15 characters)
//   20      4     length of the code that follows the header
//   24      4     CRC-32 of that code (ManagedCrcCalculator)
//   28      1     comment length, counting its terminating NUL
//   29      3     reserved
//   32      n     comment
//   32+n    8*d   dependencies: type (2), major, minor, build, revision (signed), release (0/1), reserved
using System;
using System.IO;
using System.Text;

namespace CodeHeaderWrapper
{
	public class ManagedCodeHeader
	{
		private const int FixedLength = 32;
		private const int DependencyLength = 8;

		private ushort totalLength;
		private byte tag;
		private string version = string.Empty;
		private uint codeLength;
		private uint crc;
		private string comment = string.Empty;
		private detailedDependencyInfo[] dependencies = new detailedDependencyInfo[0];

		/// <summary>
		/// Reads the header at the start of the file. Returns its total length, or 0 when the file is
		/// too short for the header its own length fields describe; the fields then stay empty.
		/// </summary>
		public ushort ExtractHdrFromCompressedCodeFile(string path, uint fileSize)
		{
			byte[] hdr = ReadHeaderBytes(path, fileSize);
			if (hdr == null)
			{
				return 0;
			}

			totalLength = BitConverter.ToUInt16(hdr, 0);
			tag = hdr[2];
			version = Encoding.ASCII.GetString(hdr, 4, 15).Split('\0')[0];
			codeLength = BitConverter.ToUInt32(hdr, 20);
			crc = BitConverter.ToUInt32(hdr, 24);
			comment = hdr[28] > 0 ? Encoding.ASCII.GetString(hdr, FixedLength, hdr[28]).Split('\0')[0] : string.Empty;
			dependencies = new detailedDependencyInfo[hdr[3]];
			for (int i = 0; i < dependencies.Length; i++)
			{
				int at = FixedLength + hdr[28] + i * DependencyLength;
				detailedDependencyInfo dep = new detailedDependencyInfo();
				dep._type = BitConverter.ToUInt16(hdr, at);
				dep._maj = hdr[at + 2];
				dep._min = hdr[at + 3];
				dep._bld = hdr[at + 4];
				dep._rev = unchecked((sbyte)hdr[at + 5]);
				dep._release = hdr[at + 6] != 0;
				dependencies[i] = dep;
			}
			return totalLength;
		}

		public byte GetHeaderTag()
		{
			return tag;
		}

		public int GetNumHeaderDependencies()
		{
			return dependencies.Length;
		}

		public detailedDependencyInfo GetHeaderDependencyAt(int index)
		{
			return dependencies[index];
		}

		public uint ExtractCrcFromHeader()
		{
			return crc;
		}

		public byte GetHeaderCrcLocation()
		{
			// Offset of the CRC field within the header
			return 24;
		}

		public string GetHeaderCommentField()
		{
			return comment;
		}

		public ushort GetHeaderTotalSize()
		{
			return totalLength;
		}

		public string GetHeaderCodeVer()
		{
			return version;
		}

		/// <summary>
		/// True when the file's header is whole, carries expectedTag, header and code fill the file
		/// exactly, and the code's CRC-32 equals the header's.
		/// </summary>
		public bool DoVerifyHeader(string path, uint fileSize, byte expectedTag)
		{
			ManagedCodeHeader check = new ManagedCodeHeader();
			if (check.ExtractHdrFromCompressedCodeFile(path, fileSize) == 0 || check.tag != expectedTag
				|| (ulong)check.totalLength + check.codeLength != fileSize)
			{
				return false;
			}

			byte[] code = new byte[check.codeLength];
			using (FileStream f = File.OpenRead(path))
			{
				f.Position = check.totalLength;
				int got = 0;
				while (got < code.Length)
				{
					int n = f.Read(code, got, code.Length - got);
					if (n <= 0)
					{
						return false;
					}
					got += n;
				}
			}
			return ManagedCrcCalculator.Compute(code, code.Length) == check.crc;
		}

		private static byte[] ReadHeaderBytes(string path, uint fileSize)
		{
			try
			{
				using (FileStream f = File.OpenRead(path))
				{
					byte[] fixedPart = new byte[FixedLength];
					if (fileSize < FixedLength || f.Read(fixedPart, 0, FixedLength) != FixedLength)
					{
						return null;
					}
					int length = BitConverter.ToUInt16(fixedPart, 0);
					if (length != FixedLength + fixedPart[28] + fixedPart[3] * DependencyLength || length > fileSize)
					{
						return null;
					}
					byte[] hdr = new byte[length];
					Array.Copy(fixedPart, hdr, FixedLength);
					int got = FixedLength;
					while (got < length)
					{
						int n = f.Read(hdr, got, length - got);
						if (n <= 0)
						{
							return null;
						}
						got += n;
					}
					return hdr;
				}
			}
			catch (IOException)
			{
				return null;
			}
		}
	}
}
