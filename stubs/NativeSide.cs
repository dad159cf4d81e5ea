// Stand-in for the host application's native side. The host application is not part of this
// project; these plain structs and functions only let src/Module1.cs run on its own.
//
// Native memory is .NET's NativeMemory. A container slot (amj, amr, crs.aml, crs_impl.amm,
// crs_impl.amp) holds the address of a block: an 8-byte element count, then the elements:
// 8-byte curve slots or pointers (amj, amr), ElementIds (amm), HostOrLinkElementIds (amp), or
// (ElementId, double) pairs (crs.aml).
// A MemoryStamp's first word is the end address of an array of 8-byte element-set slots
// (crs_impl.amm); the word at that end address holds how many slots stand before it.
global using static HostNative;
using System.Runtime.InteropServices;

// Native objects handled only by pointer. Where the module frees a block of a stated size, the
// struct has that size.
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GFace { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DPart { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PartMaker { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PartMakerMethodToDivideVolumes { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GCurve { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Plane { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ControlledConstDocAccess { }
internal struct ADocument { public ControlledConstDocAccess ConstAccess; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Err { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct MemoryStamp { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ProxyLink { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct DoubleParameterValue { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct SpecialParameterValue { }
[StructLayout(LayoutKind.Sequential, Size = 184)] internal struct FailureMessage { }
internal struct ElementId { public long Value; }
internal struct HostOrLinkElementId { public ElementId LinkInstanceId; public ElementId LinkedElementId; }
internal static class PartEdgeConditionOrientation { internal enum Enum : int { } }

// Slots, boxes, containers, iterators and comparison operands: one 8-byte word each.
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ajc { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ald { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct alk { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct alz { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ame { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct amh { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct amj { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct amr { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct anh { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ani { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct anq { }
namespace APIUnmanagedBoxes
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct amq { }
}
namespace crs_impl
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct amm { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct amp { }
}
namespace std70
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ato { }
}
namespace crs
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct aml { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct amy { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ana { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ara { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct arr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct asx { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct aun { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct aut { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct auu { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct auv { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct auw { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct aux { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct auy { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct avb { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct avd { }
    // Storage and allocator types that the module never reads through.
    internal struct aor { }
    internal struct asj { }
    internal struct aou { }
    internal struct ask { }
    internal struct atj { }
    internal struct atl { }
    internal struct aug { }
    internal struct aui { }
    internal struct aul { }
}
namespace std
{
    internal struct arb { }
    internal struct arj { }
    internal struct arm { }
    internal struct atk { }
    internal struct atn { }
    internal struct ava { }
}

internal static unsafe class HostNative
{
    /// <summary>
    /// Allocates count units of size bytes each.
    /// </summary>
    internal static void* hbp(ulong count, ulong size) => NativeMemory.Alloc((nuint)(count * size));
    internal static void hbo(void* block) => Free(block);
    internal static void delete(void* block, ulong size) => Free(block);
    internal static void memmove(void* to, void* from, ulong size) => System.Buffer.MemoryCopy(from, to, size, size);

    // The stand-in objects own nothing, so their destructors release nothing.
    internal static void gxn(SpecialParameterValue* value) { }
    internal static void gxo(DoubleParameterValue* value) { }
    internal static void gwq(Plane* value) { }
    internal static void gxm(FailureMessage* value) { }
    internal static void hbq(ProxyLink* link) { }
    internal static void ghj(long first) { }

    // Deallocators: they free the block.
    internal static void gwm(SpecialParameterValue* value) => Free(value);
    internal static void gwc(DoubleParameterValue* value) => Free(value);
    internal static void gwp(Plane* value) => Free(value);

    /// <summary>
    /// Every free goes through here; the last block freed is kept so a caller can see what was
    /// released.
    /// </summary>
    internal static void* LastFreed;
    private static void Free(void* block)
    {
        NativeMemory.Free(block);
        LastFreed = block;
    }

    /// <summary>
    /// The begin address of a MemoryStamp's array, from its end address.
    /// </summary>
    internal static long* gxl(long end) => (long*)end - *(long*)end;

    internal static bool fzc(crs.aut* left, crs.auu* right) => *(long*)left == *(long*)right;
    internal static bool fze(crs.auv* left, crs.auw* right) => *(long*)left == *(long*)right;
    internal static bool fzh(crs.aux* left, crs.auy* right) => *(long*)left == *(long*)right;
    internal static void fte(amh* holder, amh* other) => *(long*)holder = *(long*)other;
}
