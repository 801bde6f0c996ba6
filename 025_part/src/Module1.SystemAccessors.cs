/*
 * Reads and writes fields of unmanaged channel, set, call, system and trunk-system objects by
 * casting the pointer h to byte* and adding a fixed offset. Most methods come in pairs, a getter
 * and a setter on the same offset and width, so both halves of a pair must change together if a
 * layout moves. The copy helpers (bar, bbh, bcg, bcp, bcy, bdl, bdm) transfer fields from a source
 * object n, fr or pwr into h and return h. No method checks h for null, and nothing bounds-checks
 * an offset, so a wrong pointer or layout corrupts memory silently.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using global::Microsoft.VisualC;
using global::ATL;
using MobileService.BaseStation.XG100;
using System.Runtime.Remoting;
using MobileService.ConventionalSystem;
using MobileService.SystemObjects;
using MobileService.SpecialCall;
using MobileService;
using MobileService.Profile;
using MobileService.XG100;


internal partial class Module1
{
	/// <summary>
	/// Stores t99Cg as the single byte at offset 66 of the channel. The one-byte accessors that
	/// follow cover offsets 67, 69 to 96, 105, 107 and 108. Each getter reads one byte and each
	/// setter overwrites one byte, with no range check on the value.
	/// </summary>
	internal unsafe static void awm(CConvChannel* h, byte t99Cg)
	{
		*((byte*)h + 66) = t99Cg;
	}

	internal unsafe static byte awn(CConvChannel* h)
	{
		return *((byte*)h + 67);
	}

	internal unsafe static void awo(CConvChannel* h, byte bw)
	{
		*((byte*)h + 67) = bw;
	}

	/// <summary>
	/// Offset 68 is skipped: after 67 the next channel byte these helpers touch is 69, so 68 keeps
	/// whatever the object already held.
	/// </summary>
	internal unsafe static byte awp(CConvChannel* h)
	{
		return *((byte*)h + 69);
	}

	internal unsafe static void awq(CConvChannel* h, byte osc)
	{
		*((byte*)h + 69) = osc;
	}

	internal unsafe static byte awr(CConvChannel* h)
	{
		return *((byte*)h + 70);
	}

	internal unsafe static void aws(CConvChannel* h, byte dtmf)
	{
		*((byte*)h + 70) = dtmf;
	}

	internal unsafe static byte awt(CConvChannel* h)
	{
		return *((byte*)h + 71);
	}

	internal unsafe static void awu(CConvChannel* h, byte tone)
	{
		*((byte*)h + 71) = tone;
	}

	/// <summary>
	/// Each getter returns the raw byte, so any value from 0 to 255 comes back unchanged. A setter
	/// given 0 stores 0; nothing here treats zero specially.
	/// </summary>
	internal unsafe static byte awv(CConvChannel* h)
	{
		return *((byte*)h + 72);
	}

	internal unsafe static void aww(CConvChannel* h, byte mess)
	{
		*((byte*)h + 72) = mess;
	}

	internal unsafe static byte awx(CConvChannel* h)
	{
		return *((byte*)h + 73);
	}

	internal unsafe static void awy(CConvChannel* h, byte icall)
	{
		*((byte*)h + 73) = icall;
	}

	internal unsafe static byte awz(CConvChannel* h)
	{
		return *((byte*)h + 74);
	}

	internal unsafe static void axa(CConvChannel* h, byte call)
	{
		*((byte*)h + 74) = call;
	}

	internal unsafe static byte axb(CConvChannel* h)
	{
		return *((byte*)h + 75);
	}

	internal unsafe static void axc(CConvChannel* h, byte call)
	{
		*((byte*)h + 75) = call;
	}

	internal unsafe static byte axd(CConvChannel* h)
	{
		return *((byte*)h + 76);
	}

	internal unsafe static void axe(CConvChannel* h, byte call)
	{
		*((byte*)h + 76) = call;
	}

	internal unsafe static byte axf(CConvChannel* h)
	{
		return *((byte*)h + 77);
	}

	internal unsafe static void axg(CConvChannel* h, byte rad)
	{
		*((byte*)h + 77) = rad;
	}

	internal unsafe static byte axh(CConvChannel* h)
	{
		return *((byte*)h + 78);
	}

	internal unsafe static void axi(CConvChannel* h, byte rad)
	{
		*((byte*)h + 78) = rad;
	}

	internal unsafe static byte axj(CConvChannel* h)
	{
		return *((byte*)h + 79);
	}

	internal unsafe static void axk(CConvChannel* h, byte reset)
	{
		*((byte*)h + 79) = reset;
	}

	internal unsafe static byte axl(CConvChannel* h)
	{
		return *((byte*)h + 80);
	}

	internal unsafe static void axm(CConvChannel* h, byte rep)
	{
		*((byte*)h + 80) = rep;
	}

	internal unsafe static byte axn(CConvChannel* h)
	{
		return *((byte*)h + 81);
	}

	internal unsafe static void axo(CConvChannel* h, byte inv)
	{
		*((byte*)h + 81) = inv;
	}

	internal unsafe static byte axp(CConvChannel* h)
	{
		return *((byte*)h + 82);
	}

	internal unsafe static void axq(CConvChannel* h, byte inv)
	{
		*((byte*)h + 82) = inv;
	}

	internal unsafe static byte axr(CConvChannel* h)
	{
		return *((byte*)h + 83);
	}

	internal unsafe static void axs(CConvChannel* h, byte os)
	{
		*((byte*)h + 83) = os;
	}

	internal unsafe static byte axt(CConvChannel* h)
	{
		return *((byte*)h + 84);
	}

	internal unsafe static void axu(CConvChannel* h, byte sig)
	{
		*((byte*)h + 84) = sig;
	}

	internal unsafe static byte axv(CConvChannel* h)
	{
		return *((byte*)h + 85);
	}

	internal unsafe static void axw(CConvChannel* h, byte bT99AndCg)
	{
		*((byte*)h + 85) = bT99AndCg;
	}

	internal unsafe static byte axx(CConvChannel* h)
	{
		return *((byte*)h + 86);
	}

	internal unsafe static void axy(CConvChannel* h, byte bOsShift)
	{
		*((byte*)h + 86) = bOsShift;
	}

	internal unsafe static byte axz(CConvChannel* h)
	{
		return *((byte*)h + 87);
	}

	internal unsafe static void aya(CConvChannel* h, byte bOsShift)
	{
		*((byte*)h + 87) = bOsShift;
	}

	internal unsafe static byte ayb(CConvChannel* h)
	{
		return *((byte*)h + 88);
	}

	internal unsafe static void ayc(CConvChannel* h, byte bPower)
	{
		*((byte*)h + 88) = bPower;
	}

	internal unsafe static byte ayd(CConvChannel* h)
	{
		return *((byte*)h + 89);
	}

	internal unsafe static void aye(CConvChannel* h, byte bPower)
	{
		*((byte*)h + 89) = bPower;
	}

	internal unsafe static byte ayf(CConvChannel* h)
	{
		return *((byte*)h + 90);
	}

	internal unsafe static void ayg(CConvChannel* h, byte bBusy)
	{
		*((byte*)h + 90) = bBusy;
	}

	internal unsafe static byte ayh(CConvChannel* h)
	{
		return *((byte*)h + 91);
	}

	internal unsafe static void ayi(CConvChannel* h, byte bInj)
	{
		*((byte*)h + 91) = bInj;
	}

	internal unsafe static byte ayj(CConvChannel* h)
	{
		return *((byte*)h + 92);
	}

	internal unsafe static void ayk(CConvChannel* h, byte bSquelch)
	{
		*((byte*)h + 92) = bSquelch;
	}

	internal unsafe static byte ayl(CConvChannel* h)
	{
		return *((byte*)h + 93);
	}

	internal unsafe static void aym(CConvChannel* h, byte bNpspac)
	{
		*((byte*)h + 93) = bNpspac;
	}

	internal unsafe static byte ayn(CConvChannel* h)
	{
		return *((byte*)h + 94);
	}

	internal unsafe static void ayo(CConvChannel* h, byte enable)
	{
		*((byte*)h + 94) = enable;
	}

	/// <summary>
	/// Breaks the ascending order: this pair works on offset 108, while the pairs just before and
	/// after it use 94 and 95.
	/// </summary>
	internal unsafe static byte ayp(CConvChannel* h)
	{
		return *((byte*)h + 108);
	}

	internal unsafe static void ayq(CConvChannel* h, byte enable)
	{
		*((byte*)h + 108) = enable;
	}

	internal unsafe static byte ayr(CConvChannel* h)
	{
		return *((byte*)h + 95);
	}

	internal unsafe static void ays(CConvChannel* h, byte sel)
	{
		*((byte*)h + 95) = sel;
	}

	internal unsafe static byte ayt(CConvChannel* h)
	{
		return *((byte*)h + 96);
	}

	internal unsafe static void ayu(CConvChannel* h, byte ta)
	{
		*((byte*)h + 96) = ta;
	}

	/// <summary>
	/// Offsets 105 and 107 are separate single bytes. No helper here reads or writes channel
	/// offsets 97 to 104 or 106.
	/// </summary>
	internal unsafe static byte ayx(CConvChannel* h)
	{
		return *((byte*)h + 105);
	}

	internal unsafe static void ayy(CConvChannel* h, byte val)
	{
		*((byte*)h + 105) = val;
	}

	internal unsafe static byte ayz(CConvChannel* h)
	{
		return *((byte*)h + 107);
	}

	internal unsafe static void aza(CConvChannel* h, byte val)
	{
		*((byte*)h + 107) = val;
	}

	/// <summary>
	/// Reads the eight bytes at offset 40 as a double. The four double fields sit back to back at
	/// 40, 48, 56 and 64, so each slot is exactly eight bytes and the setters must keep that width
	/// or they overwrite the neighbouring field.
	/// </summary>
	internal unsafe static double azg(CConvSet* h)
	{
		return *(double*)((byte*)h + 40);
	}

	internal unsafe static void azh(CConvSet* h, double freq)
	{
		*(double*)((byte*)h + 40) = freq;
	}

	internal unsafe static double azi(CConvSet* h)
	{
		return *(double*)((byte*)h + 48);
	}

	internal unsafe static void azj(CConvSet* h, double freq)
	{
		*(double*)((byte*)h + 48) = freq;
	}

	internal unsafe static double azk(CConvSet* h)
	{
		return *(double*)((byte*)h + 56);
	}

	internal unsafe static void azl(CConvSet* h, double freq)
	{
		*(double*)((byte*)h + 56) = freq;
	}

	internal unsafe static double azm(CConvSet* h)
	{
		return *(double*)((byte*)h + 64);
	}

	internal unsafe static void azn(CConvSet* h, double freq)
	{
		*(double*)((byte*)h + 64) = freq;
	}

	/// <summary>
	/// One-byte set fields occupy offsets 92 to 97, directly after the five four-byte slots that
	/// bar hands to chq. Two-byte fields follow at 98 and 100.
	/// </summary>
	internal unsafe static byte azy(CConvSet* h)
	{
		return *((byte*)h + 92);
	}

	internal unsafe static void azz(CConvSet* h, byte dtmf)
	{
		*((byte*)h + 92) = dtmf;
	}

	internal unsafe static byte baa(CConvSet* h)
	{
		return *((byte*)h + 93);
	}

	internal unsafe static void bab(CConvSet* h, byte t99wcg)
	{
		*((byte*)h + 93) = t99wcg;
	}

	internal unsafe static byte bac(CConvSet* h)
	{
		return *((byte*)h + 94);
	}

	internal unsafe static void bad(CConvSet* h, byte t99Super)
	{
		*((byte*)h + 94) = t99Super;
	}

	internal unsafe static byte bae(CConvSet* h)
	{
		return *((byte*)h + 95);
	}

	internal unsafe static void baf(CConvSet* h, byte t99Grp)
	{
		*((byte*)h + 95) = t99Grp;
	}

	internal unsafe static byte bag(CConvSet* h)
	{
		return *((byte*)h + 96);
	}

	internal unsafe static void bah(CConvSet* h, byte t99IndvDec)
	{
		*((byte*)h + 96) = t99IndvDec;
	}

	internal unsafe static byte bai(CConvSet* h)
	{
		return *((byte*)h + 97);
	}

	internal unsafe static void baj(CConvSet* h, byte t99QuickCall)
	{
		*((byte*)h + 97) = t99QuickCall;
	}

	/// <summary>
	/// Reads offset 98 as an unsigned 16-bit value, so results range from 0 to 65535. The bytes at
	/// 98 and 99 together form this one field.
	/// </summary>
	internal unsafe static ushort bak(CConvSet* h)
	{
		return *(ushort*)((byte*)h + 98);
	}

	internal unsafe static void bal(CConvSet* h, ushort toneSet)
	{
		*(ushort*)((byte*)h + 98) = toneSet;
	}

	internal unsafe static ushort bam(CConvSet* h)
	{
		return *(ushort*)((byte*)h + 100);
	}

	internal unsafe static void ban(CConvSet* h, ushort cct)
	{
		*(ushort*)((byte*)h + 100) = cct;
	}

	/// <summary>
	/// Copies n into h field by field and returns h. The copy spans the double fields, the slots at
	/// 72 to 88, the bytes 92 to 97, the ushorts at 98, 100 and 112, the ints at 104 and 108, and
	/// the byte at 114.
	/// </summary>
	internal unsafe static CConvSet* bar(CConvSet* h, CConvSet* n)
	{
		// chj receives both pointers recast as CSet* before any field from offset 40 upward is
		// touched, so whatever it writes below offset 40 is in place before the remaining fields
		// are copied.
		chj((CSet*)h, (CSet*)n);
		*(double*)((byte*)h + 40) = *(double*)((byte*)n + 40);
		*(double*)((byte*)h + 48) = *(double*)((byte*)n + 48);
		*(double*)((byte*)h + 56) = *(double*)((byte*)n + 56);
		*(double*)((byte*)h + 64) = *(double*)((byte*)n + 64);
		// These five slots, four bytes apart at 72, 76, 80, 84 and 88, are passed pairwise to chq
		// instead of being copied with a plain store like the fields around them.
		chq((cb*)((byte*)h + 72), (cb*)((byte*)n + 72));
		chq((cb*)((byte*)h + 76), (cb*)((byte*)n + 76));
		chq((cb*)((byte*)h + 80), (cb*)((byte*)n + 80));
		chq((cb*)((byte*)h + 84), (cb*)((byte*)n + 84));
		chq((cb*)((byte*)h + 88), (cb*)((byte*)n + 88));
		*((byte*)h + 92) = *((byte*)n + 92);
		*((byte*)h + 93) = *((byte*)n + 93);
		*((byte*)h + 94) = *((byte*)n + 94);
		*((byte*)h + 95) = *((byte*)n + 95);
		*((byte*)h + 96) = *((byte*)n + 96);
		*((byte*)h + 97) = *((byte*)n + 97);
		*(ushort*)((byte*)h + 98) = *(ushort*)((byte*)n + 98);
		*(ushort*)((byte*)h + 100) = *(ushort*)((byte*)n + 100);
		*(int*)((byte*)h + 104) = *(int*)((byte*)n + 104);
		*(int*)((byte*)h + 108) = *(int*)((byte*)n + 108);
		*(ushort*)((byte*)h + 112) = *(ushort*)((byte*)n + 112);
		*((byte*)h + 114) = *((byte*)n + 114);
		// Returns the destination, not the source, so calls can nest: bar(a, bar(b, c)) first
		// copies c into b, then copies that b into a.
		return h;
	}

	/// <summary>
	/// Call fields on this type are a ushort at offset 16 and single bytes at 18 and 19. Together
	/// they fill bytes 16 to 19 with no gap.
	/// </summary>
	internal unsafe static ushort bay(CPhoneCall* h)
	{
		return *(ushort*)((byte*)h + 16);
	}

	internal unsafe static void baz(CPhoneCall* h, ushort disp)
	{
		*(ushort*)((byte*)h + 16) = disp;
	}

	internal unsafe static byte bba(CPhoneCall* h)
	{
		return *((byte*)h + 18);
	}

	internal unsafe static void bbb(CPhoneCall* h, byte digital)
	{
		*((byte*)h + 18) = digital;
	}

	internal unsafe static byte bbc(CPhoneCall* h)
	{
		return *((byte*)h + 19);
	}

	internal unsafe static void bbd(CPhoneCall* h, byte enc)
	{
		*((byte*)h + 19) = enc;
	}

	/// <summary>
	/// Returns the constant 1 without reading h, so the result is the same for any pointer,
	/// including null.
	/// </summary>
	internal unsafe static int bbf(CPhoneSet* h)
	{
		return 1;
	}

	/// <summary>
	/// Copies only through chj with both pointers recast as CSet*; no field of its own is copied
	/// here. Returns h so calls can chain the way bar's do.
	/// </summary>
	internal unsafe static CPhoneSet* bbh(CPhoneSet* h, CPhoneSet* n)
	{
		chj((CSet*)h, (CSet*)n);
		return h;
	}

	/// <summary>
	/// Fields on this type are ushorts at 8, 10 and 12, a byte at 14, a uint at 16 and ints at 24
	/// and 28. No helper here touches offsets 15 or 20 to 23.
	/// </summary>
	internal unsafe static ushort bbk(CICall* h)
	{
		return *(ushort*)((byte*)h + 8);
	}

	internal unsafe static void bbl(CICall* h, ushort lid)
	{
		*(ushort*)((byte*)h + 8) = lid;
	}

	internal unsafe static ushort bbm(CICall* h)
	{
		return *(ushort*)((byte*)h + 10);
	}

	internal unsafe static void bbn(CICall* h, ushort disp)
	{
		*(ushort*)((byte*)h + 10) = disp;
	}

	internal unsafe static ushort bbo(CICall* h)
	{
		return *(ushort*)((byte*)h + 12);
	}

	internal unsafe static void bbp(CICall* h, ushort type)
	{
		*(ushort*)((byte*)h + 12) = type;
	}

	internal unsafe static byte bbq(CICall* h)
	{
		return *((byte*)h + 14);
	}

	internal unsafe static void bbr(CICall* h, byte digital)
	{
		*((byte*)h + 14) = digital;
	}

	/// <summary>
	/// Reads the four bytes at offset 16 as an int and casts the result to uint, which keeps the
	/// bit pattern. For example, a stored -1 comes back as 4294967295, and bbt writing 4294967295
	/// stores the same bits as -1.
	/// </summary>
	internal unsafe static uint bbs(CICall* h)
	{
		return (uint)(*(int*)((byte*)h + 16));
	}

	internal unsafe static void bbt(CICall* h, uint lid)
	{
		*(int*)((byte*)h + 16) = (int)lid;
	}

	internal unsafe static int bbw(CICall* h)
	{
		return *(int*)((byte*)h + 24);
	}

	internal unsafe static void bbx(CICall* h, int enc)
	{
		*(int*)((byte*)h + 24) = enc;
	}

	internal unsafe static int bby(CICall* h)
	{
		return *(int*)((byte*)h + 28);
	}

	internal unsafe static void bbz(CICall* h, int ac)
	{
		*(int*)((byte*)h + 28) = ac;
	}

	/// <summary>
	/// Returns the constant 1 without reading h, matching bbf for the phone set.
	/// </summary>
	internal unsafe static int bcd(CICallSet* h)
	{
		return 1;
	}

	/// <summary>
	/// Like bbh: copies only through chj on the CSet* view and returns h.
	/// </summary>
	internal unsafe static CICallSet* bcg(CICallSet* h, CICallSet* n)
	{
		chj((CSet*)h, (CSet*)n);
		return h;
	}

	/// <summary>
	/// After chj, copies the two ushorts at offsets 40 and 42 from n. Returns h so calls can chain.
	/// </summary>
	internal unsafe static CSpCallSet* bcp(CSpCallSet* h, CSpCallSet* n)
	{
		chj((CSet*)h, (CSet*)n);
		*(ushort*)((byte*)h + 40) = *(ushort*)((byte*)n + 40);
		*(ushort*)((byte*)h + 42) = *(ushort*)((byte*)n + 42);
		return h;
	}

	/// <summary>
	/// Copies only through chj on the CSet* view and returns h; no special-call fields from this
	/// type are copied here.
	/// </summary>
	internal unsafe static CGmcSpCallSet* bcy(CGmcSpCallSet* h, CGmcSpCallSet* n)
	{
		chj((CSet*)h, (CSet*)n);
		return h;
	}

	internal unsafe static void bdc(CSerial* h)
	{
	}

	internal unsafe static void bdd(CSerial* h, CSerial* objectSrc)
	{
	}

	internal unsafe static void bde(CSerial* h)
	{
	}

	/// <summary>
	/// Passes h to delete only when bit 0 of n is set, and returns the same address in every case.
	/// With n = 1 or 3, h is deleted and the returned pointer must not be dereferenced; with n = 0
	/// or 2, h is untouched.
	/// </summary>
	internal unsafe static void* bdf(CSerial* h, uint n)
	{
		if ((n & 1) != 0)
			delete((void*)h);
		return (void*)h;
	}

	/// <summary>
	/// The four range values are ints at offsets 0, 4, 8 and 12, each returned as uint with its
	/// bits unchanged. The getters run in the order 4, 0, 12, 8, not by ascending offset.
	/// </summary>
	internal unsafe static uint bdh(CRadioFreqRange* h)
	{
		return (uint)(*(int*)((byte*)h + 4));
	}

	internal unsafe static uint bdi(CRadioFreqRange* h)
	{
		return (uint)(*(int*)h);
	}

	internal unsafe static uint bdj(CRadioFreqRange* h)
	{
		return (uint)(*(int*)((byte*)h + 12));
	}

	internal unsafe static uint bdk(CRadioFreqRange* h)
	{
		return (uint)(*(int*)((byte*)h + 8));
	}

	/// <summary>
	/// Copies all four ints from fr in the same 4, 0, 12, 8 order the getters use. Returns h, so
	/// the copy can be chained; when h and fr are the same object, every int is simply rewritten
	/// with itself.
	/// </summary>
	internal unsafe static CRadioFreqRange* bdl(CRadioFreqRange* h, CRadioFreqRange* fr)
	{
		*(int*)((byte*)h + 4) = *(int*)((byte*)fr + 4);
		*(int*)h = *(int*)fr;
		*(int*)((byte*)h + 12) = *(int*)((byte*)fr + 12);
		*(int*)((byte*)h + 8) = *(int*)((byte*)fr + 8);
		return h;
	}

	/// <summary>
	/// Copies exactly the eight bytes at offsets 0 to 7 of pwr into h, one at a time, and returns
	/// h. Nothing beyond byte 7 is transferred.
	/// </summary>
	internal unsafe static MultibandPwrSettings* bdm(MultibandPwrSettings* h, MultibandPwrSettings* pwr)
	{
		*(byte*)h = *(byte*)pwr;
		*((byte*)h + 1) = *((byte*)pwr + 1);
		*((byte*)h + 2) = *((byte*)pwr + 2);
		*((byte*)h + 3) = *((byte*)pwr + 3);
		*((byte*)h + 4) = *((byte*)pwr + 4);
		*((byte*)h + 5) = *((byte*)pwr + 5);
		*((byte*)h + 6) = *((byte*)pwr + 6);
		*((byte*)h + 7) = *((byte*)pwr + 7);
		return h;
	}

	/// <summary>
	/// Reads offset 12 as an unsigned byte and casts it to SystemType, so the result is always a
	/// value from 0 to 255.
	/// </summary>
	internal unsafe static SystemType bdp(CSystem* h)
	{
		return (SystemType)(*((byte*)h + 12));
	}

	/// <summary>
	/// Writes the low eight bits of the enum value through an sbyte cast, which truncates in the
	/// default unchecked context. Values from 0 to 255 round-trip through bdp: 200 is stored as
	/// bits 0xC8 and read back as 200. A value of -1 reads back as 255, and 256 reads back as 0.
	/// </summary>
	internal unsafe static void bdq(CSystem* h, SystemType type)
	{
		*(sbyte*)((byte*)h + 12) = (sbyte)((int)type);
	}

	/// <summary>
	/// System fields include ushorts at 14, 20, 22, 24, 34, 40, 42 and 68, bytes at 16 to 18, 26 to
	/// 32 and 44 to 47, and a uint at 72. The two banded byte tables sit at 48 to 63.
	/// </summary>
	internal unsafe static ushort bdr(CSystem* h)
	{
		return *(ushort*)((byte*)h + 14);
	}

	internal unsafe static void bds(CSystem* h, ushort powerLevel)
	{
		*(ushort*)((byte*)h + 14) = powerLevel;
	}

	internal unsafe static byte bdt(CSystem* h)
	{
		return *((byte*)h + 16);
	}

	internal unsafe static void bdu(CSystem* h, byte backlight)
	{
		*((byte*)h + 16) = backlight;
	}

	internal unsafe static byte bdv(CSystem* h)
	{
		return *((byte*)h + 17);
	}

	internal unsafe static void bdw(CSystem* h, byte alertTones)
	{
		*((byte*)h + 17) = alertTones;
	}

	internal unsafe static byte bdx(CSystem* h)
	{
		return *((byte*)h + 18);
	}

	internal unsafe static void bdy(CSystem* h, byte applyToAllP25Sys)
	{
		*((byte*)h + 18) = applyToAllP25Sys;
	}

	internal unsafe static ushort bdz(CSystem* h)
	{
		return *(ushort*)((byte*)h + 20);
	}

	internal unsafe static void bea(CSystem* h, ushort typ)
	{
		*(ushort*)((byte*)h + 20) = typ;
	}

	internal unsafe static ushort beb(CSystem* h)
	{
		return *(ushort*)((byte*)h + 22);
	}

	internal unsafe static void bec(CSystem* h, ushort v)
	{
		*(ushort*)((byte*)h + 22) = v;
	}

	internal unsafe static ushort bed(CSystem* h)
	{
		return *(ushort*)((byte*)h + 24);
	}

	internal unsafe static void bee(CSystem* h, ushort bank)
	{
		*(ushort*)((byte*)h + 24) = bank;
	}

	internal unsafe static byte bef(CSystem* h)
	{
		return *((byte*)h + 26);
	}

	internal unsafe static void beg(CSystem* h, byte button)
	{
		*((byte*)h + 26) = button;
	}

	internal unsafe static byte beh(CSystem* h)
	{
		return *((byte*)h + 27);
	}

	internal unsafe static void bei(CSystem* h, byte button)
	{
		*((byte*)h + 27) = button;
	}

	internal unsafe static byte bej(CSystem* h)
	{
		return *((byte*)h + 28);
	}

	internal unsafe static void bek(CSystem* h, byte button)
	{
		*((byte*)h + 28) = button;
	}

	internal unsafe static byte bel(CSystem* h)
	{
		return *((byte*)h + 29);
	}

	internal unsafe static void bem(CSystem* h, byte button)
	{
		*((byte*)h + 29) = button;
	}

	internal unsafe static byte ben(CSystem* h)
	{
		return *((byte*)h + 30);
	}

	internal unsafe static void beo(CSystem* h, byte button)
	{
		*((byte*)h + 30) = button;
	}

	internal unsafe static byte bep(CSystem* h)
	{
		return *((byte*)h + 31);
	}

	internal unsafe static void beq(CSystem* h, byte button)
	{
		*((byte*)h + 31) = button;
	}

	internal unsafe static byte ber(CSystem* h)
	{
		return *((byte*)h + 32);
	}

	internal unsafe static void bes(CSystem* h, byte button)
	{
		*((byte*)h + 32) = button;
	}

	internal unsafe static ushort bet(CSystem* h)
	{
		return *(ushort*)((byte*)h + 34);
	}

	internal unsafe static void beu(CSystem* h, ushort wSsk)
	{
		*(ushort*)((byte*)h + 34) = wSsk;
	}

	internal unsafe static ushort bex(CSystem* h)
	{
		return *(ushort*)((byte*)h + 40);
	}

	internal unsafe static void bey(CSystem* h, ushort vm)
	{
		*(ushort*)((byte*)h + 40) = vm;
	}

	internal unsafe static ushort bez(CSystem* h)
	{
		return *(ushort*)((byte*)h + 42);
	}

	internal unsafe static void bfa(CSystem* h, ushort key)
	{
		*(ushort*)((byte*)h + 42) = key;
	}

	internal unsafe static byte bfb(CSystem* h)
	{
		return *((byte*)h + 44);
	}

	internal unsafe static void bfc(CSystem* h, byte val)
	{
		*((byte*)h + 44) = val;
	}

	internal unsafe static byte bfd(CSystem* h)
	{
		return *((byte*)h + 45);
	}

	internal unsafe static void bfe(CSystem* h, byte val)
	{
		*((byte*)h + 45) = val;
	}

	internal unsafe static byte bff(CSystem* h)
	{
		return *((byte*)h + 46);
	}

	internal unsafe static void bfg(CSystem* h, byte val)
	{
		*((byte*)h + 46) = val;
	}

	internal unsafe static byte bfh(CSystem* h)
	{
		return *((byte*)h + 47);
	}

	internal unsafe static void bfi(CSystem* h, byte val)
	{
		*((byte*)h + 47) = val;
	}

	internal unsafe static ushort bfj(CSystem* h)
	{
		return *(ushort*)((byte*)h + 68);
	}

	internal unsafe static void bfk(CSystem* h, ushort pn)
	{
		*(ushort*)((byte*)h + 68) = pn;
	}

	/// <summary>
	/// Returns the int at offset 72 as uint with the same bits. bfm stores an address such as
	/// 4294967295 as the int -1.
	/// </summary>
	internal unsafe static uint bfl(CSystem* h)
	{
		return (uint)(*(int*)((byte*)h + 72));
	}

	internal unsafe static void bfm(CSystem* h, uint ip)
	{
		*(int*)((byte*)h + 72) = (int)ip;
	}

	/// <summary>
	/// Returns the odd-offset byte of the pair for band which. mob selects between two eight-byte
	/// tables: a non-zero mob uses the table starting at 48, and zero uses the table starting at
	/// 56.
	/// </summary>
	internal unsafe static byte bfn(CSystem* h, XG100Bandsplits which, int mob)
	{
		byte result;
		// Any non-zero mob, not only 1, selects the first table, because the test is only for
		// zero.
		if (mob != 0)
		{
			// The band index is doubled because each band has two adjacent bytes. For example,
			// which = 2 reads offset 53 when mob is non-zero and offset 61 when mob is zero.
			result = *((byte*)h + 2 * (int)which + 49);
		}
		else
		{
			result = *((byte*)h + 2 * (int)which + 57);
		}
		return result;
	}

	/// <summary>
	/// Writes the same byte that bfn reads, using identical offset arithmetic. For which from 0 to
	/// 3, the mob table stays within 48 to 55; which = 4 with non-zero mob lands on 56 and 57, the
	/// first pair of the other table.
	/// </summary>
	internal unsafe static void bfo(CSystem* h, XG100Bandsplits which, byte val, int mob)
	{
		if (mob != 0)
		{
			*((byte*)h + 2 * (int)which + 49) = val;
		}
		else
		{
			*((byte*)h + 2 * (int)which + 57) = val;
		}
	}

	/// <summary>
	/// Companion to bfn that reads the even-offset byte of each pair: which = 0 gives 48 or 56, and
	/// which = 3 gives 54 or 62.
	/// </summary>
	internal unsafe static byte bfp(CSystem* h, XG100Bandsplits which, int mob)
	{
		byte result;
		if (mob != 0)
		{
			result = *((byte*)h + 2 * (int)which + 48);
		}
		else
		{
			result = *((byte*)h + 2 * (int)which + 56);
		}
		return result;
	}

	/// <summary>
	/// Writes the even-offset byte that bfp reads. It follows the same mob rule and the same range
	/// limits as bfo.
	/// </summary>
	internal unsafe static void bfq(CSystem* h, XG100Bandsplits which, byte val, int mob)
	{
		if (mob != 0)
		{
			*((byte*)h + 2 * (int)which + 48) = val;
		}
		else
		{
			*((byte*)h + 2 * (int)which + 56) = val;
		}
	}

	/// <summary>
	/// Trunk-system fields here are bytes at 88, 89 and 90 and ushorts at 92, 94 and 96. They sit
	/// at higher offsets than every CSystem field above.
	/// </summary>
	internal unsafe static byte bga(CTrunkSystem* h)
	{
		return *((byte*)h + 88);
	}

	internal unsafe static void bgb(CTrunkSystem* h, byte emerAudio)
	{
		*((byte*)h + 88) = emerAudio;
	}

	internal unsafe static byte bgc(CTrunkSystem* h)
	{
		return *((byte*)h + 89);
	}

	internal unsafe static void bgd(CTrunkSystem* h, byte emerDis)
	{
		*((byte*)h + 89) = emerDis;
	}

	internal unsafe static byte bge(CTrunkSystem* h)
	{
		return *((byte*)h + 90);
	}

	internal unsafe static void bgf(CTrunkSystem* h, byte power)
	{
		*((byte*)h + 90) = power;
	}

	internal unsafe static ushort bgg(CTrunkSystem* h)
	{
		return *(ushort*)((byte*)h + 92);
	}

	internal unsafe static void bgh(CTrunkSystem* h, ushort fsChan)
	{
		*(ushort*)((byte*)h + 92) = fsChan;
	}

	internal unsafe static ushort bgi(CTrunkSystem* h)
	{
		return *(ushort*)((byte*)h + 94);
	}

	internal unsafe static void bgj(CTrunkSystem* h, ushort unit)
	{
		*(ushort*)((byte*)h + 94) = unit;
	}

	internal unsafe static ushort bgk(CTrunkSystem* h)
	{
		return *(ushort*)((byte*)h + 96);
	}

	internal unsafe static void bgl(CTrunkSystem* h, ushort site)
	{
		*(ushort*)((byte*)h + 96) = site;
	}

	/// <summary>
	/// Returns the int at offset 132. bhd uses that same int as its position argument, so changing
	/// it changes where bhd operates.
	/// </summary>
	internal unsafe static int bha(CTrunkSystem* h)
	{
		return *(int*)((byte*)h + 132);
	}

	/// <summary>
	/// Passes the CStringArray located at offset 124 inside this object, together with index and
	/// the constant 1, to chf. The stored int at 132 is not consulted.
	/// </summary>
	internal unsafe static void bhc(CTrunkSystem* h, int index)
	{
		chf((CStringArray*)((byte*)h + 124), index, 1);
	}

	/// <summary>
	/// Passes the CStringArray at offset 124, the int currently at 132 (the value bha returns) and
	/// sys to che.
	/// </summary>
	internal unsafe static void bhd(CTrunkSystem* h, cb* sys)
	{
		che((CStringArray*)((byte*)h + 124), *(int*)((byte*)h + 132), sys);
	}

	/// <summary>
	/// Single bytes at 148, 149 and 160 and a ushort at 162. Offsets 150 to 159 are not touched by
	/// any helper here.
	/// </summary>
	internal unsafe static byte bhe(CTrunkSystem* h)
	{
		return *((byte*)h + 148);
	}

	internal unsafe static void bhf(CTrunkSystem* h, byte scanAll)
	{
		*((byte*)h + 148) = scanAll;
	}

	internal unsafe static byte bhg(CTrunkSystem* h)
	{
		return *((byte*)h + 149);
	}

	internal unsafe static void bhh(CTrunkSystem* h, byte proSound)
	{
		*((byte*)h + 149) = proSound;
	}

	internal unsafe static byte bhm(CTrunkSystem* h)
	{
		return *((byte*)h + 160);
	}

	internal unsafe static void bhn(CTrunkSystem* h, byte tx)
	{
		*((byte*)h + 160) = tx;
	}

	internal unsafe static ushort bho(CTrunkSystem* h)
	{
		return *(ushort*)((byte*)h + 162);
	}

	internal unsafe static void bhp(CTrunkSystem* h, ushort wSsk)
	{
		*(ushort*)((byte*)h + 162) = wSsk;
	}

	/// <summary>
	/// The uints at 168, 176 and 180 are stored as ints with the bits unchanged, as in bfl. Ushorts
	/// at 172, 174 and 184 fill the spaces between them.
	/// </summary>
	internal unsafe static uint bhs(CTrunkSystem* h)
	{
		return (uint)(*(int*)((byte*)h + 168));
	}

	internal unsafe static void bht(CTrunkSystem* h, uint lid)
	{
		*(int*)((byte*)h + 168) = (int)lid;
	}

	internal unsafe static ushort bhu(CTrunkSystem* h)
	{
		return *(ushort*)((byte*)h + 172);
	}

	internal unsafe static void bhv(CTrunkSystem* h, ushort lid)
	{
		*(ushort*)((byte*)h + 172) = lid;
	}

	internal unsafe static ushort bhw(CTrunkSystem* h)
	{
		return *(ushort*)((byte*)h + 174);
	}

	internal unsafe static void bhx(CTrunkSystem* h, ushort udp)
	{
		*(ushort*)((byte*)h + 174) = udp;
	}

	internal unsafe static uint bhy(CTrunkSystem* h)
	{
		return (uint)(*(int*)((byte*)h + 176));
	}

	internal unsafe static void bhz(CTrunkSystem* h, uint ip)
	{
		*(int*)((byte*)h + 176) = (int)ip;
	}

	internal unsafe static uint bia(CTrunkSystem* h)
	{
		return (uint)(*(int*)((byte*)h + 180));
	}

	internal unsafe static void bib(CTrunkSystem* h, uint ip)
	{
		*(int*)((byte*)h + 180) = (int)ip;
	}

	internal unsafe static ushort bic(CTrunkSystem* h)
	{
		return *(ushort*)((byte*)h + 184);
	}

	internal unsafe static void bid(CTrunkSystem* h, ushort timeout)
	{
		*(ushort*)((byte*)h + 184) = timeout;
	}

	/// <summary>
	/// Extended-address fields are uints at offsets 192 and 196 and a byte at 201. All of them lie
	/// beyond the last CTrunkSystem offset used here, which is 184.
	/// </summary>
	internal unsafe static uint bif(CExtAddSystem* h)
	{
		return (uint)(*(int*)((byte*)h + 192));
	}

	internal unsafe static void big(CExtAddSystem* h, uint unit)
	{
		*(int*)((byte*)h + 192) = (int)unit;
	}

	internal unsafe static uint bih(CExtAddSystem* h)
	{
		return (uint)(*(int*)((byte*)h + 196));
	}

	internal unsafe static void bii(CExtAddSystem* h, uint site)
	{
		*(int*)((byte*)h + 196) = (int)site;
	}

	internal unsafe static byte bij(CExtAddSystem* h)
	{
		return *((byte*)h + 201);
	}

	internal unsafe static void bik(CExtAddSystem* h, byte tmr)
	{
		*((byte*)h + 201) = tmr;
	}

	/// <summary>
	/// Reinterprets h as CTrunkSystem* and passes it to bie, so the start of this object must have
	/// the layout bie expects from a CTrunkSystem.
	/// </summary>
	internal unsafe static void bil(CExtAddSystem* h)
	{
		bie((CTrunkSystem*)h);
	}

	/// <summary>
	/// P25 trunk fields are a ushort at 204, a uint at 212, a ushort at 216, a byte at 224, ints at
	/// 228 and 232, and a byte at 236.
	/// </summary>
	internal unsafe static ushort biq(CP25TrkSystem* h)
	{
		return *(ushort*)((byte*)h + 204);
	}

	internal unsafe static void bir(CP25TrkSystem* h, ushort nac)
	{
		*(ushort*)((byte*)h + 204) = nac;
	}

	internal unsafe static uint bis(CP25TrkSystem* h)
	{
		return (uint)(*(int*)((byte*)h + 212));
	}

	internal unsafe static void bit(CP25TrkSystem* h, uint lid)
	{
		*(int*)((byte*)h + 212) = (int)lid;
	}

	internal unsafe static ushort biu(CP25TrkSystem* h)
	{
		return *(ushort*)((byte*)h + 216);
	}

	internal unsafe static void biv(CP25TrkSystem* h, ushort ofst)
	{
		*(ushort*)((byte*)h + 216) = ofst;
	}

	internal unsafe static byte biw(CP25TrkSystem* h)
	{
		return *((byte*)h + 224);
	}

	internal unsafe static void bix(CP25TrkSystem* h, byte pst)
	{
		*((byte*)h + 224) = pst;
	}

	internal unsafe static int biy(CP25TrkSystem* h)
	{
		return *(int*)((byte*)h + 228);
	}

	internal unsafe static void biz(CP25TrkSystem* h, int sim)
	{
		*(int*)((byte*)h + 228) = sim;
	}

	/// <summary>
	/// Casts the raw int at offset 232 to UnitRegType. C# enum casts do not validate, so a stored
	/// number with no named member comes back unchanged as that number.
	/// </summary>
	internal unsafe static CP25TrkSystem.UnitRegType bja(CP25TrkSystem* h)
	{
		return (CP25TrkSystem.UnitRegType)(*(int*)((byte*)h + 232));
	}

	/// <summary>
	/// Stores the enum's underlying int as written, so any value bja returns can be written back
	/// and will read the same.
	/// </summary>
	internal unsafe static void bjb(CP25TrkSystem* h, CP25TrkSystem.UnitRegType urt)
	{
		*(int*)((byte*)h + 232) = (int)urt;
	}

	/// <summary>
	/// The last field handled here is the byte at offset 236. It is read and written raw, with no
	/// range check.
	/// </summary>
	internal unsafe static byte bjc(CP25TrkSystem* h)
	{
		return *((byte*)h + 236);
	}

	internal unsafe static void bjd(CP25TrkSystem* h, byte ch)
	{
		*((byte*)h + 236) = ch;
	}
}
