/*
 * Helpers that work on native objects through raw pointers and fixed byte offsets: strings with an
 * inline buffer, wide strings, linked lists and arrays, archives, COM BSTR and VARIANT wrappers,
 * handles and registry keys. The file also has XML routines that add default settings to a
 * configuration document. The pointer helpers read and write fields directly and pass the real
 * work to other Module1 routines such as delete, cgn, cgg and cgh, so each one depends on the
 * layout those routines share. The BSTR and VARIANT copies report failure through ThrowHResult.
 * Each XML Has* check tests for the nodes and attributes that its matching Set* routine creates.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using ATL;
using std;
using UnityTranslatorWrapper;

internal partial class Module1
{
	/// <summary>
	/// Inverse of StringEquals: a zero result from cgn counts as a match, so any nonzero result
	/// gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringNotEquals(cb* str1, sbyte* psz2)
	{
		return (byte)((global::Module1.cgn(str1, psz2) == 0) ? 0 : 1) != 0;
	}

	/// <summary>
	/// Returns a string to its empty inline state. The field at offset 20 is the capacity; at 16 or
	/// more, the first word points to a heap block, which is deleted here. Capacity is then reset
	/// to 15, the length at offset 16 to zero, and the first byte to a terminator, so the object
	/// can be reused.
	/// </summary>
	internal static unsafe void TidyString(cx* h)
	{
		if (16u <= *(uint*)((byte*)h + 20))
		{
			global::Module1.delete(*(void**)h);
		}
		*(int*)((byte*)h + 20) = 15;
		*(int*)((byte*)h + 16) = 0;
		*(sbyte*)h = 0;
	}

	/// <summary>
	/// Reads the length field that TidyString and CopyConstructString reset to zero.
	/// </summary>
	internal static unsafe uint StringSize(cx* h)
	{
		return (uint)(*(int*)((byte*)h + 16));
	}

	/// <summary>
	/// Puts h into the same empty state that TidyWString leaves (capacity 7, length 0, zero first
	/// character) before bvq runs, so bvq never sees stale fields in fresh memory. 0 and
	/// uint.MaxValue are passed as the range arguments for _Right.
	/// </summary>
	[SpecialName]
	internal static unsafe df* CopyConstructWString(df* h, df* _Right)
	{
		*(int*)((byte*)h + 20) = 7;
		*(int*)((byte*)h + 16) = 0;
		*(short*)h = 0;
		global::Module1.bvq(h, _Right, 0u, uint.MaxValue);
		return h;
	}

	/// <summary>
	/// Wide counterpart of TidyString. With 16-bit characters the inline threshold is 8, so a
	/// capacity of 8 or more means the first word is a heap pointer to delete.
	/// </summary>
	internal static unsafe void TidyWString(df* h)
	{
		if (8u <= *(uint*)((byte*)h + 20))
		{
			global::Module1.delete(*(void**)h);
		}
		*(int*)((byte*)h + 20) = 7;
		*(int*)((byte*)h + 16) = 0;
		*(short*)h = 0;
	}

	internal static unsafe uint WStringSize(df* h)
	{
		return (uint)(*(int*)((byte*)h + 16));
	}

	/// <summary>
	/// Narrow version of CopyConstructWString: it starts from capacity 15 and hands off to bvw.
	/// </summary>
	[SpecialName]
	internal static unsafe cx* CopyConstructString(cx* h, cx* _Right)
	{
		*(int*)((byte*)h + 20) = 15;
		*(int*)((byte*)h + 16) = 0;
		*(sbyte*)h = 0;
		global::Module1.bvw(h, _Right, 0u, uint.MaxValue);
		return h;
	}

	/// <summary>
	/// These allocator and value-holder constructors, destructors and copies hold no state; they
	/// only return or ignore the pointer they receive.
	/// </summary>
	internal static unsafe ew* ConstructStringVal(ew* h, eq* _Al)
	{
		return h;
	}

	internal static unsafe void DestructStringVal(ew* h)
	{
	}

	[SpecialName]
	internal static unsafe eq* CopyCharAllocator(eq* h, eq* n)
	{
		return h;
	}

	internal static unsafe ex* ConstructWStringVal(ex* h, es* _Al)
	{
		return h;
	}

	internal static unsafe void DestructWStringVal(ex* h)
	{
	}

	[SpecialName]
	internal static unsafe es* CopyWCharAllocator(es* h, es* n)
	{
		return h;
	}

	internal static unsafe void DeallocateChars(eq* h, sbyte* _Ptr, uint __unnamed001)
	{
		global::Module1.delete(_Ptr);
	}

	/// <summary>
	/// Records the new length, then writes a zero character right after it. The zero goes into the
	/// heap buffer when capacity is at least 8, and into the inline buffer otherwise. Example:
	/// _Newsize 5 shifts to byte offset 10, so the 16-bit zero lands after the fifth character.
	/// </summary>
	internal static unsafe void SetWStringEnd(df* h, uint _Newsize)
	{
		*(int*)((byte*)h + 16) = (int)_Newsize;
		ushort* ptr;
		if (8u <= *(uint*)((byte*)h + 20))
		{
			ptr = *(ushort**)h;
		}
		else
		{
			ptr = (ushort*)h;
		}
		*(short*)((byte*)ptr + ((int)(_Newsize << 1) + 0)) = 0;
	}

	internal static unsafe void DeallocateWChars(es* h, ushort* _Ptr, uint __unnamed001)
	{
		global::Module1.delete(_Ptr);
	}

	/// <summary>
	/// Fixed upper bounds; the wide limit is about half the narrow one because each character takes
	/// two bytes.
	/// </summary>
	internal static unsafe uint StringMaxSize(cx* h)
	{
		return 4294967294u;
	}

	internal static unsafe uint WStringMaxSize(df* h)
	{
		return 2147483646u;
	}

	internal static unsafe uint CharAllocatorMaxSize(eq* h)
	{
		return uint.MaxValue;
	}

	internal static unsafe ushort* AllocateWChars(es* h, uint _Count)
	{
		return global::Module1.bww(_Count, 0);
	}

	internal static unsafe uint WCharAllocatorMaxSize(es* h)
	{
		return 2147483647u;
	}

	/// <summary>
	/// Follows the next pointer at offset 0 of each node, starting from offset 4, until it reaches
	/// null. It then clears the fields at offsets 4, 8, 12 and 16 without touching node contents.
	/// </summary>
	internal static unsafe void RemoveAllNodes(di* h)
	{
		di.CNode* ptr = *(di.CNode**)((byte*)h + 4);
		if (ptr != null)
		{
			do
			{
				ptr = *(di.CNode**)ptr;
			}
			while (ptr != null);
		}
		*(int*)((byte*)h + 12) = 0;
		*(int*)((byte*)h + 16) = 0;
		*(int*)((byte*)h + 8) = 0;
		*(int*)((byte*)h + 4) = 0;
		// Node memory comes from the block chain at offset 20, so cgi releases it as a whole. The
		// pointer is then cleared, leaving the list empty and reusable.
		global::Module1.cgi(*(CPlex**)((byte*)h + 20));
		*(int*)((byte*)h + 20) = 0;
	}

	/// <summary>
	/// Writes or reads nCount 32-bit values, chosen by bit 0 of the archive flags at offset 24 (the
	/// bit that ArchiveIsStoring inverts). A zero count does nothing. A null buffer with a nonzero
	/// count raises an invalid-argument exception first.
	/// </summary>
	internal static unsafe void SerializeUIntElements(CArchive* ar, uint* pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		uint num;
		uint num5;
		// A clear bit means storing, so chunks go out through cgh.
		if ((*(int*)((byte*)ar + 24) & 1) == 0)
		{
			uint num2 = (uint)nCount;
			uint* ptr2 = pElements;
			if ((uint)nCount > 0u)
			{
				do
				{
					uint num3;
					// Each pass is capped at 536,870,911 elements, so its byte count (at most
					// 2,147,483,644) stays below 2^31. Example: 600,000,000 values go out as
					// 536,870,911 and then 63,129,089.
					if (num2 < 536870911u)
					{
						num3 = num2;
					}
					else
					{
						num3 = 536870911u;
					}
					global::Module1.cgh(ar, (void*)ptr2, num3 * 4u);
					num2 -= num3;
					ptr2 = (uint*)((byte*)ptr2 + ((int)(num3 * 4u) + 0));
				}
				while (num2 > 0u);
			}
		}
		else
		{
			// Loading uses the same chunking, but each read through cgg must return the full byte
			// count.
			num = (uint)nCount;
			uint* ptr = pElements;
			if ((uint)nCount > 0u)
			{
				do
				{
					if (num < 536870911u)
					{
						num5 = num;
					}
					else
					{
						num5 = 536870911u;
					}
					uint byteCount = num5 * 4u;
					// A short read raises an archive exception, and the break ends the loop if
					// that call returns.
					if (global::Module1.cgg(ar, (void*)ptr, byteCount) != byteCount)
					{
						AfxThrowArchiveException(3, 0);
						break;
					}
					num -= num5;
					ptr = (uint*)((byte*)ptr + ((int)(num5 * 4u) + 0));
				}
				while (num > 0u);
			}
		}
	}

	/// <summary>
	/// Like RemoveAllNodes, but it first runs chr on the element at offset 8 of every node. This
	/// releases each element before the block chain is freed.
	/// </summary>
	internal static unsafe void RemoveAllStrings(fb* h)
	{
		fb.CNode* ptr = *(fb.CNode**)((byte*)h + 4);
		if (ptr != null)
		{
			do
			{
				global::Module1.chr((cb*)((byte*)ptr + 8));
				ptr = *(fb.CNode**)ptr;
			}
			while (ptr != null);
		}
		*(int*)((byte*)h + 12) = 0;
		*(int*)((byte*)h + 16) = 0;
		*(int*)((byte*)h + 8) = 0;
		*(int*)((byte*)h + 4) = 0;
		global::Module1.cgi(*(CPlex**)((byte*)h + 20));
		*(int*)((byte*)h + 20) = 0;
	}

	/// <summary>
	/// chr tears the object down in place, and bit 0 of n decides whether its memory is also
	/// deleted. h is returned in both cases.
	/// </summary>
	internal static unsafe void* DeleteString(cb* h, uint n)
	{
		global::Module1.chr(h);
		if ((n & 1u) != 0u)
		{
			global::Module1.delete(h);
		}
		return (void*)h;
	}

	internal static unsafe void DumpObject(CObject* h, CDumpContext* dc)
	{
	}

	internal static unsafe void AssertObjectValid(CObject* h)
	{
	}

	/// <summary>
	/// Placement form: nothing is allocated and the caller's address comes back unchanged. The
	/// two-argument delete near the end is its no-op partner.
	/// </summary>
	internal static unsafe void* @new(uint __unnamed000, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// A block's data starts 4 bytes past its header.
	/// </summary>
	internal static unsafe void* PlexData(CPlex* h)
	{
		return (void*)((byte*)h + 4);
	}

	/// <summary>
	/// Turns a short read into an archive exception, so callers can rely on lpBuf being fully
	/// filled.
	/// </summary>
	internal static unsafe void EnsureRead(CArchive* h, void* lpBuf, uint nCount)
	{
		if (global::Module1.cgg(h, lpBuf, nCount) != nCount)
		{
			AfxThrowArchiveException(3, 0);
		}
	}

	internal static unsafe int WordArrayGetSize(CWordArray* h)
	{
		return *(int*)((byte*)h + 8);
	}

	/// <summary>
	/// _N counts 16-bit characters, so it is doubled into bytes: 5 characters move 10 bytes.
	/// memmove tolerates overlapping ranges.
	/// </summary>
	internal static unsafe ushort* wmemmove(ushort* _S1, ushort* _S2, uint _N)
	{
		return (ushort*)global::Module1.memmove(_S1, _S2, _N << 1);
	}

	internal static unsafe int ObArrayGetSize(CObArray* h)
	{
		return *(int*)((byte*)h + 8);
	}

	/// <summary>
	/// Appends at an index equal to the current size read from offset 8. With 3 elements, che
	/// stores at index 3 and 3 is returned.
	/// </summary>
	internal static unsafe int StringArrayAdd(CStringArray* h, cb* newElement)
	{
		int num = *(int*)((byte*)h + 8);
		global::Module1.che(h, num, newElement);
		return num;
	}

	/// <summary>
	/// Bounds-checked: valid indexes run from 0 to size-1, and elements sit 4 bytes apart starting
	/// at the data pointer at offset 4. An out-of-range index raises an invalid-argument exception.
	/// </summary>
	internal static unsafe cb* StringArrayElementAt(CStringArray* h, int nIndex)
	{
		if (nIndex >= 0 && nIndex < *(int*)((byte*)h + 8))
		{
			return (cb*)(*(byte**)((byte*)h + 4) + nIndex * 4);
		}
		AfxThrowInvalidArgException();
		return null;
	}

	internal static unsafe int StringArrayGetSize(CStringArray* h)
	{
		return *(int*)((byte*)h + 8);
	}

	/// <summary>
	/// Returns 1 when bit 0 of the flags is clear and 0 when it is set.
	/// </summary>
	internal static unsafe int ArchiveIsStoring(CArchive* h)
	{
		return (~(*(int*)((byte*)h + 24))) & 1;
	}

	internal static unsafe CObject* ObjectSelf(CObject* h)
	{
		return h;
	}

	internal static unsafe int ObListGetCount(CObList* h)
	{
		return *(int*)((byte*)h + 12);
	}

	internal static unsafe void FreeMemory(void* p)
	{
		global::Module1.delete(p);
	}

	internal static unsafe void DestructObject(CObject* h)
	{
	}

	internal static unsafe int ObListGetSize(CObList* h)
	{
		return *(int*)((byte*)h + 12);
	}

	/// <summary>
	/// Maps a failing HRESULT to an exception: this one code goes to AfxThrowMemoryException and
	/// every other value to AfxThrowOleException. The BSTR and VARIANT copies use it as their
	/// failure path.
	/// </summary>
	internal static void ThrowHResult(int hr)
	{
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}

	internal static unsafe int TermCriticalSection(CComCriticalSection* h)
	{
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)h);
		return 0;
	}

	/// <summary>
	/// Deep-copies by byte length, so embedded zero characters and odd byte lengths survive. A null
	/// source leaves h null. A non-null source whose allocation fails leaves h null and then raises
	/// through ThrowHResult.
	/// </summary>
	[SpecialName]
	internal static unsafe CComBSTR* CopyConstructBstr(CComBSTR* h, CComBSTR* src)
	{
		ushort* source = *(ushort**)src;
		ushort* num = (source == null) ? null : SysAllocStringByteLen((sbyte*)source, SysStringByteLen(source));
		*(ushort**)h = num;
		if (source != null && num == null)
		{
			global::Module1.ThrowHResult(-2147024882);
		}
		return h;
	}

	/// <summary>
	/// Returns a fresh copy that the caller owns and must release with SysFreeString, or null for
	/// an empty wrapper. Unlike CopyConstructBstr, a failed allocation comes back as null instead
	/// of throwing.
	/// </summary>
	internal static unsafe ushort* CopyBstr(CComBSTR* h)
	{
		ushort* source = *(ushort**)h;
		if (source == null)
		{
			return null;
		}
		return SysAllocStringByteLen((sbyte*)source, SysStringByteLen(source));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BstrIsNull(CComBSTR* h)
	{
		return *(void**)h == null;
	}

	[SpecialName]
	internal static unsafe CComVariant* CopyConstructVariant(CComVariant* h, CComVariant* varSrc)
	{
		*(short*)h = 0;
		// The type field was zeroed first because VariantCopy clears its destination and needs
		// valid contents there. On failure the type is set to 10 and the code is stored at offset
		// 8 before it is raised.
		int num = VariantCopy((tagVARIANT*)h, (tagVARIANT*)varSrc);
		if (num < 0)
		{
			*(short*)h = 10;
			*(int*)((byte*)h + 8) = num;
			global::Module1.ThrowHResult(num);
		}
		return h;
	}

	/// <summary>
	/// Returns the HRESULT instead of throwing; h must already hold a valid variant.
	/// </summary>
	internal static unsafe int CopyVariant(CComVariant* h, tagVARIANT* pSrc)
	{
		return VariantCopy((tagVARIANT*)h, pSrc);
	}

	/// <summary>
	/// Same failure handling as CopyConstructVariant, but the type is not reset first, so h must
	/// already be initialized.
	/// </summary>
	internal static unsafe void InternalCopyVariant(CComVariant* h, tagVARIANT* pSrc)
	{
		int num = VariantCopy((tagVARIANT*)h, pSrc);
		if (num < 0)
		{
			*(short*)h = 10;
			*(int*)((byte*)h + 8) = num;
			global::Module1.ThrowHResult(num);
		}
	}

	[SpecialName]
	internal static unsafe CFileTimeSpan* CopyFileTimeSpan(CFileTimeSpan* h, CFileTimeSpan* span)
	{
		*(long*)h = *(long*)span;
		return h;
	}

	internal static int _AfxInitManaged()
	{
		return 0;
	}

	/// <summary>
	/// Nothing is taken from arSrc; only chi runs on the field at offset 20.
	/// </summary>
	[SpecialName]
	internal static unsafe CArchive* CopyArchive(CArchive* h, CArchive* arSrc)
	{
		global::Module1.chi((cb*)((byte*)h + 20));
		return h;
	}

	[SpecialName]
	internal static unsafe CDumpContext* CopyDumpContext(CDumpContext* h, CDumpContext* dcSrc)
	{
		return h;
	}

	/// <summary>
	/// Argument order: n is the destination and h the source. The handle moves to n and h is
	/// nulled, so only n owns it afterwards.
	/// </summary>
	[SpecialName]
	internal static unsafe CHandle* MoveConstructHandle(CHandle* n, CHandle* h)
	{
		void* num = *(void**)h;
		*(void**)h = null;
		*(void**)n = num;
		return n;
	}

	internal static unsafe void AttachHandle(CHandle* n, void* h)
	{
		*(void**)n = h;
	}

	/// <summary>
	/// Gives up ownership by returning the handle and nulling the field.
	/// </summary>
	internal static unsafe void* DetachHandle(CHandle* h)
	{
		void* result = *(void**)h;
		*(void**)h = null;
		return result;
	}

	internal static unsafe CAtlReleaseManagedClassFactories* ConstructReleaseFactories(CAtlReleaseManagedClassFactories* h)
	{
		return h;
	}

	/// <summary>
	/// Registers bzx with _atexit_m so it runs when the managed module shuts down.
	/// </summary>
	internal static unsafe void RegisterReleaseFactories()
	{
		_atexit_m(&global::Module1.bzx);
	}

	/// <summary>
	/// Moves the key handle from key to h and nulls it in key. The fields at offsets 4 and 8 are
	/// zeroed on both objects.
	/// </summary>
	[SpecialName]
	internal static unsafe CRegKey* MoveConstructRegKey(CRegKey* h, CRegKey* key)
	{
		HKEY__* num = *(HKEY__**)key;
		*(HKEY__**)key = null;
		*(int*)((byte*)key + 4) = 0;
		*(int*)((byte*)key + 8) = 0;
		*(HKEY__**)h = num;
		*(int*)((byte*)h + 4) = 0;
		*(int*)((byte*)h + 8) = 0;
		return h;
	}

	internal static unsafe HKEY__* DetachRegKey(CRegKey* h)
	{
		HKEY__* result = *(HKEY__**)h;
		*(HKEY__**)h = null;
		*(int*)((byte*)h + 4) = 0;
		*(int*)((byte*)h + 8) = 0;
		return result;
	}

	/// <summary>
	/// Stores hKey without closing any key already held, and zeroes the two following fields.
	/// </summary>
	internal static unsafe void AttachRegKey(CRegKey* h, HKEY__* hKey)
	{
		*(HKEY__**)h = hKey;
		*(int*)((byte*)h + 4) = 0;
		*(int*)((byte*)h + 8) = 0;
	}

	internal static unsafe void AdoptIterator(_Iterator_base0* h, void* n)
	{
	}

	internal static unsafe void DestructOverrides(SyrelinUnityOverrides* h)
	{
		global::Module1.cbd((rq*)((byte*)h + 4));
	}

	/// <summary>
	/// Sets all three position functions to CHAN_BANK and their indexes to 1, 2 and 3, creating any
	/// missing attribute. Existing values are overwritten.
	/// </summary>
	internal static void SetThreePositionDefaults(XmlDocument doc)
	{
		// Takes the first match in document order. If there is no progButtons element, this is
		// null and the next line throws NullReferenceException.
		XmlNode xmlNode = doc.SelectSingleNode("descendant::platformConfig/progButtons");
		XmlAttribute xmlAttribute = xmlNode.Attributes["_3PosAFunc"];
		XmlAttribute xmlAttribute2 = xmlNode.Attributes["_3PosBFunc"];
		XmlAttribute xmlAttribute3 = xmlNode.Attributes["_3PosCFunc"];
		XmlAttribute xmlAttribute4 = xmlNode.Attributes["_3PosAIndex"];
		XmlAttribute xmlAttribute5 = xmlNode.Attributes["_3PosBIndex"];
		XmlAttribute xmlAttribute6 = xmlNode.Attributes["_3PosCIndex"];
		if (xmlAttribute == null)
		{
			xmlAttribute = doc.CreateAttribute("_3PosAFunc");
			xmlNode.Attributes.Append(xmlAttribute);
		}
		if (xmlAttribute2 == null)
		{
			xmlAttribute2 = doc.CreateAttribute("_3PosBFunc");
			xmlNode.Attributes.Append(xmlAttribute2);
		}
		if (xmlAttribute3 == null)
		{
			xmlAttribute3 = doc.CreateAttribute("_3PosCFunc");
			xmlNode.Attributes.Append(xmlAttribute3);
		}
		if (xmlAttribute4 == null)
		{
			xmlAttribute4 = doc.CreateAttribute("_3PosAIndex");
			xmlNode.Attributes.Append(xmlAttribute4);
		}
		if (xmlAttribute5 == null)
		{
			xmlAttribute5 = doc.CreateAttribute("_3PosBIndex");
			xmlNode.Attributes.Append(xmlAttribute5);
		}
		if (xmlAttribute6 == null)
		{
			xmlAttribute6 = doc.CreateAttribute("_3PosCIndex");
			xmlNode.Attributes.Append(xmlAttribute6);
		}
		xmlAttribute.Value = "CHAN_BANK";
		xmlAttribute2.Value = "CHAN_BANK";
		xmlAttribute3.Value = "CHAN_BANK";
		xmlAttribute4.Value = "1";
		xmlAttribute5.Value = "2";
		xmlAttribute6.Value = "3";
	}

	/// <summary>
	/// Checks presence only: true when all six attributes exist, whatever their values. It throws
	/// like SetThreePositionDefaults if progButtons is missing.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasThreePositionAttributes(XmlDocument doc)
	{
		XmlNode xmlNode = doc.SelectSingleNode("descendant::platformConfig/progButtons");
		XmlAttribute xmlAttribute = xmlNode.Attributes["_3PosAFunc"];
		XmlAttribute xmlAttribute2 = xmlNode.Attributes["_3PosBFunc"];
		XmlAttribute xmlAttribute3 = xmlNode.Attributes["_3PosCFunc"];
		XmlAttribute xmlAttribute4 = xmlNode.Attributes["_3PosAIndex"];
		XmlAttribute xmlAttribute5 = xmlNode.Attributes["_3PosBIndex"];
		XmlAttribute xmlAttribute6 = xmlNode.Attributes["_3PosCIndex"];
		return xmlAttribute != null && xmlAttribute2 != null && xmlAttribute3 != null && xmlAttribute4 != null && xmlAttribute5 != null && xmlAttribute6 != null;
	}

	/// <summary>
	/// Fills in accessory and man-down defaults, creating accessoryConfig, accessoryButtons and
	/// manDownConfig when they are absent. Attribute values are always overwritten; buttons are
	/// only added to an empty list.
	/// </summary>
	internal static void SetAccessoryDefaults(XmlDocument doc)
	{
		XmlNode xmlNode = doc.SelectSingleNode("descendant::platformConfig/accessoryConfig");
		if (xmlNode == null)
		{
			// New elements go under the first platformConfig; if there is none, AppendChild on
			// null throws.
			XmlNode xmlNode2 = doc.SelectSingleNode("descendant::platformConfig");
			xmlNode = doc.CreateNode(XmlNodeType.Element, "accessoryConfig", null);
			xmlNode2.AppendChild(xmlNode);
		}
		XmlAttribute xmlAttribute = xmlNode.Attributes["noiseCancellation"];
		if (xmlAttribute == null)
		{
			xmlAttribute = doc.CreateAttribute("noiseCancellation");
			xmlNode.Attributes.Append(xmlAttribute);
		}
		XmlAttribute xmlAttribute2 = xmlNode.Attributes["micSelectMode"];
		if (xmlAttribute2 == null)
		{
			xmlAttribute2 = doc.CreateAttribute("micSelectMode");
			xmlNode.Attributes.Append(xmlAttribute2);
		}
		XmlAttribute xmlAttribute3 = xmlNode.Attributes["pttMode"];
		if (xmlAttribute3 == null)
		{
			xmlAttribute3 = doc.CreateAttribute("pttMode");
			xmlNode.Attributes.Append(xmlAttribute3);
		}
		xmlAttribute.Value = "ON";
		xmlAttribute2.Value = "TOP";
		xmlAttribute3.Value = "BOTH";
		XmlNode xmlNode3 = doc.SelectSingleNode("descendant::platformConfig/accessoryConfig/accessoryButtons");
		if (xmlNode3 == null)
		{
			xmlNode3 = doc.CreateNode(XmlNodeType.Element, "accessoryButtons", null);
			xmlNode.AppendChild(xmlNode3);
		}
		XmlNodeList xmlNodeList = doc.SelectNodes("descendant::platformConfig/accessoryConfig/accessoryButtons/accessoryButton");
		// Buttons are created only when none exist, and any existing list is kept as it is.
		// HasAccessoryAttributes still returns false afterwards unless that list holds exactly
		// three entries.
		if (xmlNodeList != null && xmlNodeList.Count == 0)
		{
			// Parallel arrays: entry i gives button i its buttonName and function, so the third
			// button is ACC_EMERGENCY with EMERGENCY_CALL. extraData stays empty.
			string[] array = new string[3] { "ACC_USER_1", "ACC_USER_2", "ACC_EMERGENCY" };
			string[] array2 = new string[3] { "UNASSIGNED", "UNASSIGNED", "EMERGENCY_CALL" };
			int num = 0;
			do
			{
				XmlNode xmlNode4 = doc.CreateNode(XmlNodeType.Element, "accessoryButton", null);
				XmlAttribute xmlAttribute4 = doc.CreateAttribute("function");
				XmlAttribute xmlAttribute5 = doc.CreateAttribute("extraData");
				XmlAttribute xmlAttribute6 = doc.CreateAttribute("buttonName");
				xmlAttribute4.Value = array2[num];
				xmlAttribute6.Value = array[num];
				xmlAttribute5.Value = "";
				xmlNode4.Attributes.Append(xmlAttribute4);
				xmlNode4.Attributes.Append(xmlAttribute5);
				xmlNode4.Attributes.Append(xmlAttribute6);
				xmlNode3.AppendChild(xmlNode4);
				num++;
			}
			while (num < 3);
		}
		// manDownConfig is handled like accessoryConfig: it is created when missing, then its four
		// attributes are added if needed.
		XmlNode xmlNode5 = doc.SelectSingleNode("descendant::platformConfig/manDownConfig");
		if (xmlNode5 == null)
		{
			XmlNode xmlNode6 = doc.SelectSingleNode("descendant::platformConfig");
			xmlNode5 = doc.CreateNode(XmlNodeType.Element, "manDownConfig", null);
			xmlNode6.AppendChild(xmlNode5);
		}
		XmlAttribute xmlAttribute7 = xmlNode5.Attributes["inactivityTime"];
		if (xmlAttribute7 == null)
		{
			xmlAttribute7 = doc.CreateAttribute("inactivityTime");
			xmlNode5.Attributes.Append(xmlAttribute7);
		}
		XmlAttribute xmlAttribute8 = xmlNode5.Attributes["warningTime"];
		if (xmlAttribute8 == null)
		{
			xmlAttribute8 = doc.CreateAttribute("warningTime");
			xmlNode5.Attributes.Append(xmlAttribute8);
		}
		XmlAttribute xmlAttribute9 = xmlNode5.Attributes["sensitivity"];
		if (xmlAttribute9 == null)
		{
			xmlAttribute9 = doc.CreateAttribute("sensitivity");
			xmlNode5.Attributes.Append(xmlAttribute9);
		}
		XmlAttribute xmlAttribute10 = xmlNode5.Attributes["action"];
		if (xmlAttribute10 == null)
		{
			xmlAttribute10 = doc.CreateAttribute("action");
			xmlNode5.Attributes.Append(xmlAttribute10);
		}
		xmlAttribute7.Value = "240";
		xmlAttribute8.Value = "30";
		xmlAttribute9.Value = "0";
		xmlAttribute10.Value = "MD_EMERGENCY_CALL";
	}

	/// <summary>
	/// Unlike the Set routines, this never throws on a missing node. A missing node leaves its
	/// attributes null, so the result is false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasAccessoryAttributes(XmlDocument doc)
	{
		XmlNode xmlNode = doc.SelectSingleNode("descendant::platformConfig/accessoryConfig");
		XmlAttribute xmlAttribute = null;
		XmlAttribute xmlAttribute2 = null;
		XmlAttribute xmlAttribute3 = null;
		XmlAttribute xmlAttribute4 = null;
		XmlAttribute xmlAttribute5 = null;
		XmlAttribute xmlAttribute6 = null;
		XmlAttribute xmlAttribute7 = null;
		XmlNodeList xmlNodeList = null;
		int num = 0;
		if (xmlNode != null)
		{
			xmlAttribute = xmlNode.Attributes["noiseCancellation"];
			xmlAttribute2 = xmlNode.Attributes["micSelectMode"];
			xmlAttribute3 = xmlNode.Attributes["pttMode"];
		}
		XmlNode xmlNode2 = doc.SelectSingleNode("descendant::platformConfig/manDownConfig");
		if (xmlNode2 != null)
		{
			xmlAttribute4 = xmlNode2.Attributes["inactivityTime"];
			xmlAttribute5 = xmlNode2.Attributes["warningTime"];
			xmlAttribute6 = xmlNode2.Attributes["sensitivity"];
			xmlAttribute7 = xmlNode2.Attributes["action"];
		}
		xmlNodeList = doc.SelectNodes("descendant::platformConfig/accessoryConfig/accessoryButtons/accessoryButton");
		if (xmlNodeList != null)
		{
			num = xmlNodeList.Count;
		}
		// True only when all seven attributes exist and exactly three accessoryButton elements are
		// found; a fourth button makes it false.
		return xmlAttribute != null && xmlAttribute2 != null && xmlAttribute3 != null && xmlAttribute4 != null && xmlAttribute5 != null && xmlAttribute6 != null && xmlAttribute7 != null && num == 3;
	}

	/// <summary>
	/// Loads an XML fragment chosen by privilege and radio type from a file beside the executing
	/// assembly, and inserts it as a new screenConfig element. Returns false for an unlisted
	/// privilege or a missing file.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InsertScreenConfig(XmlDocument doc, UiUserPrivs priv, int radioType)
	{
		StringBuilder stringBuilder = new StringBuilder(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
		stringBuilder.Append(Path.DirectorySeparatorChar);
		// radioType 1 selects the CH files, and every other value selects the new* files. Example:
		// radioType 2 with SMIC_SUPERVISOR gives newMidSnippet.xml.
		switch (radioType)
		{
		case 1:
			switch (priv)
			{
			case UiUserPrivs.SMIC_ADMIN_DISPATCHER:
				stringBuilder.Append("fullSnippetCH.xml");
				break;
			case UiUserPrivs.SMIC_SUPERVISOR:
				stringBuilder.Append("midSnippetCH.xml");
				break;
			case UiUserPrivs.SMIC_PSM:
				stringBuilder.Append("baseSnippetCH.xml");
				break;
			default:
				return false;
			}
			break;
		default:
			switch (priv)
			{
			case UiUserPrivs.SMIC_ADMIN_DISPATCHER:
				stringBuilder.Append("newFullSnippet.xml");
				break;
			case UiUserPrivs.SMIC_SUPERVISOR:
				stringBuilder.Append("newMidSnippet.xml");
				break;
			case UiUserPrivs.SMIC_PSM:
				stringBuilder.Append("newBaseSnippet.xml");
				break;
			default:
				return false;
			}
			break;
		}
		StringBuilder stringBuilder2 = new StringBuilder();
		if (File.Exists(stringBuilder.ToString()))
		{
			StreamReader streamReader = new StreamReader(stringBuilder.ToString());
			try
			{
				// Lines are joined without separators, so line breaks in the file are dropped
				// before parsing.
				while (streamReader.Peek() >= 0)
				{
					stringBuilder2.Append(streamReader.ReadLine());
				}
			}
			finally
			{
				if (streamReader != null)
				{
					((IDisposable)streamReader).Dispose();
				}
			}
			XmlNode documentElement = doc.DocumentElement;
			XmlNode xmlNode;
			// The mission-load element is chosen by radio type, matching the file choice. If it is
			// not found, the next lookup throws.
			if (radioType == 1)
			{
				xmlNode = documentElement.SelectSingleNode("descendant::MissionLoadXG100M");
			}
			else
			{
				xmlNode = documentElement.SelectSingleNode("descendant::xg100PMissionLoad");
			}
			// InsertAfter requires refChild to be a direct child of xmlNode. If no platformConfig
			// is found, refChild is null and the new element is placed first.
			XmlNode refChild = xmlNode.SelectSingleNode("descendant::platformConfig");
			XmlElement xmlElement = doc.CreateElement("screenConfig");
			// Setting InnerXml parses the text; malformed content throws XmlException before
			// anything is inserted.
			xmlElement.InnerXml = stringBuilder2.ToString();
			xmlNode.InsertAfter(xmlElement, refChild);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Updates an existing cctTimer on the first audioConfig with val as decimal text, so 45
	/// becomes "45". Returns false if the attribute is absent, because it is never created here. A
	/// missing platformConfig or audioConfig throws.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool SetCctTimer(XmlDocument doc, uint val)
	{
		IEnumerator enumerator = doc.DocumentElement.SelectSingleNode("descendant::platformConfig").SelectSingleNode("descendant::audioConfig").Attributes.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				XmlAttribute xmlAttribute = (XmlAttribute)enumerator.Current;
				if (xmlAttribute.Name == "cctTimer")
				{
					uint num = val;
					xmlAttribute.Value = num.ToString();
					return true;
				}
			}
		}
		finally
		{
			// Disposal runs on every exit, including the early return.
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
		return false;
	}

	/// <summary>
	/// Adds enableTriColorLed as ON only when it is absent, and returns whether it was added. An
	/// existing value is left unchanged, and a missing miscConfig throws.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AddTriColorLed(XmlDocument doc)
	{
		XmlNode xmlNode = doc.SelectSingleNode("descendant::platformConfig/miscConfig");
		if (xmlNode.Attributes["enableTriColorLed"] == null)
		{
			XmlAttribute xmlAttribute = doc.CreateAttribute("enableTriColorLed");
			xmlNode.Attributes.Append(xmlAttribute);
			xmlAttribute.Value = "ON";
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same pattern as AddTriColorLed, with topColorInvert defaulting to OFF.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AddTopColorInvert(XmlDocument doc)
	{
		XmlNode xmlNode = doc.SelectSingleNode("descendant::platformConfig/miscConfig");
		if (xmlNode.Attributes["topColorInvert"] == null)
		{
			XmlAttribute xmlAttribute = doc.CreateAttribute("topColorInvert");
			xmlNode.Attributes.Append(xmlAttribute);
			xmlAttribute.Value = "OFF";
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same add-if-absent pattern on progButtons, defaulting to 0; the A variant below mirrors it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AddTwoPositionBVaIndex(XmlDocument doc)
	{
		XmlNode xmlNode = doc.SelectSingleNode("descendant::platformConfig/progButtons");
		if (xmlNode.Attributes["_2PosB_VAIndex"] == null)
		{
			XmlAttribute xmlAttribute = doc.CreateAttribute("_2PosB_VAIndex");
			xmlNode.Attributes.Append(xmlAttribute);
			xmlAttribute.Value = "0";
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AddTwoPositionAVaIndex(XmlDocument doc)
	{
		XmlNode xmlNode = doc.SelectSingleNode("descendant::platformConfig/progButtons");
		if (xmlNode.Attributes["_2PosA_VAIndex"] == null)
		{
			XmlAttribute xmlAttribute = doc.CreateAttribute("_2PosA_VAIndex");
			xmlNode.Attributes.Append(xmlAttribute);
			xmlAttribute.Value = "0";
			return true;
		}
		return false;
	}

	/// <summary>
	/// Copies the first word of the list object into the iterator, the slot where the iterator
	/// constructors store a node pointer.
	/// </summary>
	internal static unsafe ru* ListBegin(rq* h, ru* n)
	{
		*(int*)n = *(int*)h;
		return n;
	}

	internal static unsafe void FreeListHead(rv* h)
	{
		global::Module1.delete(*(void**)h);
	}

	internal static unsafe rr* ConstructNodeAllocator(rr* h)
	{
		return h;
	}

	[SpecialName]
	internal static unsafe rr* ConstructNodeAllocator(rr* h, rr* n)
	{
		return h;
	}

	/// <summary>
	/// Node layout assumed by these helpers: next pointer at offset 0, previous at 4, value at 8.
	/// </summary>
	internal static unsafe rw._Node** NextNode(rw._Node* _Pnode)
	{
		return (rw._Node**)_Pnode;
	}

	internal static unsafe rw._Node** PrevNode(rw._Node* _Pnode)
	{
		return (rw._Node**)((byte*)_Pnode + 4);
	}

	internal static unsafe rw* ConstructListVal(rw* h, rr* _Al)
	{
		return h;
	}

	internal static unsafe void DeallocateNode(ry* h, rw._Node* _Ptr, uint __unnamed001)
	{
		global::Module1.delete(_Ptr);
	}

	/// <summary>
	/// ccf receives the node count and a zero; DeallocateNode releases the result through delete.
	/// </summary>
	internal static unsafe rw._Node* AllocateNodes(ry* h, uint _Count)
	{
		return global::Module1.ccf(_Count, 0);
	}

	internal static unsafe ru* ConstructListIterator(ru* h, rw._Node* _Pnode, rv* _Plist)
	{
		*(rw._Node**)h = _Pnode;
		return h;
	}

	internal static unsafe rw._Node* IteratorNode(rz* h)
	{
		return *(rw._Node**)h;
	}

	/// <summary>
	/// Same fixed bound that NodeAllocatorMaxSize returns.
	/// </summary>
	internal static unsafe uint ListMaxSize(rq* h)
	{
		return 153391689u;
	}

	internal static unsafe umP25TId* NodeValue(rw._Node* _Pnode)
	{
		return (umP25TId*)((byte*)_Pnode + 8);
	}

	internal static unsafe rp* ConstructListConstIterator(rp* h, rw._Node* _Pnode, rv* _Plist)
	{
		*(rw._Node**)h = _Pnode;
		return h;
	}

	internal static unsafe uint NodeAllocatorMaxSize(rr* h)
	{
		return 153391689u;
	}

	internal static unsafe rz* ConstructUncheckedIterator(rz* h, rw._Node* _Pnode, rv* _Plist)
	{
		*(rw._Node**)h = _Pnode;
		return h;
	}

	internal static unsafe void DestroyNode(ry* _Alval, rw._Node* _Pdest)
	{
	}

	internal static unsafe umP25TId* MoveId(umP25TId* _Val)
	{
		return _Val;
	}

	internal static unsafe ry* ConstructNodeAllocatorFrom(ry* h, rr* n)
	{
		return h;
	}

	internal static unsafe void DestroyNodeValue(ry* h, rw._Node* _Ptr)
	{
	}

	internal static unsafe umP25TId* ForwardId(umP25TId* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void DestructNode(rw._Node* _Ptr)
	{
	}

	internal static unsafe void delete(void* h, void* n)
	{
	}

	/// <summary>
	/// A zero result from cgn is taken as equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringEquals(cb* str1, sbyte* psz2)
	{
		return (byte)((global::Module1.cgn(str1, psz2) == 0) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Forwards to the ANSI MessageBoxA, so both texts are byte strings.
	/// </summary>
	internal static unsafe int MessageBox(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType)
	{
		return MessageBoxA(hWnd, lpText, lpCaption, uType);
	}

	internal static unsafe IAtlStringMgr* GetStringManager()
	{
		return AfxGetStringManager();
	}

	/// <summary>
	/// True only when all four flag bytes at offsets 29 to 32 are nonzero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasAllOverrides(SyrelinUnityOverrides* h)
	{
		return *((byte*)h + 29) != 0 && *((byte*)h + 30) != 0 && *((byte*)h + 31) != 0 && *((byte*)h + 32) != 0;
	}

	internal static unsafe void SetGStarOverrideUse(CGStarOverrideData* h, [MarshalAs(UnmanagedType.U1)] bool use)
	{
		*(bool*)((byte*)h + 4) = use;
	}

	internal static unsafe void SetGStarOverrideId(CGStarOverrideData* h, int id)
	{
		*(int*)((byte*)h + 8) = id;
	}

	internal static unsafe void DestructGStarOverrideData(CGStarOverrideData* h)
	{
	}

	/// <summary>
	/// Writes one of four octet bytes at offsets 4 to 7. An index outside 0 to 3 is redirected to
	/// 0, so which = 5 overwrites the first octet instead of writing past the object.
	/// </summary>
	internal static unsafe void SetOverrideIpOctet(CMMSOverrideIPData* h, int which, byte val)
	{
		if (which < 0 || which > 3)
		{
			which = 0;
		}
		*(byte*)((byte*)h + unchecked(which + 4)) = val;
	}

	internal static unsafe void DestructOverrideIpData(CMMSOverrideIPData* h)
	{
	}

	/// <summary>
	/// Points the buffer pointer at the inline storage 4 bytes in, so cdb starts from the object's
	/// own buffer.
	/// </summary>
	internal static unsafe ATL.sc* ConstructFixedString(ATL.sc* h, sbyte* psz)
	{
		*(byte**)h = (byte*)h + 4;
		global::Module1.cdb(h, psz);
		return h;
	}

	internal static unsafe void DestructFixedString(ATL.sc* h)
	{
		sbyte* ptr = *(sbyte**)h;
		// Frees only when the pointer has moved off the inline buffer, since that storage is part
		// of the object itself.
		if ((byte*)ptr != (byte*)h + 4)
		{
			global::Module1.free(ptr);
		}
	}

	/// <summary>
	/// Same as the other ListBegin, but it fills an rp iterator.
	/// </summary>
	internal static unsafe rp* ListBegin(rq* h, rp* n)
	{
		*(int*)n = *(int*)h;
		return n;
	}
}
