internal partial class Module1
{
    /// <summary>
    /// Reads the 32-bit int at byte offset 20 of the set and narrows it to ushort, keeping only the
    /// low 16 bits. A stored 70000 comes back as 4464 (70000 − 65536), and a stored -1 comes back
    /// as 65535, so counts above 65535 wrap.
    /// </summary>
    internal static unsafe ushort SetGetCount(CSet* h)
    {
        return (ushort)(*(int*)((byte*)h + 20));
    }

    /// <summary>
    /// Reads the same int at offset 20 as SetGetCount and narrows it the same way, so for any set
    /// the two methods return equal values. Changing the offset in one method does not change the
    /// other.
    /// </summary>
    internal static unsafe ushort SetGetSize(CSet* h)
    {
        return (ushort)(*(int*)((byte*)h + 20));
    }

    /// <summary>
    /// Hands h and startIdx to cho, then returns startIdx exactly as passed in, so the result never
    /// carries anything computed by cho. A caller needing a different index must get it elsewhere.
    /// </summary>
    internal static unsafe int SetReindex(CSet* h, int startIdx)
    {
        cho(h, startIdx);
        return startIdx;
    }

    /// <summary>
    /// Returns the raw byte at offset 36 with no range check. The next byte, 37, belongs to the
    /// scope accessors, so making this field wider would overwrite the scope value.
    /// </summary>
    internal static unsafe byte SetGetMode(CSet* h)
    {
        return *((byte*)h + 36);
    }

    /// <summary>
    /// Reads the byte at offset 37, the same byte SetSetScope writes, so any value from 0 to 255
    /// round-trips unchanged through the pair.
    /// </summary>
    internal static unsafe byte SetGetScope(CSet* h)
    {
        return *((byte*)h + 37);
    }

    /// <summary>
    /// Writes the scope byte in place through the pointer, so every holder of h sees the change at
    /// once, and no other byte of the set is touched.
    /// </summary>
    internal static unsafe void SetSetScope(CSet* h, byte scope)
    {
        *((byte*)h + 37) = scope;
    }

    internal static unsafe int SetIsValid(CSet* h)
    {
        return 1;
    }

    /// <summary>
    /// Channel accessors treat h as a raw block of bytes. Bytes 8–15 hold the downlink double and
    /// bytes 16–23 the uplink double, in native byte order. There is no null or bounds check, so h
    /// must point to a live channel covering at least bytes 8 to 31.
    /// </summary>
    internal static unsafe double TrunkChannelGetDownlink(CTrunkChannel* h)
    {
        return *(double*)((byte*)h + 8);
    }

    /// <summary>
    /// Stores freq exactly as given, with no rounding, unit change or validation. A NaN or negative
    /// value is kept and read back by TrunkChannelGetDownlink.
    /// </summary>
    internal static unsafe void TrunkChannelSetDownlink(CTrunkChannel* h, double freq)
    {
        *(double*)((byte*)h + 8) = freq;
    }

    /// <summary>
    /// The uplink occupies the 8 bytes right after the downlink, so the offsets 8 and 16 have to
    /// move together if the layout changes.
    /// </summary>
    internal static unsafe double TrunkChannelGetUplink(CTrunkChannel* h)
    {
        return *(double*)((byte*)h + 16);
    }

    internal static unsafe void TrunkChannelSetUplink(CTrunkChannel* h, double freq)
    {
        *(double*)((byte*)h + 16) = freq;
    }

    /// <summary>
    /// The 2-byte address at offsets 24–25 is followed directly by the one-byte shift at 26. Getter
    /// and setter use the same width, so a value written with TrunkChannelSetOscAddr reads back
    /// unchanged.
    /// </summary>
    internal static unsafe ushort TrunkChannelGetOscAddr(CTrunkChannel* h)
    {
        return *(ushort*)((byte*)h + 24);
    }

    internal static unsafe void TrunkChannelSetOscAddr(CTrunkChannel* h, ushort osc)
    {
        *(ushort*)((byte*)h + 24) = osc;
    }

    /// <summary>
    /// Single byte at offset 26. Byte 27 is read by none of the trunk channel accessors, which
    /// keeps the trunk type at the even offset 28.
    /// </summary>
    internal static unsafe byte TrunkChannelGetOscShift(CTrunkChannel* h)
    {
        return *((byte*)h + 26);
    }

    internal static unsafe void TrunkChannelSetOscShift(CTrunkChannel* h, byte os)
    {
        *((byte*)h + 26) = os;
    }

    /// <summary>
    /// Two-byte field spanning offsets 28 and 29, ending right before the baud byte at 30. A wider
    /// write here would clobber that byte.
    /// </summary>
    internal static unsafe ushort TrunkChannelGetTrunkType(CTrunkChannel* h)
    {
        return *(ushort*)((byte*)h + 28);
    }

    internal static unsafe void TrunkChannelSetTrunkType(CTrunkChannel* h, ushort type)
    {
        *(ushort*)((byte*)h + 28) = type;
    }

    /// <summary>
    /// Offsets 30 and 31 are independent one-byte fields, and each setter changes only its own
    /// byte.
    /// </summary>
    internal static unsafe byte TrunkChannelGetMotoBaud(CTrunkChannel* h)
    {
        return *((byte*)h + 30);
    }

    internal static unsafe void TrunkChannelSetMotoBaud(CTrunkChannel* h, byte baud)
    {
        *((byte*)h + 30) = baud;
    }

    internal static unsafe byte TrunkChannelGetNpspac(CTrunkChannel* h)
    {
        return *((byte*)h + 31);
    }

    internal static unsafe void TrunkChannelSetNpspac(CTrunkChannel* h, byte npspac)
    {
        *((byte*)h + 31) = npspac;
    }

    internal static unsafe void TrunkChannelRecalc(CTrunkChannel* h)
    {
    }

    /// <summary>
    /// Trunk set fields start at offset 40, after the bytes 20–37 used by the generic set
    /// accessors. Four doubles follow back to back at 40, 48, 56 and 64. A getter and setter that
    /// disagree on the offset would read a neighbouring value.
    /// </summary>
    internal static unsafe double TrunkSetGetOperFreq(CTrunkSet* h)
    {
        return *(double*)((byte*)h + 40);
    }

    internal static unsafe void TrunkSetSetOperFreq(CTrunkSet* h, double freq)
    {
        *(double*)((byte*)h + 40) = freq;
    }

    /// <summary>
    /// Second double of the block, bytes 48–55, between the operating frequency at 40 and the
    /// uplink at 56.
    /// </summary>
    internal static unsafe double TrunkSetGetTranslateFreq(CTrunkSet* h)
    {
        return *(double*)((byte*)h + 48);
    }

    internal static unsafe void TrunkSetSetTranslateFreq(CTrunkSet* h, double freq)
    {
        *(double*)((byte*)h + 48) = freq;
    }

    internal static unsafe double TrunkSetGetUplink(CTrunkSet* h)
    {
        return *(double*)((byte*)h + 56);
    }

    internal static unsafe void TrunkSetSetUplink(CTrunkSet* h, double freq)
    {
        *(double*)((byte*)h + 56) = freq;
    }

    /// <summary>
    /// The setter's parameter is called freq, but this field is handled like the other doubles: a
    /// plain 8-byte value at offset 64, stored and returned without conversion.
    /// </summary>
    internal static unsafe double TrunkSetGetWideBaud(CTrunkSet* h)
    {
        return *(double*)((byte*)h + 64);
    }

    internal static unsafe void TrunkSetSetWideBaud(CTrunkSet* h, double freq)
    {
        *(double*)((byte*)h + 64) = freq;
    }

    /// <summary>
    /// First of the narrow fields after the doubles: one byte at 72. Byte 73 is not accessed, which
    /// keeps the site ID at the even offset 74.
    /// </summary>
    internal static unsafe byte TrunkSetGetPowerMode(CTrunkSet* h)
    {
        return *((byte*)h + 72);
    }

    internal static unsafe void TrunkSetSetPowerMode(CTrunkSet* h, byte power)
    {
        *((byte*)h + 72) = power;
    }

    /// <summary>
    /// The ushort fields at 74, 76 and 78 are consecutive and two bytes each, so values above 65535
    /// cannot be held. Callers with an int must narrow it before calling the setters.
    /// </summary>
    internal static unsafe ushort TrunkSetGetSiteID(CTrunkSet* h)
    {
        return *(ushort*)((byte*)h + 74);
    }

    internal static unsafe void TrunkSetSetSiteID(CTrunkSet* h, ushort site)
    {
        *(ushort*)((byte*)h + 74) = site;
    }

    internal static unsafe ushort TrunkSetGetCCLimit(CTrunkSet* h)
    {
        return *(ushort*)((byte*)h + 76);
    }

    internal static unsafe void TrunkSetSetCCLimit(CTrunkSet* h, ushort ccLim)
    {
        *(ushort*)((byte*)h + 76) = ccLim;
    }

    internal static unsafe ushort TrunkSetGetChanLimit(CTrunkSet* h)
    {
        return *(ushort*)((byte*)h + 78);
    }

    internal static unsafe void TrunkSetSetChanLimit(CTrunkSet* h, ushort chan)
    {
        *(ushort*)((byte*)h + 78) = chan;
    }

    /// <summary>
    /// Four single-byte fields sit at 80, 81, 82 and 83, and each setter writes exactly one of
    /// them, leaving the other three alone.
    /// </summary>
    internal static unsafe byte TrunkSetGetDataRate(CTrunkSet* h)
    {
        return *((byte*)h + 80);
    }

    internal static unsafe void TrunkSetSetDataRate(CTrunkSet* h, byte rate)
    {
        *((byte*)h + 80) = rate;
    }

    internal static unsafe byte TrunkSetGetDataBW(CTrunkSet* h)
    {
        return *((byte*)h + 81);
    }

    internal static unsafe void TrunkSetSetDataBW(CTrunkSet* h, byte bw)
    {
        *((byte*)h + 81) = bw;
    }

    internal static unsafe byte TrunkSetGetDataAmp(CTrunkSet* h)
    {
        return *((byte*)h + 82);
    }

    internal static unsafe void TrunkSetSetDataAmp(CTrunkSet* h, byte amp)
    {
        *((byte*)h + 82) = amp;
    }

    internal static unsafe byte TrunkSetGetDataMess(CTrunkSet* h)
    {
        return *((byte*)h + 83);
    }

    internal static unsafe void TrunkSetSetDataMess(CTrunkSet* h, byte mess)
    {
        *((byte*)h + 83) = mess;
    }

    /// <summary>
    /// Reads the int at offset 96 and keeps its low 16 bits, like SetGetCount, so a stored 65536
    /// comes back as 0.
    /// </summary>
    internal static unsafe ushort TrunkSetGetNumChannel(CTrunkSet* h)
    {
        return (ushort)(*(int*)((byte*)h + 96));
    }

    /// <summary>
    /// Group fields start at offset 12 with the 2-byte ID at 12–13, followed by one-byte flags at
    /// 14 through 17.
    /// </summary>
    internal static unsafe ushort GroupGetID(CGroup* h)
    {
        return *(ushort*)((byte*)h + 12);
    }

    internal static unsafe void GroupSetID(CGroup* h, ushort id)
    {
        *(ushort*)((byte*)h + 12) = id;
    }

    /// <summary>
    /// TX and RX are adjacent single bytes at 14 and 15, and each setter changes only its own byte.
    /// </summary>
    internal static unsafe byte GroupGetTX(CGroup* h)
    {
        return *((byte*)h + 14);
    }

    internal static unsafe void GroupSetTX(CGroup* h, byte tx)
    {
        *((byte*)h + 14) = tx;
    }

    internal static unsafe byte GroupGetRX(CGroup* h)
    {
        return *((byte*)h + 15);
    }

    internal static unsafe void GroupSetRX(CGroup* h, byte rx)
    {
        *((byte*)h + 15) = rx;
    }

    internal static unsafe byte GroupGetCalls(CGroup* h)
    {
        return *((byte*)h + 16);
    }

    internal static unsafe void GroupSetCalls(CGroup* h, byte calls)
    {
        *((byte*)h + 16) = calls;
    }

    internal static unsafe byte GroupGetAlert(CGroup* h)
    {
        return *((byte*)h + 17);
    }

    internal static unsafe void GroupSetAlert(CGroup* h, byte alert)
    {
        *((byte*)h + 17) = alert;
    }

    /// <summary>
    /// Scan is read from offset 19, not 18. Offset 18 is used by none of the group accessors, so
    /// the flag bytes are not contiguous.
    /// </summary>
    internal static unsafe byte GroupGetScan(CGroup* h)
    {
        return *((byte*)h + 19);
    }

    internal static unsafe void GroupSetScan(CGroup* h, byte scan)
    {
        *((byte*)h + 19) = scan;
    }

    internal static unsafe byte GroupGetLight(CGroup* h)
    {
        return *((byte*)h + 20);
    }

    internal static unsafe void GroupSetLight(CGroup* h, byte light)
    {
        *((byte*)h + 20) = light;
    }

    /// <summary>
    /// The key is a 2-byte value at 22–23. After the untouched bytes 24–25 come the scan-member
    /// byte at 26 and the VM byte at 27.
    /// </summary>
    internal static unsafe ushort GroupGetAlgKey(CGroup* h)
    {
        return *(ushort*)((byte*)h + 22);
    }

    internal static unsafe void GroupSetAlgKey(CGroup* h, ushort key)
    {
        *(ushort*)((byte*)h + 22) = key;
    }

    internal static unsafe byte GroupGetScanMember(CGroup* h)
    {
        return *((byte*)h + 26);
    }

    internal static unsafe void GroupSetScanMember(CGroup* h, byte scanMember)
    {
        *((byte*)h + 26) = scanMember;
    }

    internal static unsafe byte GroupGetVM(CGroup* h)
    {
        return *((byte*)h + 27);
    }

    internal static unsafe void GroupSetVM(CGroup* h, byte vm)
    {
        *((byte*)h + 27) = vm;
    }

    /// <summary>
    /// A second 2-byte key at 28–29, separate from the one at 22. The two are read and written
    /// independently, so updating one never changes the other.
    /// </summary>
    internal static unsafe ushort GroupGetAlgKeyEx(CGroup* h)
    {
        return *(ushort*)((byte*)h + 28);
    }

    internal static unsafe void GroupSetAlgKeyEx(CGroup* h, ushort key)
    {
        *(ushort*)((byte*)h + 28) = key;
    }

    /// <summary>
    /// Reads the 32-bit field at offset 40 as int and reinterprets it as uint, keeping all 32 bits.
    /// With the setter, 4294967295 is stored as the int -1 and read back as 4294967295, so the full
    /// unsigned range round-trips.
    /// </summary>
    internal static unsafe uint ExtAddGroupGetID(CExtAddGroup* h)
    {
        return (uint)(*(int*)((byte*)h + 40));
    }

    internal static unsafe void ExtAddGroupSetID(CExtAddGroup* h, uint id)
    {
        *(int*)((byte*)h + 40) = (int)id;
    }

    /// <summary>
    /// The bank ID is the 2-byte field at 44, directly after the 4-byte ID at 40–43.
    /// </summary>
    internal static unsafe ushort ExtAddGroupGetBankID(CExtAddGroup* h)
    {
        return *(ushort*)((byte*)h + 44);
    }

    internal static unsafe void ExtAddGroupSetBankID(CExtAddGroup* h, ushort bank)
    {
        *(ushort*)((byte*)h + 44) = bank;
    }

    /// <summary>
    /// Same narrowing as the other count getters: the int at offset 72 is cut to its low 16 bits.
    /// </summary>
    internal static unsafe ushort GroupSetGetNumGroup(CGroupSet* h)
    {
        return (ushort)(*(int*)((byte*)h + 72));
    }

    /// <summary>
    /// Initialises the group set by passing it to chl together with SetType.Group. That call is the
    /// only step taken here.
    /// </summary>
    internal static unsafe void GroupSetConstruct(CGroupSet* h)
    {
        chl(h, SetType.Group);
    }

    /// <summary>
    /// Passes the address at offset 4 inside the group to chr and does nothing else. The storage of
    /// h itself is not released here.
    /// </summary>
    internal static unsafe void GmcGroupDestruct(CGmcGroup* h)
    {
        chr((ATL.cb*)((byte*)h + 4));
    }

    /// <summary>
    /// Calls chr on the field at offset 4, as GmcGroupDestruct does, then checks bit 0 of n. With n
    /// = 1 or any odd value, h is passed to delete. With n = 0 or any even value, the memory is
    /// left in place. The same pointer is returned either way, so after an odd n it points to
    /// memory handed to delete and must not be dereferenced.
    /// </summary>
    internal static unsafe void* GmcGroupDelete(CGmcGroup* h, uint n)
    {
        chr((ATL.cb*)((byte*)h + 4));
        // The chr call on offset 4 has to come before delete, because once h is freed that field
        // can no longer be read.
        if ((n & 1u) != 0u)
            delete((void*)h);
        return (void*)h;
    }

    /// <summary>
    /// Copies n into h through chj, with both pointers treated as CSet, and returns h, the
    /// destination. No step here copies anything beyond what the CSet part covers.
    /// </summary>
    internal static unsafe CGmcGroupSet* GmcGroupSetAssign(CGmcGroupSet* h, CGmcGroupSet* n)
    {
        chj((CSet*)h, (CSet*)n);
        return h;
    }

    /// <summary>
    /// The ID is a full 32-bit value at 12–15, read through int and reinterpreted as uint, so IDs
    /// above 2147483647 survive the round trip unchanged.
    /// </summary>
    internal static unsafe uint P25GroupGetID(CP25Group* h)
    {
        return (uint)(*(int*)((byte*)h + 12));
    }

    internal static unsafe void P25GroupSetID(CP25Group* h, uint id)
    {
        *(int*)((byte*)h + 12) = (int)id;
    }

    /// <summary>
    /// Encryption mode, encryption and scramble mode are consecutive bytes at 16, 17 and 18. Offset
    /// 19 is unused before the 4-byte key at 20.
    /// </summary>
    internal static unsafe byte P25GroupGetEncMode(CP25Group* h)
    {
        return *((byte*)h + 16);
    }

    internal static unsafe void P25GroupSetEncMode(CP25Group* h, byte encMode)
    {
        *((byte*)h + 16) = encMode;
    }

    internal static unsafe byte P25GroupGetEnc(CP25Group* h)
    {
        return *((byte*)h + 17);
    }

    internal static unsafe void P25GroupSetEnc(CP25Group* h, byte enc)
    {
        *((byte*)h + 17) = enc;
    }

    internal static unsafe byte P25GroupGetScrambleMode(CP25Group* h)
    {
        return *((byte*)h + 18);
    }

    internal static unsafe void P25GroupSetScrambleMode(CP25Group* h, byte enc)
    {
        *((byte*)h + 18) = enc;
    }

    /// <summary>
    /// The key is a 32-bit field at 20–23, handled with the same int/uint reinterpretation as the
    /// ID. 4294967295 is kept as -1 internally and returned as 4294967295.
    /// </summary>
    internal static unsafe uint P25GroupGetKey(CP25Group* h)
    {
        return (uint)(*(int*)((byte*)h + 20));
    }

    internal static unsafe void P25GroupSetKey(CP25Group* h, uint id)
    {
        *(int*)((byte*)h + 20) = (int)id;
    }

    /// <summary>
    /// Bytes 24 through 33 are a run of single-byte settings, from this one through the type byte.
    /// Each is read and written on its own.
    /// </summary>
    internal static unsafe byte P25GroupGetSuppress(CP25Group* h)
    {
        return *((byte*)h + 24);
    }

    internal static unsafe void P25GroupSetSuppress(CP25Group* h, byte suppress)
    {
        *((byte*)h + 24) = suppress;
    }

    internal static unsafe byte P25GroupGetScaFlag(CP25Group* h)
    {
        return *((byte*)h + 25);
    }

    internal static unsafe void P25GroupSetScaFlag(CP25Group* h, byte sf)
    {
        *((byte*)h + 25) = sf;
    }

    internal static unsafe byte P25GroupGetTX(CP25Group* h)
    {
        return *((byte*)h + 26);
    }

    internal static unsafe void P25GroupSetTX(CP25Group* h, byte tx)
    {
        *((byte*)h + 26) = tx;
    }

    internal static unsafe byte P25GroupGetRX(CP25Group* h)
    {
        return *((byte*)h + 27);
    }

    internal static unsafe void P25GroupSetRX(CP25Group* h, byte rx)
    {
        *((byte*)h + 27) = rx;
    }

    internal static unsafe byte P25GroupGetCalls(CP25Group* h)
    {
        return *((byte*)h + 28);
    }

    internal static unsafe void P25GroupSetCalls(CP25Group* h, byte calls)
    {
        *((byte*)h + 28) = calls;
    }

    internal static unsafe byte P25GroupGetAudioType(CP25Group* h)
    {
        return *((byte*)h + 29);
    }

    internal static unsafe void P25GroupSetAudioType(CP25Group* h, byte at)
    {
        *((byte*)h + 29) = at;
    }

    internal static unsafe byte P25GroupGetScan(CP25Group* h)
    {
        return *((byte*)h + 30);
    }

    internal static unsafe void P25GroupSetScan(CP25Group* h, byte scan)
    {
        *((byte*)h + 30) = scan;
    }

    internal static unsafe byte P25GroupGetBL(CP25Group* h)
    {
        return *((byte*)h + 31);
    }

    internal static unsafe void P25GroupSetBL(CP25Group* h, byte bl)
    {
        *((byte*)h + 31) = bl;
    }

    internal static unsafe byte P25GroupGetScanMember(CP25Group* h)
    {
        return *((byte*)h + 32);
    }

    internal static unsafe void P25GroupSetScanMember(CP25Group* h, byte scanMember)
    {
        *((byte*)h + 32) = scanMember;
    }

    /// <summary>
    /// The type byte at 33 ends the run. Bytes 34–39 are untouched by these accessors, and the
    /// super group and sub group bytes resume at 40 and 41.
    /// </summary>
    internal static unsafe byte P25GroupGetType(CP25Group* h)
    {
        return *((byte*)h + 33);
    }

    internal static unsafe void P25GroupSetType(CP25Group* h, byte type)
    {
        *((byte*)h + 33) = type;
    }

    /// <summary>
    /// Super group and sub group are separate bytes at 40 and 41, so setting one never changes the
    /// other.
    /// </summary>
    internal static unsafe byte P25GroupGetSuperGroup(CP25Group* h)
    {
        return *((byte*)h + 40);
    }

    internal static unsafe void P25GroupSetSuperGroup(CP25Group* h, byte tg)
    {
        *((byte*)h + 40) = tg;
    }

    internal static unsafe byte P25GroupGetSubGroup(CP25Group* h)
    {
        return *((byte*)h + 41);
    }

    internal static unsafe void P25GroupSetSubGroup(CP25Group* h, byte subgrp)
    {
        *((byte*)h + 41) = subgrp;
    }

    /// <summary>
    /// P25GroupSetAssign copies this byte at offset 40 directly, so the status survives assignment
    /// between group sets.
    /// </summary>
    internal static unsafe byte P25GroupSetGetConvStatus(CP25GroupSet* h)
    {
        return *((byte*)h + 40);
    }

    internal static unsafe void P25GroupSetSetConvStatus(CP25GroupSet* h, byte convemerhomesys)
    {
        *((byte*)h + 40) = convemerhomesys;
    }

    /// <summary>
    /// The 32-bit field at 60–63 is reinterpreted between int and uint without loss, the same round
    /// trip as the P25 group ID.
    /// </summary>
    internal static unsafe uint P25GroupSetGetEmerNoID(CP25GroupSet* h)
    {
        return (uint)(*(int*)((byte*)h + 60));
    }

    internal static unsafe void P25GroupSetSetEmerNoID(CP25GroupSet* h, uint id)
    {
        *(int*)((byte*)h + 60) = (int)id;
    }

    /// <summary>
    /// This group ID is only 16 bits, at 72–73, followed by the one-byte counter at 74. These are
    /// the last fields P25GroupSetAssign copies.
    /// </summary>
    internal static unsafe ushort P25GroupSetGetGrpID(CP25GroupSet* h)
    {
        return *(ushort*)((byte*)h + 72);
    }

    internal static unsafe void P25GroupSetSetGrpID(CP25GroupSet* h, ushort GrpID)
    {
        *(ushort*)((byte*)h + 72) = GrpID;
    }

    internal static unsafe byte P25GroupSetGetGrpCntr(CP25GroupSet* h)
    {
        return *((byte*)h + 74);
    }

    internal static unsafe void P25GroupSetSetGrpCntr(CP25GroupSet* h, byte GrpCntr)
    {
        *((byte*)h + 74) = GrpCntr;
    }

    /// <summary>
    /// Copies n into h field by field: first the shared set part through chj, then the byte at 40,
    /// the slots at 44, 48, 52, 56, 64 and 68 through chq, and the values at 60, 72 and 74 by
    /// direct store. Returns h.
    /// </summary>
    internal static unsafe CP25GroupSet* P25GroupSetAssign(CP25GroupSet* h, CP25GroupSet* n)
    {
        // The shared part is copied first, before the fields from offset 40 onward that follow it
        // in the layout.
        chj((CSet*)h, (CSet*)n);
        *((byte*)h + 40) = *((byte*)n + 40);
        // The slots at 44 through 56 are 4 bytes apart. Each is passed to chq paired with the
        // matching slot of n, not copied as raw bytes.
        chq((ATL.cb*)((byte*)h + 44), (ATL.cb*)((byte*)n + 44));
        chq((ATL.cb*)((byte*)h + 48), (ATL.cb*)((byte*)n + 48));
        chq((ATL.cb*)((byte*)h + 52), (ATL.cb*)((byte*)n + 52));
        chq((ATL.cb*)((byte*)h + 56), (ATL.cb*)((byte*)n + 56));
        *(int*)((byte*)h + 60) = *(int*)((byte*)n + 60);
        // Slots 64 and 68 go through chq like 44–56, while the int at 60 between them is stored
        // directly. A change of type at 60 would need this copy to change too.
        chq((ATL.cb*)((byte*)h + 64), (ATL.cb*)((byte*)n + 64));
        chq((ATL.cb*)((byte*)h + 68), (ATL.cb*)((byte*)n + 68));
        *(ushort*)((byte*)h + 72) = *(ushort*)((byte*)n + 72);
        *((byte*)h + 74) = *((byte*)n + 74);
        return h;
    }

    /// <summary>
    /// Copies 11 bytes as four stores of 4, 4, 2 and 1 bytes at offsets 0, 4, 8 and 10. Byte 11 is
    /// not written, so h keeps its old value there. P25ConvSetAssign repeats the same four stores
    /// at 84, 88, 92 and 94.
    /// </summary>
    internal static unsafe VoteScanParams* VoteScanParamsAssign(VoteScanParams* h, VoteScanParams* @params)
    {
        *(int*)h = *(int*)@params;
        *(int*)((byte*)h + 4) = *(int*)((byte*)@params + 4);
        *(ushort*)((byte*)h + 8) = *(ushort*)((byte*)@params + 8);
        *((byte*)h + 10) = *((byte*)@params + 10);
        // Returns the destination h, not params.
        return h;
    }

    /// <summary>
    /// Same double layout as the trunk channel: downlink at 8–15, uplink at 16–23, native byte
    /// order, no validation.
    /// </summary>
    internal static unsafe double P25ConvChannelGetDownlink(CP25ConvChannel* h)
    {
        return *(double*)((byte*)h + 8);
    }

    internal static unsafe void P25ConvChannelSetDownlink(CP25ConvChannel* h, double freq)
    {
        *(double*)((byte*)h + 8) = freq;
    }

    internal static unsafe double P25ConvChannelGetUplink(CP25ConvChannel* h)
    {
        return *(double*)((byte*)h + 16);
    }

    internal static unsafe void P25ConvChannelSetUplink(CP25ConvChannel* h, double freq)
    {
        *(double*)((byte*)h + 16) = freq;
    }

    /// <summary>
    /// The group ID at 32–35 round-trips all 32 bits through the int/uint reinterpretation. The two
    /// 2-byte access-code fields follow at 36 and 38.
    /// </summary>
    internal static unsafe uint P25ConvChannelGetGroupID(CP25ConvChannel* h)
    {
        return (uint)(*(int*)((byte*)h + 32));
    }

    internal static unsafe void P25ConvChannelSetGroupID(CP25ConvChannel* h, uint id)
    {
        *(int*)((byte*)h + 32) = (int)id;
    }

    internal static unsafe ushort P25ConvChannelGetNetAccessCode(CP25ConvChannel* h)
    {
        return *(ushort*)((byte*)h + 36);
    }

    internal static unsafe void P25ConvChannelSetNetAccessCode(CP25ConvChannel* h, ushort nac)
    {
        *(ushort*)((byte*)h + 36) = nac;
    }

    internal static unsafe ushort P25ConvChannelGetNetAccessAccept(CP25ConvChannel* h)
    {
        return *(ushort*)((byte*)h + 38);
    }

    internal static unsafe void P25ConvChannelSetNetAccessAccept(CP25ConvChannel* h, ushort nac)
    {
        *(ushort*)((byte*)h + 38) = nac;
    }

    /// <summary>
    /// Bytes 40 through 48 are one-byte settings, and each getter and setter pair addresses exactly
    /// one byte.
    /// </summary>
    internal static unsafe byte P25ConvChannelGetStatusBit(CP25ConvChannel* h)
    {
        return *((byte*)h + 40);
    }

    internal static unsafe void P25ConvChannelSetStatusBit(CP25ConvChannel* h, byte ste)
    {
        *((byte*)h + 40) = ste;
    }

    internal static unsafe byte P25ConvChannelGetLightSwitch(CP25ConvChannel* h)
    {
        return *((byte*)h + 41);
    }

    internal static unsafe void P25ConvChannelSetLightSwitch(CP25ConvChannel* h, byte light)
    {
        *((byte*)h + 41) = light;
    }

    internal static unsafe byte P25ConvChannelGetScan(CP25ConvChannel* h)
    {
        return *((byte*)h + 42);
    }

    internal static unsafe void P25ConvChannelSetScan(CP25ConvChannel* h, byte scan)
    {
        *((byte*)h + 42) = scan;
    }

    internal static unsafe byte P25ConvChannelGetCCT(CP25ConvChannel* h)
    {
        return *((byte*)h + 43);
    }

    internal static unsafe void P25ConvChannelSetCCT(CP25ConvChannel* h, byte cct)
    {
        *((byte*)h + 43) = cct;
    }

    internal static unsafe byte P25ConvChannelGetTXBusy(CP25ConvChannel* h)
    {
        return *((byte*)h + 44);
    }

    internal static unsafe void P25ConvChannelSetTXBusy(CP25ConvChannel* h, byte txBusy)
    {
        *((byte*)h + 44) = txBusy;
    }

    internal static unsafe byte P25ConvChannelGetEmer(CP25ConvChannel* h)
    {
        return *((byte*)h + 45);
    }

    internal static unsafe void P25ConvChannelSetEmer(CP25ConvChannel* h, byte emer)
    {
        *((byte*)h + 45) = emer;
    }

    internal static unsafe byte P25ConvChannelGetAlert(CP25ConvChannel* h)
    {
        return *((byte*)h + 46);
    }

    internal static unsafe void P25ConvChannelSetAlert(CP25ConvChannel* h, byte alert)
    {
        *((byte*)h + 46) = alert;
    }

    internal static unsafe byte P25ConvChannelGetPowerMode(CP25ConvChannel* h)
    {
        return *((byte*)h + 47);
    }

    internal static unsafe void P25ConvChannelSetPowerMode(CP25ConvChannel* h, byte power)
    {
        *((byte*)h + 47) = power;
    }

    internal static unsafe byte P25ConvChannelGetPreamp(CP25ConvChannel* h)
    {
        return *((byte*)h + 48);
    }

    internal static unsafe void P25ConvChannelSetPreamp(CP25ConvChannel* h, byte preamp)
    {
        *((byte*)h + 48) = preamp;
    }

    /// <summary>
    /// Data power sits at offset 52, although it comes before the accessors for bytes 49, 50 and
    /// 51. The bytes 49 to 52 are contiguous, with data power last.
    /// </summary>
    internal static unsafe byte P25ConvChannelGetDataPower(CP25ConvChannel* h)
    {
        return *((byte*)h + 52);
    }

    internal static unsafe void P25ConvChannelSetDataPower(CP25ConvChannel* h, byte power)
    {
        *((byte*)h + 52) = power;
    }

    internal static unsafe byte P25ConvChannelGetDataBW(CP25ConvChannel* h)
    {
        return *((byte*)h + 49);
    }

    internal static unsafe void P25ConvChannelSetDataBW(CP25ConvChannel* h, byte bw)
    {
        *((byte*)h + 49) = bw;
    }

    internal static unsafe byte P25ConvChannelGetDataMode(CP25ConvChannel* h)
    {
        return *((byte*)h + 50);
    }

    internal static unsafe void P25ConvChannelSetDataMode(CP25ConvChannel* h, byte mode)
    {
        *((byte*)h + 50) = mode;
    }

    internal static unsafe byte P25ConvChannelGetVoiceMode(CP25ConvChannel* h)
    {
        return *((byte*)h + 51);
    }

    internal static unsafe void P25ConvChannelSetVoiceMode(CP25ConvChannel* h, byte mode)
    {
        *((byte*)h + 51) = mode;
    }

    /// <summary>
    /// Two-byte key at 60–61, then the select byte at 62. Offsets 53–59 and 63–67 are used by none
    /// of these channel accessors.
    /// </summary>
    internal static unsafe ushort P25ConvChannelGetAlgKey(CP25ConvChannel* h)
    {
        return *(ushort*)((byte*)h + 60);
    }

    internal static unsafe void P25ConvChannelSetAlgKey(CP25ConvChannel* h, ushort key)
    {
        *(ushort*)((byte*)h + 60) = key;
    }

    internal static unsafe byte P25ConvChannelGetSelect(CP25ConvChannel* h)
    {
        return *((byte*)h + 62);
    }

    internal static unsafe void P25ConvChannelSetSelect(CP25ConvChannel* h, byte sel)
    {
        *((byte*)h + 62) = sel;
    }

    /// <summary>
    /// Bytes 68 through 74 form a second run of independent single-byte settings.
    /// </summary>
    internal static unsafe byte P25ConvChannelGetRandomReg(CP25ConvChannel* h)
    {
        return *((byte*)h + 68);
    }

    internal static unsafe void P25ConvChannelSetRandomReg(CP25ConvChannel* h, byte val)
    {
        *((byte*)h + 68) = val;
    }

    internal static unsafe byte P25ConvChannelGetSDMMode(CP25ConvChannel* h)
    {
        return *((byte*)h + 69);
    }

    internal static unsafe void P25ConvChannelSetSDMMode(CP25ConvChannel* h, byte val)
    {
        *((byte*)h + 69) = val;
    }

    internal static unsafe byte P25ConvChannelGetForceSDM(CP25ConvChannel* h)
    {
        return *((byte*)h + 70);
    }

    internal static unsafe void P25ConvChannelSetForceSDM(CP25ConvChannel* h, byte val)
    {
        *((byte*)h + 70) = val;
    }

    internal static unsafe byte P25ConvChannelGetSimulcastMode(CP25ConvChannel* h)
    {
        return *((byte*)h + 71);
    }

    internal static unsafe void P25ConvChannelSetSimulcastMode(CP25ConvChannel* h, byte val)
    {
        *((byte*)h + 71) = val;
    }

    internal static unsafe byte P25ConvChannelGetPermWakeup(CP25ConvChannel* h)
    {
        return *((byte*)h + 72);
    }

    internal static unsafe void P25ConvChannelSetPermWakeup(CP25ConvChannel* h, byte val)
    {
        *((byte*)h + 72) = val;
    }

    internal static unsafe byte P25ConvChannelGetCustomTable(CP25ConvChannel* h)
    {
        return *((byte*)h + 73);
    }

    internal static unsafe void P25ConvChannelSetCustomTable(CP25ConvChannel* h, byte val)
    {
        *((byte*)h + 73) = val;
    }

    internal static unsafe byte P25ConvChannelGetCrevoxMode(CP25ConvChannel* h)
    {
        return *((byte*)h + 74);
    }

    internal static unsafe void P25ConvChannelSetCrevoxMode(CP25ConvChannel* h, byte val)
    {
        *((byte*)h + 74) = val;
    }

    /// <summary>
    /// Two full 32-bit ints at 76–79 and 80–83, read and written as signed values with no
    /// narrowing.
    /// </summary>
    internal static unsafe int P25ConvChannelGetUnitRegister(CP25ConvChannel* h)
    {
        return *(int*)((byte*)h + 76);
    }

    internal static unsafe void P25ConvChannelSetUnitRegister(CP25ConvChannel* h, int unitReg)
    {
        *(int*)((byte*)h + 76) = unitReg;
    }

    internal static unsafe int P25ConvChannelGetLinearSimulcast(CP25ConvChannel* h)
    {
        return *(int*)((byte*)h + 80);
    }

    internal static unsafe void P25ConvChannelSetLinearSimulcast(CP25ConvChannel* h, int linearSimulcast)
    {
        *(int*)((byte*)h + 80) = linearSimulcast;
    }

    /// <summary>
    /// Single byte at 84, directly after the int at 80–83 and before the steering byte at 85.
    /// </summary>
    internal static unsafe byte P25ConvChannelGetDataReg(CP25ConvChannel* h)
    {
        return *((byte*)h + 84);
    }

    internal static unsafe void P25ConvChannelSetDataReg(CP25ConvChannel* h, byte datareg)
    {
        *((byte*)h + 84) = datareg;
    }

    /// <summary>
    /// Reads the byte at 85 as unsigned, so the result is always between 0 and 255, while the
    /// setter stores through sbyte. Setting -1 stores the pattern 255 and reads back as 255, not
    /// -1. Setting 300 keeps only the low byte and reads back as 44.
    /// </summary>
    internal static unsafe int P25ConvChannelGetChannelSteering(CP25ConvChannel* h)
    {
        return *((byte*)h + 85);
    }

    /// <summary>
    /// The int is narrowed to sbyte, so everything above its low 8 bits is discarded before the
    /// store.
    /// </summary>
    internal static unsafe void P25ConvChannelSetChannelSteering(CP25ConvChannel* h, int channelSteering)
    {
        *((sbyte*)h + 85) = (sbyte)channelSteering;
    }

    /// <summary>
    /// Modulation mode is stored at offset 96, well apart from the byte at 85. The setter's
    /// parameter name has no bearing on which byte is written.
    /// </summary>
    internal static unsafe byte P25ConvChannelGetModulationMode(CP25ConvChannel* h)
    {
        return *((byte*)h + 96);
    }

    internal static unsafe void P25ConvChannelSetModulationMode(CP25ConvChannel* h, byte bNpspac)
    {
        *((byte*)h + 96) = bNpspac;
    }

    /// <summary>
    /// The set's four doubles sit at 40, 48, 56 and 64, eight bytes each. P25ConvSetAssign copies
    /// these same offsets directly.
    /// </summary>
    internal static unsafe double P25ConvSetGetGtgDownlink(CP25ConvSet* h)
    {
        return *(double*)((byte*)h + 40);
    }

    internal static unsafe void P25ConvSetSetGtgDownlink(CP25ConvSet* h, double freq)
    {
        *(double*)((byte*)h + 40) = freq;
    }

    internal static unsafe double P25ConvSetGetGtgUplink(CP25ConvSet* h)
    {
        return *(double*)((byte*)h + 48);
    }

    internal static unsafe void P25ConvSetSetGtgUplink(CP25ConvSet* h, double freq)
    {
        *(double*)((byte*)h + 48) = freq;
    }

    internal static unsafe double P25ConvSetGetWideDownlink(CP25ConvSet* h)
    {
        return *(double*)((byte*)h + 56);
    }

    internal static unsafe void P25ConvSetSetWideDownlink(CP25ConvSet* h, double freq)
    {
        *(double*)((byte*)h + 56) = freq;
    }

    internal static unsafe double P25ConvSetGetWideUplink(CP25ConvSet* h)
    {
        return *(double*)((byte*)h + 64);
    }

    internal static unsafe void P25ConvSetSetWideUplink(CP25ConvSet* h, double freq)
    {
        *(double*)((byte*)h + 64) = freq;
    }

    /// <summary>
    /// Copies n into h: the shared set part through chj, the four doubles at 40–64 directly, the
    /// slots at 72, 76 and 80 through chq, then 11 bytes at 84–94 in stores of 4, 4, 2 and 1 bytes,
    /// the pattern of VoteScanParamsAssign. Byte 95 is not written. Returns h.
    /// </summary>
    internal static unsafe CP25ConvSet* P25ConvSetAssign(CP25ConvSet* h, CP25ConvSet* n)
    {
        chj((CSet*)h, (CSet*)n);
        *(double*)((byte*)h + 40) = *(double*)((byte*)n + 40);
        *(double*)((byte*)h + 48) = *(double*)((byte*)n + 48);
        *(double*)((byte*)h + 56) = *(double*)((byte*)n + 56);
        *(double*)((byte*)h + 64) = *(double*)((byte*)n + 64);
        // Each of the slots at 72, 76 and 80 goes through chq separately, paired with the same
        // offset in n.
        chq((ATL.cb*)((byte*)h + 72), (ATL.cb*)((byte*)n + 72));
        chq((ATL.cb*)((byte*)h + 76), (ATL.cb*)((byte*)n + 76));
        chq((ATL.cb*)((byte*)h + 80), (ATL.cb*)((byte*)n + 80));
        *(int*)((byte*)h + 84) = *(int*)((byte*)n + 84);
        *(int*)((byte*)h + 84 + 4) = *(int*)((byte*)n + 84 + 4);
        *(ushort*)((byte*)h + 84 + 8) = *(ushort*)((byte*)n + 84 + 8);
        *((byte*)h + 84 + 10) = *((byte*)n + 84 + 10);
        return h;
    }

    /// <summary>
    /// Downlink at 8 and uplink at 16 match the trunk and P25 conventional channels, so the same
    /// double layout holds for all three channel kinds.
    /// </summary>
    internal static unsafe double ConvChannelGetDownlink(CConvChannel* h)
    {
        return *(double*)((byte*)h + 8);
    }

    internal static unsafe void ConvChannelSetDownlink(CConvChannel* h, double freq)
    {
        *(double*)((byte*)h + 8) = freq;
    }

    internal static unsafe double ConvChannelGetUplink(CConvChannel* h)
    {
        return *(double*)((byte*)h + 16);
    }

    internal static unsafe void ConvChannelSetUplink(CConvChannel* h, double freq)
    {
        *(double*)((byte*)h + 16) = freq;
    }

    /// <summary>
    /// Local and remote addresses are adjacent 2-byte fields at 32–33 and 34–35, followed by
    /// single-byte settings from 36 to 46.
    /// </summary>
    internal static unsafe ushort ConvChannelGetLocalAddr(CConvChannel* h)
    {
        return *(ushort*)((byte*)h + 32);
    }

    internal static unsafe void ConvChannelSetLocalAddr(CConvChannel* h, ushort addr)
    {
        *(ushort*)((byte*)h + 32) = addr;
    }

    internal static unsafe ushort ConvChannelGetRemoteAddr(CConvChannel* h)
    {
        return *(ushort*)((byte*)h + 34);
    }

    internal static unsafe void ConvChannelSetRemoteAddr(CConvChannel* h, ushort addr)
    {
        *(ushort*)((byte*)h + 34) = addr;
    }

    internal static unsafe byte ConvChannelGetCCT(CConvChannel* h)
    {
        return *((byte*)h + 36);
    }

    internal static unsafe void ConvChannelSetCCT(CConvChannel* h, byte cct)
    {
        *((byte*)h + 36) = cct;
    }

    internal static unsafe byte ConvChannelGetScan(CConvChannel* h)
    {
        return *((byte*)h + 37);
    }

    internal static unsafe void ConvChannelSetScan(CConvChannel* h, byte scan)
    {
        *((byte*)h + 37) = scan;
    }

    internal static unsafe byte ConvChannelGetLight(CConvChannel* h)
    {
        return *((byte*)h + 38);
    }

    internal static unsafe void ConvChannelSetLight(CConvChannel* h, byte light)
    {
        *((byte*)h + 38) = light;
    }

    internal static unsafe byte ConvChannelGetAlert(CConvChannel* h)
    {
        return *((byte*)h + 39);
    }

    internal static unsafe void ConvChannelSetAlert(CConvChannel* h, byte alert)
    {
        *((byte*)h + 39) = alert;
    }

    internal static unsafe byte ConvChannelGetPower(CConvChannel* h)
    {
        return *((byte*)h + 40);
    }

    internal static unsafe void ConvChannelSetPower(CConvChannel* h, byte power)
    {
        *((byte*)h + 40) = power;
    }

    internal static unsafe byte ConvChannelGetTXBusy(CConvChannel* h)
    {
        return *((byte*)h + 41);
    }

    internal static unsafe void ConvChannelSetTXBusy(CConvChannel* h, byte txBusy)
    {
        *((byte*)h + 41) = txBusy;
    }

    internal static unsafe byte ConvChannelGetDataPower(CConvChannel* h)
    {
        return *((byte*)h + 42);
    }

    internal static unsafe void ConvChannelSetDataPower(CConvChannel* h, byte power)
    {
        *((byte*)h + 42) = power;
    }

    internal static unsafe byte ConvChannelGetPreamp(CConvChannel* h)
    {
        return *((byte*)h + 43);
    }

    internal static unsafe void ConvChannelSetPreamp(CConvChannel* h, byte preAmp)
    {
        *((byte*)h + 43) = preAmp;
    }

    /// <summary>
    /// The STE switch at 44 and the STE receive byte at 45 are separate, and writing one leaves the
    /// other unchanged.
    /// </summary>
    internal static unsafe byte ConvChannelGetSTESW(CConvChannel* h)
    {
        return *((byte*)h + 44);
    }

    internal static unsafe void ConvChannelSetSTESW(CConvChannel* h, byte ste)
    {
        *((byte*)h + 44) = ste;
    }

    internal static unsafe byte ConvChannelGetSTERX(CConvChannel* h)
    {
        return *((byte*)h + 45);
    }

    internal static unsafe void ConvChannelSetSTERX(CConvChannel* h, byte ste_rx)
    {
        *((byte*)h + 45) = ste_rx;
    }

    internal static unsafe byte ConvChannelGetT99(CConvChannel* h)
    {
        return *((byte*)h + 46);
    }

    internal static unsafe void ConvChannelSetT99(CConvChannel* h, byte t99)
    {
        *((byte*)h + 46) = t99;
    }

    /// <summary>
    /// Key table at 48–49. Byte 50 is not touched, and the no-STE flag follows at 51.
    /// </summary>
    internal static unsafe ushort ConvChannelGetAlgKeyTable(CConvChannel* h)
    {
        return *(ushort*)((byte*)h + 48);
    }

    internal static unsafe void ConvChannelSetAlgKeyTable(CConvChannel* h, ushort table)
    {
        *(ushort*)((byte*)h + 48) = table;
    }

    internal static unsafe byte ConvChannelGetNoSTE(CConvChannel* h)
    {
        return *((byte*)h + 51);
    }

    internal static unsafe void ConvChannelSetNoSTE(CConvChannel* h, byte ste)
    {
        *((byte*)h + 51) = ste;
    }

    internal static unsafe byte ConvChannelGetCompGrp(CConvChannel* h)
    {
        return *((byte*)h + 52);
    }

    internal static unsafe void ConvChannelSetCompGrp(CConvChannel* h, byte cg)
    {
        *((byte*)h + 52) = cg;
    }

    /// <summary>
    /// Send address is 2 bytes at 54–55, after the comp group byte at 52. Byte 53 is used by none
    /// of these accessors.
    /// </summary>
    internal static unsafe ushort ConvChannelGetSendAddr(CConvChannel* h)
    {
        return *(ushort*)((byte*)h + 54);
    }

    internal static unsafe void ConvChannelSetSendAddr(CConvChannel* h, ushort send)
    {
        *(ushort*)((byte*)h + 54) = send;
    }

    /// <summary>
    /// Super group at 56 and group at 57 are independent bytes.
    /// </summary>
    internal static unsafe byte ConvChannelGetSuperGroup(CConvChannel* h)
    {
        return *((byte*)h + 56);
    }

    internal static unsafe void ConvChannelSetSuperGroup(CConvChannel* h, byte superGrp)
    {
        *((byte*)h + 56) = superGrp;
    }

    internal static unsafe byte ConvChannelGetGroup(CConvChannel* h)
    {
        return *((byte*)h + 57);
    }

    internal static unsafe void ConvChannelSetGroup(CConvChannel* h, byte grp)
    {
        *((byte*)h + 57) = grp;
    }

    internal static unsafe byte ConvChannelGetQuickCall(CConvChannel* h)
    {
        return *((byte*)h + 58);
    }

    internal static unsafe void ConvChannelSetQuickCall(CConvChannel* h, byte quickCall)
    {
        *((byte*)h + 58) = quickCall;
    }

    internal static unsafe byte ConvChannelGetInd(CConvChannel* h)
    {
        return *((byte*)h + 59);
    }

    internal static unsafe void ConvChannelSetInd(CConvChannel* h, byte indv)
    {
        *((byte*)h + 59) = indv;
    }

    internal static unsafe byte ConvChannelGetOS(CConvChannel* h)
    {
        return *((byte*)h + 60);
    }

    internal static unsafe void ConvChannelSetOS(CConvChannel* h, byte os)
    {
        *((byte*)h + 60) = os;
    }

    /// <summary>
    /// The OS byte at 60 and the 2-byte shift at 62–63 are separate, so writing the shift never
    /// changes the OS byte.
    /// </summary>
    internal static unsafe ushort ConvChannelGetOSShift(CConvChannel* h)
    {
        return *(ushort*)((byte*)h + 62);
    }

    internal static unsafe void ConvChannelSetOSShift(CConvChannel* h, ushort oscShift)
    {
        *(ushort*)((byte*)h + 62) = oscShift;
    }

    /// <summary>
    /// Key at 64–65, with the encryption mode byte directly after it at 66.
    /// </summary>
    internal static unsafe ushort ConvChannelGetAlgKey(CConvChannel* h)
    {
        return *(ushort*)((byte*)h + 64);
    }

    internal static unsafe void ConvChannelSetAlgKey(CConvChannel* h, ushort key)
    {
        *(ushort*)((byte*)h + 64) = key;
    }

    /// <summary>
    /// Reads the byte at 66, just past the 2-byte key, so a key write at 64 never overlaps it.
    /// </summary>
    internal static unsafe byte ConvChannelGetEncMode(CConvChannel* h)
    {
        return *((byte*)h + 66);
    }
}
