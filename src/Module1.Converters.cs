/// <summary>
/// The converters that the module's public conversions hand on to. A container slot holds the
/// address of a block: an 8-byte element count, then the elements.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Copies the proxy's ElementId value into the native slot; managedObj must not be null, as
    /// reading Id from null throws NullReferenceException.
    /// </summary>
    internal static unsafe void fli(Autodesk.Revit.Proxy.DB.ElementIdProxy managedObj, ElementId* nativeObj, ManagedProxyToNativeParameter convParam) => *nativeObj = managedObj.Id;
    /// <summary>
    /// The same struct copy for a HostOrLinkElementId, so both the link instance id and the linked
    /// element id reach the slot in one assignment.
    /// </summary>
    internal static unsafe void fne(Autodesk.Revit.Proxy.DB.LinkElementIdProxy managedObj, HostOrLinkElementId* nativeObj, ManagedProxyToNativeParameter convParam) => *nativeObj = managedObj.Id;
    internal static unsafe void flf(Autodesk.Revit.Proxy.DB.DocumentProxy managedObj, ADocument** nativeObj, ManagedProxyToNativeParameter convParam) => *nativeObj = managedObj.getNativeObjectAsADocument();
    /// <summary>
    /// Writes the const-access pointer the proxy gives; the tests expect it to equal the address of
    /// the document's ConstAccess field.
    /// </summary>
    internal static unsafe void flg(Autodesk.Revit.Proxy.DB.DocumentProxy managedObj, ControlledConstDocAccess** nativeObj, ManagedProxyToNativeParameter convParam) => *nativeObj = managedObj.getNativeObjectAsControlledConstDocAccess();
    /// <summary>
    /// Only the address is written: the proxy keeps its pointer and its Owned flag, so proxy and
    /// slot then refer to the same curve.
    /// </summary>
    internal static unsafe void flk(Autodesk.Revit.Proxy.DB.CurveProxy managedObj, GCurve** nativeObj, ManagedProxyToNativeParameter convParam) => *nativeObj = managedObj.getNativeObjectAsGCurve();
    /// <summary>
    /// The native struct is copied into a new record, so later writes to the native memory do not
    /// reach the proxy.
    /// </summary>
    internal static unsafe void fnd(HostOrLinkElementId* nativeObj, ref Autodesk.Revit.Proxy.DB.LinkElementIdProxy managedObj) => managedObj = new Autodesk.Revit.Proxy.DB.LinkElementIdProxy(*nativeObj);
    /// <summary>
    /// The curve leaves its owning slot, so the slot reads 0 and the proxy owns the curve.
    /// </summary>
    internal static unsafe void flj(ald* nativeObj, ref Autodesk.Revit.Proxy.DB.CurveProxy managedObj) => managedObj = new Autodesk.Revit.Proxy.DB.CurveProxy(TakeCurvePtr(nativeObj), true);
    /// <summary>
    /// As for curves, TakePlanePtr empties the slot, and whatever it returns, null included, goes
    /// into a new proxy made with owned true.
    /// </summary>
    internal static unsafe void fml(ame* nativeObj, ref Autodesk.Revit.Proxy.DB.PlaneProxy managedObj) => managedObj = new Autodesk.Revit.Proxy.DB.PlaneProxy(TakePlanePtr(nativeObj), true);
    /// <summary>
    /// The native object is borrowed, so the proxy is made with owned false.
    /// </summary>
    internal static unsafe void fnf(PartMaker* nativeObj, ref Autodesk.Revit.Proxy.DB.PartMakerProxy managedObj) => managedObj = (Autodesk.Revit.Proxy.DB.PartMakerProxy)PartMakerProxy_PartMaker_Creator(nativeObj, false);
    internal static unsafe void fnn(PartMakerMethodToDivideVolumes* nativeObj, ref Autodesk.Revit.Proxy.DB.PartMakerMethodToDivideVolumesProxy managedObj) => managedObj = (Autodesk.Revit.Proxy.DB.PartMakerMethodToDivideVolumesProxy)PartMakerMethodToDivideVolumesProxy_PartMakerMethodToDivideVolumes_Creator(nativeObj, false);
    /// <summary>
    /// Each element is an owning curve slot; every curve moves out of it into the list.
    /// </summary>
    internal static unsafe void frb(amj* nativeObj, ref System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.CurveProxy> managedObj, _api_proxytype_tag_ownerarr tag)
    {
        long* block = (long*)*(long*)(nativeObj);
        // Curve slots start one word past the count; with block {2, 0x600, 0x700} the loop visits
        // the slots holding 0x600 and 0x700.
        ald* slots = (ald*)(block + 1);
        System.Collections.Generic.List<Autodesk.Revit.Proxy.DB.CurveProxy> list = new System.Collections.Generic.List<Autodesk.Revit.Proxy.DB.CurveProxy>();
        // A count of 0 gives an empty list; the block itself is neither freed nor resized here.
        for (long i = 0; i < block[0]; i++)
        {
            Autodesk.Revit.Proxy.DB.CurveProxy curve = null;
            // The owner tag picks the overload that moves each curve out, so afterwards every slot
            // in the block reads 0, as in {2, 0, 0}; the tests expect a slot already at 0 to give
            // a null entry.
            ConvertCurveFromNative(slots + i, ref curve, default(_api_proxytype_tag_owner));
            list.Add(curve);
        }
        // managedObj is replaced only after the loop, so a conversion that throws leaves the
        // caller's reference as it was.
        managedObj = list;
    }
    internal static unsafe void frl(ref System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.CurveProxy> managedObj, amr* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_arr tag)
    {
        // Eight bytes per element, one curve pointer each, so two curves make a 24-byte block {2,
        // p0, p1}; Count is read first, so managedObj must not be null.
        GCurve** curves = (GCurve**)AllocBlock(nativeObj, managedObj.Count, 8);
        for (int i = 0; i < managedObj.Count; i++)
        {
            Autodesk.Revit.Proxy.DB.CurveProxy curve = managedObj[i];
            // The refclass tag copies the pointer without emptying the proxy, so each proxy keeps
            // its curve while the block also refers to it.
            ConvertCurveToNative(ref curve, curves + i, convParam, default(_api_proxytype_tag_refclass));
        }
    }
    /// <summary>
    /// The address-of picks the ConvertElementIdFromNative overload whose signature matches the
    /// function pointer type, the one taking the elementid tag.
    /// </summary>
    internal static unsafe void frj(crs_impl.amm* nativeObj, ref System.Collections.Generic.ICollection<Autodesk.Revit.Proxy.DB.ElementIdProxy> managedObj, _api_proxytype_tag_set tag) => managedObj = ReadBlockAsSet<ElementId, Autodesk.Revit.Proxy.DB.ElementIdProxy, _api_proxytype_tag_elementid>(nativeObj, &ConvertElementIdFromNative);
    internal static unsafe void frj(crs_impl.amm* nativeObj, ref System.Collections.Generic.ISet<Autodesk.Revit.Proxy.DB.ElementIdProxy> managedObj, _api_proxytype_tag_set tag) => managedObj = ReadBlockAsSet<ElementId, Autodesk.Revit.Proxy.DB.ElementIdProxy, _api_proxytype_tag_elementid>(nativeObj, &ConvertElementIdFromNative);
    /// <summary>
    /// Each id takes sizeof(ElementId) bytes; ids 1, 2 and 3 give the block {3, 1, 2, 3} in the
    /// collection's enumeration order.
    /// </summary>
    internal static unsafe void frf(ref System.Collections.Generic.ICollection<Autodesk.Revit.Proxy.DB.ElementIdProxy> managedObj, crs_impl.amm* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_set tag) => WriteBlock<ElementId, Autodesk.Revit.Proxy.DB.ElementIdProxy, _api_proxytype_tag_elementid>(managedObj, nativeObj, convParam, &ConvertElementIdToNative);
    /// <summary>
    /// The HashSet keeps entries that compare equal only once, so the result can hold fewer
    /// elements than the block's count.
    /// </summary>
    internal static unsafe void fri(crs_impl.amp* nativeObj, ref System.Collections.Generic.ICollection<Autodesk.Revit.Proxy.DB.LinkElementIdProxy> managedObj, _api_proxytype_tag_set tag) => managedObj = ReadBlockAsSet<HostOrLinkElementId, Autodesk.Revit.Proxy.DB.LinkElementIdProxy, _api_proxytype_tag_hostorlinkelementid>(nativeObj, &ConvertLinkElementIdFromNative);
    internal static unsafe void frk(ref System.Collections.Generic.ICollection<Autodesk.Revit.Proxy.DB.LinkElementIdProxy> managedObj, crs_impl.amp* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_set tag) => WriteBlock<HostOrLinkElementId, Autodesk.Revit.Proxy.DB.LinkElementIdProxy, _api_proxytype_tag_hostorlinkelementid>(managedObj, nativeObj, convParam, &ConvertLinkElementIdToNative);
    /// <summary>
    /// The block's elements are (ElementId, double) pairs.
    /// </summary>
    internal static unsafe void frd(crs.aml* nativeObj, ref System.Collections.Generic.IDictionary<Autodesk.Revit.Proxy.DB.ElementIdProxy, double> managedObj, _api_proxytype_tag_map tag)
    {
        long* block = (long*)*(long*)(nativeObj);
        System.Collections.Generic.Dictionary<Autodesk.Revit.Proxy.DB.ElementIdProxy, double> map = new System.Collections.Generic.Dictionary<Autodesk.Revit.Proxy.DB.ElementIdProxy, double>();
        for (long i = 0; i < block[0]; i++)
        {
            Autodesk.Revit.Proxy.DB.ElementIdProxy id = null;
            double value = 0;
            // Pair i starts at word 1 + 2i, so for i = 1 the id is word 3 and the value word 4;
            // this layout needs an ElementId to fill exactly one 8-byte word.
            ConvertElementIdFromNative((ElementId*)(block + 1 + 2 * i), ref id, default(_api_proxytype_tag_elementid));
            ConvertDoubleFromNative((double*)(block + 2 + 2 * i), ref value, default(_api_proxytype_tag_implicit));
            // Dictionary.Add throws ArgumentException for a key already present, so a block
            // holding the same id twice fails the whole conversion and leaves managedObj
            // unchanged.
            map.Add(id, value);
        }
        managedObj = map;
    }
    /// <summary>
    /// Walks the stamp's element-set slots from begin to end, one set of ids per slot.
    /// </summary>
    internal static unsafe void fpb(MemoryStamp* nativeObj, ref System.Collections.Generic.IList<System.Collections.Generic.ICollection<Autodesk.Revit.Proxy.DB.ElementIdProxy>> managedObj, _api_proxytype_tag_arr tag)
    {
        System.Collections.Generic.List<System.Collections.Generic.ICollection<Autodesk.Revit.Proxy.DB.ElementIdProxy>> list = new System.Collections.Generic.List<System.Collections.Generic.ICollection<Autodesk.Revit.Proxy.DB.ElementIdProxy>>();
        std70.ato iterator;
        std70.ato end;
        // The tests expect the stamp's first word to be the end address, with the begin one word
        // back per slot, so a stamp whose count word is 2 walks two slots.
        GetBeginIterator(nativeObj, &iterator);
        GetEndIterator(nativeObj, &end);
        for (; !IsIteratorEqual(&iterator, &end); AdvanceIterator(&iterator))
        {
            System.Collections.Generic.ICollection<Autodesk.Revit.Proxy.DB.ElementIdProxy> set = null;
            // The iterator's target is the slot itself, and each slot holds the address of a
            // count-prefixed block of ElementIds, which is read as a set.
            ConvertElementIdCollectionFromNative(GetIteratorTarget(&iterator), ref set);
            list.Add(set);
        }
        managedObj = list;
    }
    /// <summary>
    /// A set of the block's elements, each made by convert, as the tagged set converters need.
    /// </summary>
    private static unsafe System.Collections.Generic.HashSet<TManaged> ReadBlockAsSet<TNative, TManaged, TTag>(void* nativeObj, delegate*<TNative*, ref TManaged, TTag, void> convert) where TNative : unmanaged
    {
        long* block = (long*)*(long*)(nativeObj);
        TNative* elements = (TNative*)(block + 1);
        System.Collections.Generic.HashSet<TManaged> set = new System.Collections.Generic.HashSet<TManaged>();
        for (long i = 0; i < block[0]; i++)
        {
            // Each element starts at its default, null for proxy types, before convert fills it;
            // the tag is passed as default because it only picks an overload.
            TManaged element = default;
            convert(elements + i, ref element, default);
            set.Add(element);
        }
        return set;
    }
    /// <summary>
    /// A new block in the slot, holding each element of the collection as convert writes it.
    /// </summary>
    private static unsafe void WriteBlock<TNative, TManaged, TTag>(System.Collections.Generic.ICollection<TManaged> managedObj, void* nativeObj, ManagedProxyToNativeParameter convParam, delegate*<TManaged, TNative*, ManagedProxyToNativeParameter, TTag, void> convert) where TNative : unmanaged
    {
        // The count comes from managedObj.Count before the loop, and foreach then writes one
        // element per item, so the two agree only while the collection matches its Count.
        TNative* elements = (TNative*)AllocBlock(nativeObj, managedObj.Count, (ulong)sizeof(TNative));
        // Elements are written in enumeration order; for a HashSet that order is not defined.
        foreach (TManaged element in managedObj)
        {
            // elements++ gives convert the current element's address and then steps one TNative
            // forward.
            convert(element, elements++, convParam, default);
        }
    }
    /// <summary>
    /// Makes a block for count elements of elementSize bytes, stores its address in the slot and
    /// returns where the elements start.
    /// </summary>
    private static unsafe void* AllocBlock(void* slot, int count, ulong elementSize)
    {
        // hbp takes a number of units and a unit size, so passing the byte total with size 1 asks
        // for 8 + count * elementSize bytes; three 8-byte ids need 32.
        long* block = (long*)hbp(8 + (ulong)count * elementSize, 1);
        *block = count;
        *(long*)(slot) = (long)block;
        // Pointer arithmetic on long* steps 8 bytes, so the elements start right after the count
        // word.
        return block + 1;
    }
}
