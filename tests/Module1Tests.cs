/*
 * Xunit facts that drive Module1's public conversions and native-memory helpers, then check what
 * ends up in native slots, in proxies and in HostNative.LastFreed. The helpers at the top build
 * count-prefixed word blocks and read them back, so each fact can lay out a native container by
 * hand. Pointer conversions mostly use bare integers such as 0x100, which the facts only compare
 * and never read through. Release and delete facts use real NativeMemory blocks and watch
 * LastFreed, which they reset to null before a step that must free nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.Exceptions;
using Xunit;

/// <summary>
/// The module's jobs and the rules they rest on, run against the host application's stand-in.
/// The stand-in keeps the last block it freed in one static field, so all tests stay in this one
/// class and run one at a time.
/// </summary>
public unsafe class Module1Tests
{
    /// <summary>
    /// Zeroed memory, so a fresh holder or object reads 0 until a test writes a marker into it.
    /// </summary>
    static T* New<T>() where T : unmanaged => (T*)NativeMemory.AllocZeroed((nuint)sizeof(T));
    /// <summary>
    /// A native run of 8-byte words, laid out as the stand-in's blocks, slots and stamps are.
    /// </summary>
    static long* Words(params long[] words)
    {
        // Not zeroed, but the copy below overwrites every word; the caller frees the run, or hands
        // it to a helper that frees it.
        long* block = (long*)NativeMemory.Alloc((nuint)(8 * words.Length));
        words.CopyTo(new Span<long>(block, words.Length));
        return block;
    }
    static long[] Read(long* words, int count) => new Span<long>(words, count).ToArray();
    /// <summary>
    /// The proxy is a record, so Id(42) compares equal to any proxy converted from a native id of
    /// 42.
    /// </summary>
    static ElementIdProxy Id(long value) => new ElementIdProxy(new ElementId { Value = value });

    [Fact]
    public void FacesPartsAndPartMakersHandTheirPointersToNative()
    {
        FaceProxy face = new FaceProxy((GFace*)0x100, false);
        PartProxy part = new PartProxy((DPart*)0x200, false);
        PartMakerProxy maker = new PartMakerProxy((PartMaker*)0x300, false);
        // Nine slots, three per proxy type: the plain form, the by-ref form and the by-ref form
        // with the refclass tag, and each must receive that proxy's address.
        long[] slots = new long[9];
        fixed (long* s = slots)
        {
            Module1.ConvertFaceToNative(face, (GFace**)&s[0], null);
            Module1.ConvertFaceToNativeByRef(ref face, (GFace**)&s[1], null);
            Module1.ConvertFaceToNativeByRef(ref face, (GFace**)&s[2], null, default(_api_proxytype_tag_refclass));
            Module1.ConvertPartToNative(part, (DPart**)&s[3], null);
            Module1.ConvertPartToNativeByRef(ref part, (DPart**)&s[4], null);
            Module1.ConvertPartToNativeByRef(ref part, (DPart**)&s[5], null, default(_api_proxytype_tag_refclass));
            Module1.ConvertPartMakerToNative(maker, (PartMaker**)&s[6], null);
            Module1.ConvertPartMakerToNativeByRef(ref maker, (PartMaker**)&s[7], null);
            Module1.ConvertPartMakerToNativeByRef(ref maker, (PartMaker**)&s[8], null, default(_api_proxytype_tag_refclass));
        }
        Assert.Equal(new long[] { 0x100, 0x100, 0x100, 0x200, 0x200, 0x200, 0x300, 0x300, 0x300 }, slots);
    }

    [Fact]
    public void CreatorsPassOwnedOnAndBorrowedObjectsAreNotOwned()
    {
        // The creators pass their owned argument through unchanged: true for the part and the
        // divide-volumes method, false for the maker.
        PartProxy part = (PartProxy)Module1.PartProxy_DPart_Creator((DPart*)0x200, true);
        PartMakerProxy maker = (PartMakerProxy)Module1.PartMakerProxy_PartMaker_Creator((PartMaker*)0x300, false);
        PartMakerMethodToDivideVolumesProxy method = (PartMakerMethodToDivideVolumesProxy)Module1.PartMakerMethodToDivideVolumesProxy_PartMakerMethodToDivideVolumes_Creator((PartMakerMethodToDivideVolumes*)0x400, true);
        Assert.True(part.getNativeObjectAsDPart() == (DPart*)0x200 && part.Owned);
        Assert.True(maker.getNativeObjectAsPartMaker() == (PartMaker*)0x300 && !maker.Owned);
        Assert.True(method.getNativeObjectAsPartMakerMethodToDivideVolumes() == (PartMakerMethodToDivideVolumes*)0x400 && method.Owned);

        PartMakerProxy borrowed = null, borrowedTagged = null;
        PartMakerMethodToDivideVolumesProxy divide = null, divideTagged = null;
        // Converting a PartMaker or a divide-volumes method from native must give a borrowed
        // proxy, whether or not the refclass tag is passed.
        Module1.ConvertPartMakerFromNative((PartMaker*)0x300, ref borrowed);
        Module1.ConvertPartMakerFromNative((PartMaker*)0x300, ref borrowedTagged, default(_api_proxytype_tag_refclass));
        Module1.ConvertDivideVolumesFromNative((PartMakerMethodToDivideVolumes*)0x400, ref divide);
        Module1.ConvertDivideVolumesFromNative((PartMakerMethodToDivideVolumes*)0x400, ref divideTagged, default(_api_proxytype_tag_refclass));
        Assert.True(borrowed.getNativeObjectAsPartMaker() == (PartMaker*)0x300 && !borrowed.Owned && !borrowedTagged.Owned);
        Assert.True(divide.getNativeObjectAsPartMakerMethodToDivideVolumes() == (PartMakerMethodToDivideVolumes*)0x400 && !divide.Owned && !divideTagged.Owned);
    }

    [Fact]
    public void DocumentsHandTheirPointerAndTheirConstAccessToNative()
    {
        // A real zeroed document, so its ConstAccess field has an address the test can compute.
        ADocument* document = New<ADocument>();
        DocumentProxy proxy = new DocumentProxy(document, false);
        long[] slots = new long[4];
        fixed (long* s = slots)
        {
            Module1.ConvertDocumentToNative(ref proxy, (ADocument**)&s[0], null);
            Module1.ConvertDocumentToNative(ref proxy, (ADocument**)&s[1], null, default(_api_proxytype_tag_refclass));
            Module1.ConvertConstDocumentToNative(ref proxy, (ControlledConstDocAccess**)&s[2], null);
            Module1.ConvertConstDocumentToNative(ref proxy, (ControlledConstDocAccess**)&s[3], null, default(_api_proxytype_tag_refclass));
        }
        long access = (long)&document->ConstAccess;
        // The expected slots are the document address from both document forms, then the
        // ConstAccess field's address from both const forms.
        Assert.Equal(new[] { (long)document, (long)document, access, access }, slots);
        NativeMemory.Free(document);
    }

    [Fact]
    public void CurvesMoveOutOfOwningSlotsAndListsConvertEachWay()
    {
        long slot = 0x500, back = 0;
        CurveProxy curve = null;
        // The owner tag moves the curve out: the proxy becomes owned and the slot drops to 0.
        Module1.ConvertCurveFromNative((ald*)&slot, ref curve, default(_api_proxytype_tag_owner));
        // The refclass form writes the pointer back without emptying the proxy, so the curve's
        // address reaches back while the proxy still holds it.
        Module1.ConvertCurveToNative(ref curve, (GCurve**)&back, null, default(_api_proxytype_tag_refclass));
        Assert.True(curve.Owned);
        Assert.Equal(0, slot);
        Assert.Equal(0x500, back);

        // The local owners holds the block's address, so &owners plays the container slot; the
        // block holds two curve slots, 0x600 and 0x700.
        long* owners = Words(2, 0x600, 0x700);
        IList<CurveProxy> curves = null;
        Module1.ConvertCurveListFromNative((amj*)&owners, ref curves);
        Assert.Equal(new long[] { 0x600, 0x700 }, curves.Select(c => (long)c.getNativeObjectAsGCurve()));
        // Each curve moved out of its owning slot, so the count stays 2 and both slots now read 0.
        Assert.Equal(new long[] { 2, 0, 0 }, Read(owners, 3));
        long list = 0;
        Module1.ConvertCurveListToNative(ref curves, (amr*)&list, null);
        // The same proxies go back out as a fresh block with the same count and addresses; the
        // refclass form leaves the proxies owning their curves.
        Assert.Equal(new long[] { 2, 0x600, 0x700 }, Read((long*)list, 3));

        long holder = 0, source = 0x800;
        // Peek returns the pointer and leaves the source slot as it was.
        Assert.True(Module1.PeekCurvePtr((ald*)&source) == (GCurve*)0x800 && source == 0x800);
        // Move hands 0x800 from source to holder and empties source; Take then returns it and
        // empties holder.
        Module1.MoveCurvePtr((ald*)&holder, (ald*)&source);
        Assert.True(Module1.IsCurveEmpty((ald*)&source, null));
        Assert.False(Module1.IsCurveEmpty((ald*)&holder, null));
        Assert.True(Module1.TakeCurvePtr((ald*)&holder) == (GCurve*)0x800 && holder == 0);
    }

    [Fact]
    public void PlanesComeOutOfTheirSlotsAsOwnedProxies()
    {
        // Three slots with one address, one for each from-native form; all three must be zeroed
        // and all three proxies owned.
        long[] slots = { 0x900, 0x900, 0x900 };
        PlaneProxy plane = null, tagged = null, byRef = null;
        fixed (long* s = slots)
        {
            Module1.ConvertPlaneFromNative((ame*)&s[0], ref plane);
            Module1.ConvertPlaneFromNative((ame*)&s[1], ref tagged, default(_api_proxytype_tag_owner));
            Module1.ConvertPlaneFromNativeRef((ame*)&s[2], ref byRef, default(_api_proxytype_tag_refclass));
        }
        Assert.Equal(new long[3], slots);
        Assert.All(new[] { plane, tagged, byRef }, p => Assert.True(p.getNativeObjectAsPlane() == (Plane*)0x900 && p.Owned));

        // A real block, since ReleasePlane frees what the slot holds.
        Plane* native = New<Plane>();
        long holder = (long)native;
        Assert.True(Module1.PeekPlanePtr((ame*)&holder) == native && !Module1.IsPlaneEmpty((ame*)&holder, null));
        Assert.True(Module1.TakePlanePtr((ame*)&holder) == native && Module1.IsPlaneEmpty((ame*)&holder, null));
        holder = (long)native;
        // Release frees the plane, seen through LastFreed, and leaves the slot at 0.
        Module1.ReleasePlane((ame*)&holder);
        Assert.True(HostNative.LastFreed == native && holder == 0);
    }

    [Fact]
    public void ElementIdsConvertEachWayAloneAndAsSets()
    {
        ElementId native = new ElementId { Value = 42 }, written = default, writtenTagged = default;
        ElementIdProxy id = null, tagged = null;
        Module1.ConvertElementIdFromNative(&native, ref id);
        Module1.ConvertElementIdFromNative(&native, ref tagged, default(_api_proxytype_tag_elementid));
        // The by-ref form for the first proxy, then the non-ref tagged form, the overload the set
        // writer reaches through its function pointer.
        Module1.ConvertElementIdToNative(ref id, &written, null);
        Module1.ConvertElementIdToNative(tagged, &writtenTagged, null, default(_api_proxytype_tag_elementid));
        Assert.Equal(Id(42), id);
        Assert.Equal(Id(42), tagged);
        Assert.Equal(42, written.Value);
        Assert.Equal(42, writtenTagged.Value);

        ICollection<ElementIdProxy> ids = new List<ElementIdProxy> { Id(1), Id(2), Id(3) };
        long set = 0;
        Module1.ConvertElementIdSetToNative(ref ids, (crs_impl.amm*)&set, null);
        // The block follows the List's order: count 3, then ids 1, 2 and 3, one word each.
        Assert.Equal(new long[] { 3, 1, 2, 3 }, Read((long*)set, 4));
        ICollection<ElementIdProxy> collection = null;
        ISet<ElementIdProxy> asSet = null;
        Module1.ConvertElementIdCollectionFromNative((crs_impl.amm*)&set, ref collection);
        Module1.ConvertElementIdSetFromNative((crs_impl.amm*)&set, ref asSet);
        // The collection and set forms read the same block; SetEquals is used because a set keeps
        // no order.
        Assert.True(asSet.SetEquals(ids));
        Assert.True(asSet.SetEquals(collection) && collection.Count == 3);
    }

    [Fact]
    public void ElementIdMapsAndStampGroupsComeFromNative()
    {
        // Doubles are stored as their bit patterns so the block holds (id, value) pairs: count 2,
        // then 7 with 1.5 and 8 with -2.
        long* pairs = Words(2, 7, BitConverter.DoubleToInt64Bits(1.5), 8, BitConverter.DoubleToInt64Bits(-2));
        IDictionary<ElementIdProxy, double> map = null;
        Module1.ConvertElementIdDoubleMapFromNative((crs.aml*)&pairs, ref map);
        Assert.Equal(new Dictionary<ElementIdProxy, double> { [Id(7)] = 1.5, [Id(8)] = -2 }, map);

        // Word 0 holds block {1, 10}, word 1 holds block {2, 20, 21}, and word 2 says how many
        // slots stand before it.
        long* slots = Words((long)Words(1, 10), (long)Words(2, 20, 21), 2);
        // The stamp's first word is the end address, slots + 2; stepping back 2 words from there
        // gives slots + 0 as the begin, so two groups are read.
        long stamp = (long)(slots + 2);
        IList<ICollection<ElementIdProxy>> groups = null;
        Module1.ConvertElementIdGroupsFromNative((MemoryStamp*)&stamp, ref groups);
        // Each group is sorted before comparing, as a set keeps no order.
        Assert.Equal(new[] { new long[] { 10 }, new long[] { 20, 21 } }, groups.Select(g => g.Select(i => i.Id.Value).Order().ToArray()));
    }

    [Fact]
    public void LinkElementIdsConvertEachWayAloneAndAsSets()
    {
        HostOrLinkElementId native = new HostOrLinkElementId { LinkInstanceId = new ElementId { Value = 5 }, LinkedElementId = new ElementId { Value = 6 } };
        HostOrLinkElementId written = default, writtenTagged = default;
        LinkElementIdProxy link = null;
        Module1.ConvertLinkElementIdFromNative(&native, ref link, default(_api_proxytype_tag_hostorlinkelementid));
        Module1.ConvertLinkElementIdToNative(ref link, &written, null);
        Module1.ConvertLinkElementIdToNative(link, &writtenTagged, null, default(_api_proxytype_tag_hostorlinkelementid));
        // Struct equality compares both ids, so the proxy, the ref write and the tagged write must
        // each carry 5 and 6.
        Assert.Equal(native, link.Id);
        Assert.Equal(native, written);
        Assert.Equal(native, writtenTagged);

        HostOrLinkElementId other = new HostOrLinkElementId { LinkInstanceId = new ElementId { Value = 7 }, LinkedElementId = new ElementId { Value = 8 } };
        ICollection<LinkElementIdProxy> links = new List<LinkElementIdProxy> { link, new LinkElementIdProxy(other) };
        long set = 0;
        Module1.ConvertLinkElementIdSetToNative(ref links, (crs_impl.amp*)&set, null);
        // Each HostOrLinkElementId takes two words, link instance id then linked element id, so
        // two links give {2, 5, 6, 7, 8}.
        Assert.Equal(new long[] { 2, 5, 6, 7, 8 }, Read((long*)set, 5));
        ICollection<LinkElementIdProxy> back = null;
        Module1.ConvertLinkElementIdSetFromNative((crs_impl.amp*)&set, ref back);
        // Compared as sets because the read-back collection has no fixed order.
        Assert.True(back.ToHashSet().SetEquals(links) && back.Count == 2);
    }

    [Fact]
    public void PlainValuesConvertEachWay_AnyNonZeroByteIsTrue_UnnamedOrientationsPassThrough()
    {
        double d = 2.5, dFrom = 0, dFromTagged = 0, dTo = 0, dToTagged = 0;
        Module1.ConvertDoubleFromNative(&d, ref dFrom);
        Module1.ConvertDoubleFromNative(&d, ref dFromTagged, default(_api_proxytype_tag_implicit));
        Module1.ConvertDoubleToNative(ref d, &dTo, null);
        Module1.ConvertDoubleToNative(ref d, &dToTagged, null, default(_api_proxytype_tag_implicit));
        // Every double form, plain or tagged and in either direction, must carry 2.5 unchanged.
        Assert.Equal(new[] { 2.5, 2.5, 2.5, 2.5 }, new[] { dFrom, dFromTagged, dTo, dToTagged });

        int i = -3, iFrom = 0, iFromTagged = 0, iTo = 0, iToTagged = 0;
        Module1.ConvertIntFromNative(&i, ref iFrom);
        Module1.ConvertIntFromNative(&i, ref iFromTagged, default(_api_proxytype_tag_implicit));
        Module1.ConvertIntToNative(ref i, &iTo, null);
        Module1.ConvertIntToNative(ref i, &iToTagged, null, default(_api_proxytype_tag_implicit));
        Assert.Equal(new[] { -3, -3, -3, -3 }, new[] { iFrom, iFromTagged, iTo, iToTagged });

        // The raw byte 2 is neither 0 nor 1; reading it through a bool pointer must still give
        // true.
        byte raw = 2, bTo = 0, bToTagged = 0;
        bool bFrom = false, bFromTagged = false, t = true;
        Module1.ConvertBoolFromNative((bool*)&raw, ref bFrom);
        Module1.ConvertBoolFromNative((bool*)&raw, ref bFromTagged, default(_api_proxytype_tag_implicit));
        Module1.ConvertBoolToNative(ref t, (bool*)&bTo, null);
        Module1.ConvertBoolToNative(ref t, (bool*)&bToTagged, null, default(_api_proxytype_tag_implicit));
        Assert.True(bFrom && bFromTagged);
        // Writing true must store the byte 1 in both forms.
        Assert.Equal(new byte[] { 1, 1 }, new[] { bTo, bToTagged });

        // 7 matches no named member of the proxy enum, whose members are 0 and 1, yet it must pass
        // through as 7 both ways.
        int o = 7, oTo = 0, oToTagged = 0;
        PartEdgeConditionOrientationProxy oFrom = default, oFromTagged = default;
        Module1.ConvertOrientationFromNative((PartEdgeConditionOrientation.Enum*)&o, ref oFrom);
        Module1.ConvertOrientationFromNative((PartEdgeConditionOrientation.Enum*)&o, ref oFromTagged, default(_api_proxytype_tag_enum));
        Module1.ConvertOrientationToNative(ref oFrom, (PartEdgeConditionOrientation.Enum*)&oTo, null);
        Module1.ConvertOrientationToNative(ref oFrom, (PartEdgeConditionOrientation.Enum*)&oToTagged, null, default(_api_proxytype_tag_enum));
        Assert.Equal(new[] { (PartEdgeConditionOrientationProxy)7, (PartEdgeConditionOrientationProxy)7 }, new[] { oFrom, oFromTagged });
        Assert.Equal(new[] { 7, 7 }, new[] { oTo, oToTagged });
    }

    [Fact]
    public void GcHandleCopiesOutliveTheFreeOfTheirSource()
    {
        long source = 0, copy = 0, other = 0;
        // Each call stores a GC handle's IntPtr in its slot, here with typeof(string) and
        // typeof(int) as targets.
        Module1.AllocGcHandleForType((APIUnmanagedBoxes.amq*)&source, typeof(string));
        Module1.AllocGcHandleForType((anq*)&other, typeof(int));
        Module1.CopyGcHandle((APIUnmanagedBoxes.amq*)&copy, (APIUnmanagedBoxes.amq*)&source);
        // The copy must be a handle of its own, not the same IntPtr, so freeing the source cannot
        // free it.
        Assert.NotEqual(source, copy);
        // Freeing through the slot zeroes it, while the copy's target stays reachable.
        Module1.FreeHandleRef((APIUnmanagedBoxes.amq*)&source);
        Assert.Equal(0, source);
        Assert.Same(typeof(string), GCHandle.FromIntPtr((nint)copy).Target);
        Assert.Same(typeof(int), GCHandle.FromIntPtr((nint)other).Target);
        // The remaining handles are freed so none outlives the test.
        Module1.FreeGcHandle((anq*)&copy);
        Module1.FreeGcHandle((anq*)&other);
    }

    [Fact]
    public void ParameterValuesAreAssignedMovedTakenReleasedAndDeleted()
    {
        DoubleParameterValue* d = New<DoubleParameterValue>();
        long holder = 0, moved = 0;
        Module1.AssignDoubleParameterValue((anh*)&holder, d);
        // Both pointers name the same word, so this is a move of a holder into itself, and the
        // holder must keep d.
        Module1.MoveDoubleParameterValue((alz*)&holder, (anh*)&holder, null);
        Assert.Equal((long)d, holder);
        // A move into another word must empty the source and give the target d.
        Module1.MoveDoubleParameterValue((alz*)&moved, (anh*)&holder, null);
        Assert.True(holder == 0 && moved == (long)d);
        Module1.AssignDoubleParameterValue((anh*)&holder, d);
        // Take returns the value and empties the holder without freeing.
        Assert.True(Module1.TakeDoubleParameterValue((anh*)&holder) == d && holder == 0);
        Module1.AssignDoubleParameterValue((anh*)&holder, d);
        // Release frees the value and zeroes the holder.
        Module1.ReleaseDoubleParameterValue((anh*)&holder);
        Assert.True(HostNative.LastFreed == d && holder == 0);

        SpecialParameterValue* s = New<SpecialParameterValue>();
        Module1.AssignSpecialParameterValue((ani*)&holder, s);
        // The special value goes through the same move, take and release rules; no self-move is
        // tried here.
        Module1.MoveSpecialParameterValue((alz*)&moved, (ani*)&holder, null);
        Assert.True(holder == 0 && moved == (long)s);
        Module1.AssignSpecialParameterValue((ani*)&holder, s);
        Assert.True(Module1.TakeSpecialParameterValue((ani*)&holder) == s && holder == 0);
        Module1.AssignSpecialParameterValue((ani*)&holder, s);
        Module1.ReleaseSpecialParameterValue((ani*)&holder);
        Assert.True(HostNative.LastFreed == s && holder == 0);

        // Fresh blocks, since the earlier ones were freed by the release calls.
        d = New<DoubleParameterValue>();
        s = New<SpecialParameterValue>();
        // With bit 0x1 set the deleter frees the block and returns the pointer it was given.
        Assert.True(Module1.DeleteDoubleParameterValue(d, 0x1) == d && HostNative.LastFreed == d);
        Assert.True(Module1.DeleteSpecialParameterValue(s, 0x1) == s && HostNative.LastFreed == s);
    }

    [Fact]
    public void FailureMessagesAreMovedTakenReleasedAndDeleted()
    {
        FailureMessage* message = New<FailureMessage>();
        long source = (long)message, holder = 0;
        // A move empties the source and leaves the message in the holder.
        Module1.MoveFailureMessage((alk*)&holder, (alk*)&source);
        Assert.True(source == 0 && holder == (long)message);
        Assert.True(Module1.TakeFailureMessage((alk*)&holder) == message && holder == 0);
        // The holder is filled again so release has something to free.
        holder = (long)message;
        Module1.ReleaseFailureMessage((alk*)&holder);
        Assert.True(HostNative.LastFreed == message && holder == 0);
        // A fresh message, since release freed the first one.
        message = New<FailureMessage>();
        Assert.True(Module1.DeleteFailureMessage(message, 0x1) == message && HostNative.LastFreed == message);
    }

    [Fact]
    public void ProxyLinksAreReleasedInPlaceAndDeletedWithBitOne()
    {
        // The marker 9 shows whether release touched the link's word.
        ajc* link = New<ajc>();
        *(long*)link = 9;
        // Reset so that any free by the release below would show.
        HostNative.LastFreed = null;
        // Release in place must free nothing and leave the word at 9.
        Module1.ReleaseProxyLink(link);
        Assert.True(HostNative.LastFreed == null && *(long*)link == 9);
        // Delete with bit 0x1 frees the link's own block.
        Assert.True(Module1.DeleteProxyLink(link, 0x1) == link && HostNative.LastFreed == link);
    }

    [Fact]
    public void NativeBuffersAndVectorsAreAllocatedCopiedSwappedAndFreed()
    {
        // Each buffer type is allocated for two elements and must be freed at the same address it
        // was given.
        std.arm* arm = Module1.AllocArmBuffer(null, 2);
        Module1.DeallocArmBuffer(null, arm, 2);
        Assert.True(HostNative.LastFreed == arm);
        std.arj* arj = Module1.AllocArjBuffer(null, 2);
        Module1.DeallocArjBuffer(null, arj, 2);
        Assert.True(HostNative.LastFreed == arj);
        std.arb* arb = Module1.AllocArbBuffer(null, 2);
        Module1.DeallocArbBuffer(null, arb, 2);
        Assert.True(HostNative.LastFreed == arb);

        long* words = Words(1, 2, 3, 4, 5);
        // The ranges overlap: destination words 1 to 3 must get the old values 1, 2 and 3, so {1,
        // 2, 3, 4, 5} becomes {1, 1, 2, 3, 5}, as a move that copies from the source before
        // overwriting it would give.
        Module1.CopyElements(words + 1, words, 3, false);
        Assert.Equal(new long[] { 1, 1, 2, 3, 5 }, Read(words, 5));

        // The vector's first word is its start pointer; a non-zero start counts as allocated.
        long vector = (long)words;
        Assert.True(Module1.IsAllocated((crs.ara*)&vector) && Module1.GetStartPointer((crs.ara*)&vector) == (std.arb*)words);
        Module1.FreeVectorStorage((crs.ara*)&vector);
        // Freeing releases the words block and leaves the vector unallocated.
        Assert.True(HostNative.LastFreed == words && !Module1.IsAllocated((crs.ara*)&vector));

        double x = 1, y = 2;
        double* left = &x, right = &y;
        // Only the two pointers swap; x and y keep their values.
        Module1.SwapDoublePtrs(&left, &right);
        Assert.True(left == &y && right == &x && x == 1);

        long holder = 5, other = 9;
        // The holder's word becomes the other's word, 9.
        Module1.AssignFromOther((amh*)&holder, (amh*)&other);
        Assert.Equal(9, holder);
    }

    [Fact]
    public void IteratorsStepOneWordAndComparisonsReportInequality()
    {
        // 0x118 is 0x100 plus three 8-byte words, so three advances must reach end and no fewer.
        long iterator = 0x100, end = 0x118;
        for (int i = 0; i < 3; i++)
        {
            Assert.False(Module1.IsIteratorEqual((std70.ato*)&iterator, (std70.ato*)&end));
            Module1.AdvanceIterator((std70.ato*)&iterator);
        }
        Assert.True(Module1.IsIteratorEqual((std70.ato*)&iterator, (std70.ato*)&end));
        // The target is the iterator's own value read as a set slot pointer.
        Assert.True(Module1.GetIteratorTarget((std70.ato*)&iterator) == (crs_impl.amm*)0x118);

        // Each IsNotEqual form must be the negation of a one-word compare: false for equal words,
        // true for different ones.
        long one = 1, same = 1, two = 2;
        Assert.False(Module1.IsNotEqualAut((crs.aut*)&one, (crs.auu*)&same));
        Assert.True(Module1.IsNotEqualAut((crs.aut*)&one, (crs.auu*)&two));
        Assert.False(Module1.IsNotEqualAuv((crs.auv*)&one, (crs.auw*)&same));
        Assert.True(Module1.IsNotEqualAuv((crs.auv*)&one, (crs.auw*)&two));
        Assert.False(Module1.IsNotEqualAux((crs.aux*)&one, (crs.auy*)&same));
        Assert.True(Module1.IsNotEqualAux((crs.aux*)&one, (crs.auy*)&two));
    }

    /// <summary>
    /// The slot starts at 7, so the caller can tell whether the conversion wrote to it.
    /// </summary>
    static long Face(ManagedProxyToNativeParameter convParam) { long slot = 7; Module1.ConvertFaceToNative(null, (GFace**)&slot, convParam); return slot; }
    static long Part(ManagedProxyToNativeParameter convParam) { long slot = 7; Module1.ConvertPartToNative(null, (DPart**)&slot, convParam); return slot; }
    static long Maker(ManagedProxyToNativeParameter convParam) { long slot = 7; Module1.ConvertPartMakerToNative(null, (PartMaker**)&slot, convParam); return slot; }

    [Fact]
    public void NullProxiesLeaveTheSlotWithoutParameterWriteZeroOnRequestAndOtherwiseThrow()
    {
        ManagedProxyToNativeParameter returnNull = new ManagedProxyToNativeParameter { Option = ManagedProxyToNativeOption.ReturnNullPointer };
        ManagedProxyToNativeParameter strict = new ManagedProxyToNativeParameter { Option = ManagedProxyToNativeOption.ThrowIfNull, ArgName = "arg" };
        // With no parameter a null proxy leaves the slot untouched at 7.
        Assert.Equal(new long[] { 7, 7, 7 }, new[] { Face(null), Part(null), Maker(null) });
        // ReturnNullPointer makes each conversion write 0 for a null proxy.
        Assert.Equal(new long[] { 0, 0, 0 }, new[] { Face(returnNull), Part(returnNull), Maker(returnNull) });
        // ThrowIfNull throws with ParamName taken from ArgName, and FunctionId records the header
        // file and line where the null check stands.
        ArgumentNullExceptionProxy face = Assert.Throws<ArgumentNullExceptionProxy>(() => Face(strict));
        ArgumentNullExceptionProxy part = Assert.Throws<ArgumentNullExceptionProxy>(() => Part(strict));
        ArgumentNullExceptionProxy maker = Assert.Throws<ArgumentNullExceptionProxy>(() => Maker(strict));
        Assert.All(new[] { face, part, maker }, e => Assert.Equal("arg", e.ParamName));
        Assert.True(face.FunctionId.File.EndsWith("APIGFaceProxyTypeConverter.h") && face.FunctionId.Line == 99);
        Assert.True(part.FunctionId.File.EndsWith("APIDPartProxyTypeConverter.h") && part.FunctionId.Line == 79);
        Assert.True(maker.FunctionId.File.EndsWith("APIPartMakerProxyTypeConverter.h") && maker.FunctionId.Line == 79);
    }

    [Fact]
    public void EmptySlotsGiveNullPlanesAndCurvesButTheRefFormHasNoCheck()
    {
        long slot = 0;
        // Both out-values start non-null, so the test can see the conversions replace them with
        // null.
        PlaneProxy plane = new PlaneProxy((Plane*)1, false), tagged = plane, byRef = null;
        CurveProxy curve = new CurveProxy((GCurve*)1, false);
        Module1.ConvertPlaneFromNative((ame*)&slot, ref plane);
        Module1.ConvertPlaneFromNative((ame*)&slot, ref tagged, default(_api_proxytype_tag_owner));
        Module1.ConvertCurveFromNative((ald*)&slot, ref curve, default(_api_proxytype_tag_owner));
        // The by-ref form on the same empty slot gives a proxy holding a null pointer, not a null
        // proxy.
        Module1.ConvertPlaneFromNativeRef((ame*)&slot, ref byRef, default(_api_proxytype_tag_refclass));
        Assert.Null(plane);
        Assert.Null(tagged);
        Assert.Null(curve);
        Assert.True(byRef.getNativeObjectAsPlane() == null);
    }

    [Fact]
    public void ReleasesAndFreesRunTwiceDoNothingTheSecondTime()
    {
        // Each slot owns a real block; the last is a one-word run read as vector storage.
        long[] slots = { (long)New<Plane>(), (long)New<DoubleParameterValue>(), (long)New<SpecialParameterValue>(), (long)New<FailureMessage>(), (long)Words(0) };
        fixed (long* s = slots)
        {
            for (int pass = 0; pass < 2; pass++)
            {
                // LastFreed is reset on each pass, so after the loop it shows only what the second
                // pass freed, which must be nothing.
                HostNative.LastFreed = null;
                Module1.ReleasePlane((ame*)&s[0]);
                Module1.ReleaseDoubleParameterValue((anh*)&s[1]);
                Module1.ReleaseSpecialParameterValue((ani*)&s[2]);
                Module1.ReleaseFailureMessage((alk*)&s[3]);
                Module1.FreeVectorStorage((crs.ara*)&s[4]);
            }
        }
        Assert.True(HostNative.LastFreed == null);
        // Every slot must end at 0 after the first pass zeroes it.
        Assert.Equal(new long[5], slots);
    }

    [Fact]
    public void DeletersFreeOnlyWithBitOneAndOtherwiseLeaveTheStorageIntact()
    {
        DoubleParameterValue* d = New<DoubleParameterValue>();
        SpecialParameterValue* s = New<SpecialParameterValue>();
        FailureMessage* message = New<FailureMessage>();
        ajc* link = New<ajc>();
        *(long*)d = 1;
        *(long*)s = 2;
        *(long*)message = 3;
        *(long*)link = 4;
        HostNative.LastFreed = null;
        // Neither 0 nor 0x4 has bit 0x1 set, so no deleter may free and every marker must stay.
        foreach (uint flags in new uint[] { 0, 0x4 })
        {
            Module1.DeleteDoubleParameterValue(d, flags);
            Module1.DeleteSpecialParameterValue(s, flags);
            Module1.DeleteFailureMessage(message, flags);
            Module1.DeleteProxyLink(link, flags);
        }
        Assert.True(HostNative.LastFreed == null);
        Assert.Equal(new long[] { 1, 2, 3, 4 }, new[] { *(long*)d, *(long*)s, *(long*)message, *(long*)link });
        // 0x5 has bit 0x1 set, so each of these deleters frees its block.
        Module1.DeleteDoubleParameterValue(d, 0x5);
        Assert.True(HostNative.LastFreed == d);
        Module1.DeleteSpecialParameterValue(s, 0x5);
        Assert.True(HostNative.LastFreed == s);
        // The message and the link are never deleted with bit 0x1 here, so the test frees them
        // itself.
        NativeMemory.Free(message);
        NativeMemory.Free(link);
    }
}
