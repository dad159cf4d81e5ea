/*
 * Converts between managed proxy objects and native pointers, and manages small holders that each
 * store one native pointer or GC handle address in their first 64-bit word. Most holder helpers
 * follow one pattern: Take reads the word and clears it, Peek only reads it, Move shifts it from
 * one holder to another, and Release runs a cleanup pair before zeroing it. The to-native
 * converters share one null policy driven by ManagedProxyToNativeParameter. The tag-typed
 * overloads repeat the untagged bodies so callers can select a conversion by tag type. GC handle
 * helpers allocate, duplicate and free handles kept in the same kind of word, and the buffer and
 * iterator helpers step through native arrays in 8-byte units.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// A null proxy has three outcomes. With no convParam the method returns and leaves *nativeObj
    /// as it was. With Option ReturnNullPointer it writes a zero pointer. Any other option throws
    /// ArgumentNullExceptionProxy naming convParam.ArgName. A non-null proxy supplies its pointer
    /// through getNativeObjectAsConstGFace.
    /// </summary>
    internal static unsafe void ConvertFaceToNative(Autodesk.Revit.Proxy.DB.FaceProxy managedObj, GFace** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }
            else if (convParam.Option == ManagedProxyToNativeOption.ReturnNullPointer)
            {
                *(long*)(nativeObj) = 0;
                return;
            }
            // The function name and header location go into FunctionIdProxy so the thrown
            // exception identifies which converter rejected the null proxy.
            string functionName = "APIGFaceProxyTypeConverter::ManagedToNative";
            throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy(@"F:\Ship_4_0\2027_px64\Source\Foundation\GeomUtilAPI\inc\APIGFaceProxyTypeConverter.h", 99, functionName), convParam.ArgName, convParam.ToString());
        }
        *nativeObj = managedObj.getNativeObjectAsConstGFace();
    }
    /// <summary>
    /// Uses the same null policy as ConvertFaceToNative; a non-null proxy yields its pointer from
    /// getNativeObjectAsPartMaker.
    /// </summary>
    internal static unsafe void ConvertPartMakerToNative(Autodesk.Revit.Proxy.DB.PartMakerProxy managedObj, PartMaker** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj is null)
        {
            if (convParam == null)
            {
                return;
            }
            else if (convParam.Option == ManagedProxyToNativeOption.ReturnNullPointer)
            {
                *(long*)(nativeObj) = 0;
                return;
            }
            string functionName = "APIPartMakerProxyTypeConverter::ManagedToNative";
            throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy(@"F:\Ship_4_0\2027_px64\Source\DPart\DPartDBAPI\inc\APIPartMakerProxyTypeConverter.h", 79, functionName), convParam.ArgName, convParam.ToString());
        }
        *nativeObj = managedObj.getNativeObjectAsPartMaker();
    }
    /// <summary>
    /// Uses the same null policy as ConvertFaceToNative; a non-null proxy yields its DPart pointer
    /// from getNativeObjectAsDPart.
    /// </summary>
    internal static unsafe void ConvertPartToNative(Autodesk.Revit.Proxy.DB.PartProxy managedObj, DPart** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj is null)
        {
            if (convParam == null)
            {
                return;
            }
            else if (convParam.Option == ManagedProxyToNativeOption.ReturnNullPointer)
            {
                *(long*)(nativeObj) = 0;
                return;
            }
            string functionName = "APIDPartProxyTypeConverter::ManagedToNative";
            throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy(@"F:\Ship_4_0\2027_px64\Source\DPart\DPartDBAPI\inc\APIDPartProxyTypeConverter.h", 79, functionName), convParam.ArgName, convParam.ToString());
        }
        *nativeObj = managedObj.getNativeObjectAsDPart();
    }
    /// <summary>
    /// Wraps the native pointer in a new PartProxy and passes owned to the constructor unchanged;
    /// the U1 marshaling makes the flag cross the boundary as a single byte.
    /// </summary>
    internal static unsafe object PartProxy_DPart_Creator(DPart* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new Autodesk.Revit.Proxy.DB.PartProxy(pNativeObj, owned);
    /// <summary>
    /// Reinterprets the box holder as the anq slot type so that FreeGcHandle can free the handle
    /// and zero the slot.
    /// </summary>
    internal static unsafe void FreeHandleRef(APIUnmanagedBoxes.amq* holder) => FreeGcHandle((anq*)holder);
    /// <summary>
    /// Puts in holder a second, independent GC handle to the object that source's handle targets,
    /// then returns holder for chaining.
    /// </summary>
    internal static unsafe APIUnmanagedBoxes.amq* CopyGcHandle(APIUnmanagedBoxes.amq* holder, APIUnmanagedBoxes.amq* source)
    {
        DuplicateGcHandle((anq*)holder, (anq*)source);
        return holder;
    }
    internal static unsafe object PartMakerMethodToDivideVolumesProxy_PartMakerMethodToDivideVolumes_Creator(PartMakerMethodToDivideVolumes* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new Autodesk.Revit.Proxy.DB.PartMakerMethodToDivideVolumesProxy(pNativeObj, owned);
    internal static unsafe object PartMakerProxy_PartMaker_Creator(PartMaker* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned) => new Autodesk.Revit.Proxy.DB.PartMakerProxy(pNativeObj, owned);
    /// <summary>
    /// Zeroes the slot and returns it; no release call is made on any pointer it held before.
    /// </summary>
    internal static unsafe amr* ClearCurveArrayPtr(amr* holder)
    {
        *(long*)(holder) = 0;
        return holder;
    }
    internal static unsafe ame* ClearPlanePtr(ame* holder)
    {
        *(long*)(holder) = 0;
        return holder;
    }
    /// <summary>
    /// Returns true when the curve slot holds a zero pointer; the second argument is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCurveEmpty(ald* holder, void* unused) => *(long*)(holder) == 0;
    /// <summary>
    /// Transfers the pointer. Source is cleared before holder receives it, so only holder refers to
    /// the value afterwards. For example, source A and holder B become source 0 and holder A. B is
    /// overwritten without a release call.
    /// </summary>
    internal static unsafe alz* MoveDoubleParameterValue(alz* holder, anh* source, void* unused)
    {
        DoubleParameterValue* value = (DoubleParameterValue*)*(long*)(source);
        *(long*)(source) = 0;
        *(long*)(holder) = (long)value;
        return holder;
    }
    /// <summary>
    /// Performs the same transfer as MoveDoubleParameterValue, for a SpecialParameterValue, into
    /// the same alz slot type.
    /// </summary>
    internal static unsafe alz* MoveSpecialParameterValue(alz* holder, ani* source, void* unused)
    {
        SpecialParameterValue* value = (SpecialParameterValue*)*(long*)(source);
        *(long*)(source) = 0;
        *(long*)(holder) = (long)value;
        return holder;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPlaneEmpty(ame* holder, void* unused) => *(long*)(holder) == 0;
    /// <summary>
    /// Casts the native int straight to the proxy enum with no range check, so a native value
    /// outside the named members arrives unchanged as an unnamed enum value.
    /// </summary>
    internal static unsafe void ConvertOrientationFromNative(PartEdgeConditionOrientation.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.PartEdgeConditionOrientationProxy managedObj) => managedObj = (Autodesk.Revit.Proxy.DB.PartEdgeConditionOrientationProxy)(*(int*)(nativeObj));
    internal static unsafe void ConvertOrientationToNative(ref Autodesk.Revit.Proxy.DB.PartEdgeConditionOrientationProxy managedObj, PartEdgeConditionOrientation.Enum* nativeObj, ManagedProxyToNativeParameter convParam) => *(int*)(nativeObj) = (int)(managedObj);
    internal static unsafe void ConvertDoubleFromNative(double* nativeObj, ref double managedObj) => managedObj = *nativeObj;
    internal static unsafe void ConvertDoubleToNative(ref double managedObj, double* nativeObj, ManagedProxyToNativeParameter convParam) => *nativeObj = managedObj;
    /// <summary>
    /// Dereferencing copies the native ElementId into the proxy constructor's argument.
    /// </summary>
    internal static unsafe void ConvertElementIdFromNative(ElementId* nativeObj, ref Autodesk.Revit.Proxy.DB.ElementIdProxy managedObj) => managedObj = new Autodesk.Revit.Proxy.DB.ElementIdProxy(*nativeObj);
    /// <summary>
    /// Delegates to fli; managedObj is passed on by value and is never reassigned here.
    /// </summary>
    internal static unsafe void ConvertElementIdToNative(ref Autodesk.Revit.Proxy.DB.ElementIdProxy managedObj, ElementId* nativeObj, ManagedProxyToNativeParameter convParam) => fli(managedObj, nativeObj, convParam);
    /// <summary>
    /// Reads the native value as a byte, so any non-zero byte becomes true, not only 1.
    /// </summary>
    internal static unsafe void ConvertBoolFromNative(bool* nativeObj, ref bool managedObj) => managedObj = *(byte*)(nativeObj) != 0;
    internal static unsafe void ConvertBoolToNative(ref bool managedObj, bool* nativeObj, ManagedProxyToNativeParameter convParam) => *nativeObj = managedObj;
    internal static unsafe void ConvertIntFromNative(int* nativeObj, ref int managedObj) => managedObj = *nativeObj;
    internal static unsafe void ConvertIntToNative(ref int managedObj, int* nativeObj, ManagedProxyToNativeParameter convParam) => *nativeObj = managedObj;
    /// <summary>
    /// frb does the conversion; the ownerarr tag value only selects which overload runs.
    /// </summary>
    internal static unsafe void ConvertCurveListFromNative(amj* nativeObj, ref System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.CurveProxy> managedObj)
    {
        frb(nativeObj, ref managedObj, default(_api_proxytype_tag_ownerarr));
    }
    /// <summary>
    /// A zero slot maps to a null PlaneProxy, so fml is only reached with a non-empty slot.
    /// </summary>
    internal static unsafe void ConvertPlaneFromNative(ame* nativeObj, ref Autodesk.Revit.Proxy.DB.PlaneProxy managedObj)
    {
        if (*(long*)(nativeObj) == 0)
        {
            managedObj = null;
        }
        else
        {
            fml(nativeObj, ref managedObj);
        }
    }
    /// <summary>
    /// frd builds the dictionary; the map tag only selects the overload.
    /// </summary>
    internal static unsafe void ConvertElementIdDoubleMapFromNative(crs.aml* nativeObj, ref System.Collections.Generic.IDictionary<Autodesk.Revit.Proxy.DB.ElementIdProxy, double> managedObj)
    {
        frd(nativeObj, ref managedObj, default(_api_proxytype_tag_map));
    }
    internal static unsafe void ConvertDocumentToNative(ref Autodesk.Revit.Proxy.DB.DocumentProxy managedObj, ADocument** nativeObj, ManagedProxyToNativeParameter convParam) => flf(managedObj, nativeObj, convParam);
    /// <summary>
    /// frf fills the native set from the managed collection, with the set tag choosing the
    /// overload.
    /// </summary>
    internal static unsafe void ConvertElementIdSetToNative(ref System.Collections.Generic.ICollection<Autodesk.Revit.Proxy.DB.ElementIdProxy> managedObj, crs_impl.amm* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        frf(ref managedObj, nativeObj, convParam, default(_api_proxytype_tag_set));
    }
    internal static unsafe void ConvertConstDocumentToNative(ref Autodesk.Revit.Proxy.DB.DocumentProxy managedObj, ControlledConstDocAccess** nativeObj, ManagedProxyToNativeParameter convParam) => flg(managedObj, nativeObj, convParam);
    internal static unsafe void ConvertPartMakerFromNative(PartMaker* nativeObj, ref Autodesk.Revit.Proxy.DB.PartMakerProxy managedObj) => fnf(nativeObj, ref managedObj);
    /// <summary>
    /// Forwards the ref value by value, so ConvertFaceToNative's null policy applies and managedObj
    /// is never reassigned.
    /// </summary>
    internal static unsafe void ConvertFaceToNativeByRef(ref Autodesk.Revit.Proxy.DB.FaceProxy managedObj, GFace** nativeObj, ManagedProxyToNativeParameter convParam) => ConvertFaceToNative(managedObj, nativeObj, convParam);
    internal static unsafe void ConvertLinkElementIdSetFromNative(crs_impl.amp* nativeObj, ref System.Collections.Generic.ICollection<Autodesk.Revit.Proxy.DB.LinkElementIdProxy> managedObj)
    {
        fri(nativeObj, ref managedObj, default(_api_proxytype_tag_set));
    }
    /// <summary>
    /// frj fills the ICollection reference from the native set.
    /// </summary>
    internal static unsafe void ConvertElementIdCollectionFromNative(crs_impl.amm* nativeObj, ref System.Collections.Generic.ICollection<Autodesk.Revit.Proxy.DB.ElementIdProxy> managedObj)
    {
        frj(nativeObj, ref managedObj, default(_api_proxytype_tag_set));
    }
    internal static unsafe void ConvertLinkElementIdSetToNative(ref System.Collections.Generic.ICollection<Autodesk.Revit.Proxy.DB.LinkElementIdProxy> managedObj, crs_impl.amp* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        frk(ref managedObj, nativeObj, convParam, default(_api_proxytype_tag_set));
    }
    internal static unsafe void ConvertCurveListToNative(ref System.Collections.Generic.IList<Autodesk.Revit.Proxy.DB.CurveProxy> managedObj, amr* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        frl(ref managedObj, nativeObj, convParam, default(_api_proxytype_tag_arr));
    }
    internal static unsafe void ConvertLinkElementIdToNative(ref Autodesk.Revit.Proxy.DB.LinkElementIdProxy managedObj, HostOrLinkElementId* nativeObj, ManagedProxyToNativeParameter convParam) => fne(managedObj, nativeObj, convParam);
    /// <summary>
    /// Makes the same frj call as ConvertElementIdCollectionFromNative, here filling an ISet-typed
    /// reference.
    /// </summary>
    internal static unsafe void ConvertElementIdSetFromNative(crs_impl.amm* nativeObj, ref System.Collections.Generic.ISet<Autodesk.Revit.Proxy.DB.ElementIdProxy> managedObj)
    {
        frj(nativeObj, ref managedObj, default(_api_proxytype_tag_set));
    }
    internal static unsafe void ConvertPartToNativeByRef(ref Autodesk.Revit.Proxy.DB.PartProxy managedObj, DPart** nativeObj, ManagedProxyToNativeParameter convParam) => ConvertPartToNative(managedObj, nativeObj, convParam);
    /// <summary>
    /// fpb fills the list of ElementIdProxy collections from the MemoryStamp, tagged as an array
    /// conversion.
    /// </summary>
    internal static unsafe void ConvertElementIdGroupsFromNative(MemoryStamp* nativeObj, ref System.Collections.Generic.IList<System.Collections.Generic.ICollection<Autodesk.Revit.Proxy.DB.ElementIdProxy>> managedObj)
    {
        fpb(nativeObj, ref managedObj, default(_api_proxytype_tag_arr));
    }
    internal static unsafe void ConvertPartMakerToNativeByRef(ref Autodesk.Revit.Proxy.DB.PartMakerProxy managedObj, PartMaker** nativeObj, ManagedProxyToNativeParameter convParam) => ConvertPartMakerToNative(managedObj, nativeObj, convParam);
    internal static unsafe void ConvertDivideVolumesFromNative(PartMakerMethodToDivideVolumes* nativeObj, ref Autodesk.Revit.Proxy.DB.PartMakerMethodToDivideVolumesProxy managedObj) => fnn(nativeObj, ref managedObj);
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over this helper. The slot's word is turned back
    /// into a GCHandle and freed. The slot is then zeroed so the holder no longer carries the freed
    /// handle value.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(anq* holder)
    {
        GCHandle handle = (GCHandle)(nint)(*(long*)(holder));
        handle.Free();
        *(long*)(holder) = 0;
    }
    /// <summary>
    /// Calls GCHandle.Alloc on the source handle's Target to create a new handle. Holder and source
    /// each then own a separate handle, and each must be freed on its own. Freeing one leaves the
    /// other valid.
    /// </summary>
    internal static unsafe anq* DuplicateGcHandle(anq* holder, anq* source)
    {
        GCHandle sourceHandle = (GCHandle)(nint)(*(long*)(source));
        *(long*)(holder) = (nint)GCHandle.Alloc(sourceHandle.Target);
        return holder;
    }
    internal static unsafe crs_impl.amp* ClearLinkIdSetPtr(crs_impl.amp* holder)
    {
        *(long*)(holder) = 0;
        return holder;
    }
    /// <summary>
    /// Cleanup runs only for a non-null pointer, calling gxn and then gwm. The slot is zeroed in
    /// every case, so a second release call finds zero and skips the cleanup.
    /// </summary>
    internal static unsafe void ReleaseSpecialParameterValue(ani* holder)
    {
        SpecialParameterValue* value = (SpecialParameterValue*)*(long*)(holder);
        if (value != null)
        {
            gxn(value);
            gwm(value);
        }
        *(long*)(holder) = 0;
    }
    /// <summary>
    /// Follows the same release pattern as ReleaseSpecialParameterValue, with gxo and then gwc on a
    /// non-null value.
    /// </summary>
    internal static unsafe void ReleaseDoubleParameterValue(anh* holder)
    {
        DoubleParameterValue* value = (DoubleParameterValue*)*(long*)(holder);
        if (value != null)
        {
            gxo(value);
            gwc(value);
        }
        *(long*)(holder) = 0;
    }
    /// <summary>
    /// Returns the pointer and clears the slot. PeekPlanePtr reads the same word without clearing
    /// it, so the holder still refers to the plane afterwards.
    /// </summary>
    internal static unsafe Plane* TakePlanePtr(ame* holder)
    {
        Plane* value = (Plane*)*(long*)(holder);
        *(long*)(holder) = 0;
        return value;
    }
    internal static unsafe Plane* PeekPlanePtr(ame* holder) => (Plane*)*(long*)(holder);
    /// <summary>
    /// Calls gwq and then gwp on a non-null plane. The slot is zeroed whether or not a plane was
    /// present.
    /// </summary>
    internal static unsafe void ReleasePlane(ame* holder)
    {
        Plane* value = (Plane*)*(long*)(holder);
        if (value != null)
        {
            gwq(value);
            gwp(value);
        }
        *(long*)(holder) = 0;
    }
    /// <summary>
    /// Returns the curve pointer and clears the slot. PeekCurvePtr below reads the word without
    /// clearing it.
    /// </summary>
    internal static unsafe GCurve* TakeCurvePtr(ald* holder)
    {
        GCurve* value = (GCurve*)*(long*)(holder);
        *(long*)(holder) = 0;
        return value;
    }
    internal static unsafe GCurve* PeekCurvePtr(ald* holder) => (GCurve*)*(long*)(holder);
    /// <summary>
    /// Moves a curve pointer between two curve slots. For example, source A and holder B become
    /// holder A and source 0. B is overwritten without a release call.
    /// </summary>
    internal static unsafe ald* MoveCurvePtr(ald* holder, ald* source)
    {
        GCurve* value = (GCurve*)*(long*)(source);
        *(long*)(source) = 0;
        *(long*)(holder) = (long)value;
        return holder;
    }
    /// <summary>
    /// A non-null message goes through gxm and then a 184-byte delete. The slot is zeroed
    /// afterwards in either case.
    /// </summary>
    internal static unsafe void ReleaseFailureMessage(alk* holder)
    {
        FailureMessage* value = (FailureMessage*)*(long*)(holder);
        if (value != null)
        {
            gxm(value);
            delete(value, 184);
        }
        *(long*)(holder) = 0;
    }
    /// <summary>
    /// Clears source before storing its pointer in holder, so only holder refers to the message
    /// afterwards.
    /// </summary>
    internal static unsafe alk* MoveFailureMessage(alk* holder, alk* source)
    {
        FailureMessage* value = (FailureMessage*)*(long*)(source);
        *(long*)(source) = 0;
        *(long*)(holder) = (long)value;
        return holder;
    }
    /// <summary>
    /// GCHandle.Alloc with the default handle type keeps the Type object reachable until the handle
    /// is freed, for example through FreeHandleRef.
    /// </summary>
    internal static unsafe APIUnmanagedBoxes.amq* AllocGcHandleForType(APIUnmanagedBoxes.amq* holder, System.Type pObject)
    {
        *(long*)(holder) = (nint)GCHandle.Alloc(pObject);
        return holder;
    }
    internal static unsafe crs_impl.amm* ClearElementIdSetPtr(crs_impl.amm* holder)
    {
        *(long*)(holder) = 0;
        return holder;
    }
    /// <summary>
    /// Zeroes the slot before fte runs, so fte starts from a zero word rather than whatever the
    /// holder held.
    /// </summary>
    internal static unsafe amh* AssignFromOther(amh* holder, amh* other)
    {
        *(long*)(holder) = 0;
        fte(holder, other);
        return holder;
    }
    /// <summary>
    /// Always calls gxo first. Bit 0x1 of flags decides whether memory is then released, and bit
    /// 0x4 picks how. Flags 1 gives gxo then gwc; flags 5 gives gxo then delete(value, 32); flags 0
    /// or 4 gives gxo only. The pointer is returned in all cases.
    /// </summary>
    internal static unsafe void* DeleteDoubleParameterValue(DoubleParameterValue* value, uint flags)
    {
        gxo(value);
        if ((flags & 0x1) != 0)
        {
            if ((flags & 0x4) == 0)
            {
                gwc(value);
            }
            else
            {
                delete(value, 32);
            }
        }
        return value;
    }
    /// <summary>
    /// Handles flags the same way as DeleteDoubleParameterValue, with gxn first and then gwm or the
    /// 32-byte delete.
    /// </summary>
    internal static unsafe void* DeleteSpecialParameterValue(SpecialParameterValue* value, uint flags)
    {
        gxn(value);
        if ((flags & 0x1) != 0)
        {
            if ((flags & 0x4) == 0)
            {
                gwm(value);
            }
            else
            {
                delete(value, 32);
            }
        }
        return value;
    }
    /// <summary>
    /// Only bit 0x1 matters here. Flags 1 gives gxm followed by a 184-byte delete, while flags 0
    /// runs gxm alone. There is no 0x4 branch.
    /// </summary>
    internal static unsafe void* DeleteFailureMessage(FailureMessage* value, uint flags)
    {
        gxm(value);
        if ((flags & 0x1) != 0)
        {
            delete(value, 184);
        }
        return value;
    }
    /// <summary>
    /// The Forward helpers return their argument unchanged.
    /// </summary>
    internal static unsafe double* ForwardDoublePtr(double* _Arg) => _Arg;
    internal static unsafe Err* ForwardErrPtr(Err* _Arg) => _Arg;
    internal static unsafe ElementId* ForwardElementIdPtr(ElementId* _Arg) => _Arg;
    /// <summary>
    /// The tagged overloads from here on repeat the bodies of the untagged ones; the tag value is
    /// never read and only selects the overload.
    /// </summary>
    internal static unsafe void ConvertOrientationFromNative(PartEdgeConditionOrientation.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.PartEdgeConditionOrientationProxy managedObj, _api_proxytype_tag_enum tag) => managedObj = (Autodesk.Revit.Proxy.DB.PartEdgeConditionOrientationProxy)(*(int*)(nativeObj));
    internal static unsafe void ConvertOrientationToNative(ref Autodesk.Revit.Proxy.DB.PartEdgeConditionOrientationProxy managedObj, PartEdgeConditionOrientation.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum tag) => *(int*)(nativeObj) = (int)(managedObj);
    internal static unsafe void ConvertDoubleFromNative(double* nativeObj, ref double managedObj, _api_proxytype_tag_implicit tag) => managedObj = *nativeObj;
    internal static unsafe void ConvertDoubleToNative(ref double managedObj, double* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_implicit tag) => *nativeObj = managedObj;
    internal static unsafe void ConvertElementIdFromNative(ElementId* nativeObj, ref Autodesk.Revit.Proxy.DB.ElementIdProxy managedObj, _api_proxytype_tag_elementid tag) => managedObj = new Autodesk.Revit.Proxy.DB.ElementIdProxy(*nativeObj);
    /// <summary>
    /// Unlike the untagged ConvertElementIdToNative, this overload takes the proxy by value.
    /// </summary>
    internal static unsafe void ConvertElementIdToNative(Autodesk.Revit.Proxy.DB.ElementIdProxy managedObj, ElementId* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_elementid tag) => fli(managedObj, nativeObj, convParam);
    internal static unsafe void ConvertBoolFromNative(bool* nativeObj, ref bool managedObj, _api_proxytype_tag_implicit tag) => managedObj = *(byte*)(nativeObj) != 0;
    internal static unsafe void ConvertBoolToNative(ref bool managedObj, bool* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_implicit tag) => *nativeObj = managedObj;
    internal static unsafe void ConvertIntFromNative(int* nativeObj, ref int managedObj, _api_proxytype_tag_implicit tag) => managedObj = *nativeObj;
    internal static unsafe void ConvertIntToNative(ref int managedObj, int* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_implicit tag) => *nativeObj = managedObj;
    /// <summary>
    /// Applies the same zero check as the untagged ConvertPlaneFromNative before calling fml.
    /// </summary>
    internal static unsafe void ConvertPlaneFromNative(ame* nativeObj, ref Autodesk.Revit.Proxy.DB.PlaneProxy managedObj, _api_proxytype_tag_owner tag)
    {
        if (*(long*)(nativeObj) == 0)
        {
            managedObj = null;
        }
        else
        {
            fml(nativeObj, ref managedObj);
        }
    }
    internal static unsafe void ConvertDocumentToNative(ref Autodesk.Revit.Proxy.DB.DocumentProxy managedObj, ADocument** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag) => flf(managedObj, nativeObj, convParam);
    internal static unsafe void ConvertConstDocumentToNative(ref Autodesk.Revit.Proxy.DB.DocumentProxy managedObj, ControlledConstDocAccess** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag) => flg(managedObj, nativeObj, convParam);
    internal static unsafe void ConvertPartMakerFromNative(PartMaker* nativeObj, ref Autodesk.Revit.Proxy.DB.PartMakerProxy managedObj, _api_proxytype_tag_refclass tag) => fnf(nativeObj, ref managedObj);
    internal static unsafe void ConvertFaceToNativeByRef(ref Autodesk.Revit.Proxy.DB.FaceProxy managedObj, GFace** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag) => ConvertFaceToNative(managedObj, nativeObj, convParam);
    internal static unsafe void ConvertLinkElementIdToNative(Autodesk.Revit.Proxy.DB.LinkElementIdProxy managedObj, HostOrLinkElementId* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_hostorlinkelementid tag) => fne(managedObj, nativeObj, convParam);
    internal static unsafe void ConvertPartToNativeByRef(ref Autodesk.Revit.Proxy.DB.PartProxy managedObj, DPart** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag) => ConvertPartToNative(managedObj, nativeObj, convParam);
    internal static unsafe void ConvertPartMakerToNativeByRef(ref Autodesk.Revit.Proxy.DB.PartMakerProxy managedObj, PartMaker** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag) => ConvertPartMakerToNative(managedObj, nativeObj, convParam);
    internal static unsafe void ConvertDivideVolumesFromNative(PartMakerMethodToDivideVolumes* nativeObj, ref Autodesk.Revit.Proxy.DB.PartMakerMethodToDivideVolumesProxy managedObj, _api_proxytype_tag_refclass tag) => fnn(nativeObj, ref managedObj);
    /// <summary>
    /// Does the same as the amq overload of AllocGcHandleForType, but types the result for the anq
    /// slot that FreeGcHandle and DuplicateGcHandle read.
    /// </summary>
    internal static unsafe anq* AllocGcHandleForType(anq* holder, System.Type type)
    {
        *(long*)(holder) = (nint)GCHandle.Alloc(type);
        return holder;
    }
    /// <summary>
    /// Returns the holder's first word as a pointer; IsAllocated tests that same word against zero.
    /// </summary>
    internal static unsafe std.arb* GetStartPointer(crs.ara* holder) => (std.arb*)*(long*)(holder);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAllocated(crs.ara* holder) => *(long*)(holder) != 0;
    internal static unsafe crs.ara* ResetVectorPtr(crs.ara* holder)
    {
        *(long*)(holder) = 0;
        return holder;
    }
    internal static unsafe crs.arr* ResetBufferPtr(crs.arr* holder)
    {
        *(long*)(holder) = 0;
        return holder;
    }
    /// <summary>
    /// Returns the pointer and clears the slot. AssignSpecialParameterValue below stores a pointer
    /// without releasing the previous one.
    /// </summary>
    internal static unsafe SpecialParameterValue* TakeSpecialParameterValue(ani* holder)
    {
        SpecialParameterValue* value = (SpecialParameterValue*)*(long*)(holder);
        *(long*)(holder) = 0;
        return value;
    }
    internal static unsafe ani* AssignSpecialParameterValue(ani* holder, SpecialParameterValue* value)
    {
        *(long*)(holder) = (long)value;
        return holder;
    }
    /// <summary>
    /// Returns the pointer and clears the slot. AssignDoubleParameterValue below overwrites the
    /// slot without any release call.
    /// </summary>
    internal static unsafe DoubleParameterValue* TakeDoubleParameterValue(anh* holder)
    {
        DoubleParameterValue* value = (DoubleParameterValue*)*(long*)(holder);
        *(long*)(holder) = 0;
        return value;
    }
    internal static unsafe anh* AssignDoubleParameterValue(anh* holder, DoubleParameterValue* value)
    {
        *(long*)(holder) = (long)value;
        return holder;
    }
    /// <summary>
    /// Copies count elements of 8 bytes each; a count of 3 moves 24 bytes. memmove handles
    /// overlapping source and destination ranges.
    /// </summary>
    internal static unsafe void CopyElements(void* toObj, void* fromObj, ulong count, [MarshalAs(UnmanagedType.U1)] bool unused) => memmove(toObj, fromObj, count * 8);
    internal static unsafe void ReleaseAorStorage(crs.aor* holder)
    {
    }
    internal static unsafe void ReleaseAsjStorage(crs.asj* holder)
    {
    }
    /// <summary>
    /// Returns the holder's own address as a pointer-to-pointer so callers can write the slot.
    /// GetArjPtr reads the slot's current value instead.
    /// </summary>
    internal static unsafe std.arj** GetArjPtrRef(crs.ana* holder) => (std.arj**)holder;
    internal static unsafe std.arj* GetArjPtr(crs.ana* holder) => (std.arj*)*(long*)(holder);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasArjPtr(crs.ana* holder) => *(long*)(holder) != 0;
    /// <summary>
    /// Zeroes the arj slot without releasing what it pointed to.
    /// </summary>
    internal static unsafe crs.ana* ResetArjPtr(crs.ana* holder)
    {
        *(long*)(holder) = 0;
        return holder;
    }
    internal static unsafe void ReleaseAouStorage(crs.aou* holder)
    {
    }
    internal static unsafe void ReleaseAskStorage(crs.ask* holder)
    {
    }
    /// <summary>
    /// Provides the same reference, read, test and reset set of helpers as the arj slot, for arm
    /// slots.
    /// </summary>
    internal static unsafe std.arm** GetArmPtrRef(crs.amy* holder) => (std.arm**)holder;
    internal static unsafe std.arm* GetArmPtr(crs.amy* holder) => (std.arm*)*(long*)(holder);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasArmPtr(crs.amy* holder) => *(long*)(holder) != 0;
    internal static unsafe crs.amy* ResetArmPtr(crs.amy* holder)
    {
        *(long*)(holder) = 0;
        return holder;
    }
    internal static unsafe void ReleaseRawBlock(ulong size, void* block)
    {
    }
    /// <summary>
    /// Returns the message pointer and clears the slot. Calling ReleaseFailureMessage on the holder
    /// afterwards finds zero and deletes nothing.
    /// </summary>
    internal static unsafe FailureMessage* TakeFailureMessage(alk* holder)
    {
        FailureMessage* value = (FailureMessage*)*(long*)(holder);
        *(long*)(holder) = 0;
        return value;
    }
    internal static unsafe crs.asx* ResetAsxPtr(crs.asx* holder)
    {
        *(long*)(holder) = 0;
        return holder;
    }
    internal static unsafe void ReleaseAtkStorage(std.atk* holder)
    {
    }
    internal static unsafe void ReleaseAtnStorage(std.atn* holder)
    {
    }
    /// <summary>
    /// Runs hbq on the link first, and deletes the 8-byte object only when bit 0x1 is set.
    /// ReleaseProxyLink below does the hbq step alone and frees nothing.
    /// </summary>
    internal static unsafe void* DeleteProxyLink(ajc* link, uint flags)
    {
        hbq((ProxyLink*)link);
        if ((flags & 0x1) != 0)
        {
            delete(link, 8);
        }
        return link;
    }
    internal static unsafe void ReleaseProxyLink(ajc* link) => hbq((ProxyLink*)link);
    /// <summary>
    /// A zero slot maps to a null CurveProxy; otherwise flj builds the proxy from the slot.
    /// </summary>
    internal static unsafe void ConvertCurveFromNative(ald* nativeObj, ref Autodesk.Revit.Proxy.DB.CurveProxy managedObj, _api_proxytype_tag_owner tag)
    {
        if (*(long*)(nativeObj) == 0)
        {
            managedObj = null;
        }
        else
        {
            flj(nativeObj, ref managedObj);
        }
    }
    /// <summary>
    /// Unlike ConvertPlaneFromNative, this overload passes the slot to fml with no zero check.
    /// </summary>
    internal static unsafe void ConvertPlaneFromNativeRef(ame* nativeObj, ref Autodesk.Revit.Proxy.DB.PlaneProxy managedObj, _api_proxytype_tag_refclass tag) => fml(nativeObj, ref managedObj);
    internal static unsafe ElementId* ForwardElementIdPtr2(ElementId* ptr) => ptr;
    internal static unsafe void ConvertLinkElementIdFromNative(HostOrLinkElementId* nativeObj, ref Autodesk.Revit.Proxy.DB.LinkElementIdProxy managedObj, _api_proxytype_tag_hostorlinkelementid tag) => fnd(nativeObj, ref managedObj);
    internal static unsafe HostOrLinkElementId* ForwardHostOrLinkPtr(HostOrLinkElementId* ptr) => ptr;
    /// <summary>
    /// flk does the conversion; managedObj is passed on by value and is not reassigned.
    /// </summary>
    internal static unsafe void ConvertCurveToNative(ref Autodesk.Revit.Proxy.DB.CurveProxy managedObj, GCurve** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag) => flk(managedObj, nativeObj, convParam);
    internal static unsafe GCurve* ForwardCurvePtr(GCurve* ptr) => ptr;
    internal static unsafe std.arb* ForwardArbPtr(std.arb* _Arg) => _Arg;
    internal static unsafe std.arj* ForwardArjPtr(std.arj* _Arg) => _Arg;
    internal static unsafe std.arm* ForwardArmPtr(std.arm* _Arg) => _Arg;
    /// <summary>
    /// Swaps the two pointers themselves; the doubles they point at are not touched.
    /// </summary>
    internal static unsafe void SwapDoublePtrs(double** _Left, double** _Right)
    {
        double* _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }
    /// <summary>
    /// The Dealloc helpers ignore the allocator and count and pass the pointer to hbo. Their Alloc
    /// counterparts call hbp with the count and 16, so buffers from AllocArmBuffer, AllocArjBuffer
    /// or AllocArbBuffer are returned through hbo.
    /// </summary>
    internal static unsafe void DeallocArmBuffer(crs.aul* _Al, std.arm* _Ptr, ulong _Count) => hbo(_Ptr);
    internal static unsafe std.arm* AllocArmBuffer(crs.aul* _Al, ulong _Count) => (std.arm*)hbp(_Count, 16);
    internal static unsafe void DeallocArjBuffer(crs.aui* _Al, std.arj* _Ptr, ulong _Count) => hbo(_Ptr);
    internal static unsafe std.arj* AllocArjBuffer(crs.aui* _Al, ulong _Count) => (std.arj*)hbp(_Count, 16);
    internal static unsafe void DeallocArbBuffer(crs.aug* _Al, std.arb* _Ptr, ulong _Count) => hbo(_Ptr);
    internal static unsafe std.arb* AllocArbBuffer(crs.aug* _Al, ulong _Count) => (std.arb*)hbp(_Count, 16);
    /// <summary>
    /// Each inequality test negates its matching equality helper: fzc here, fze and fzh below.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualAut(crs.aut* left, crs.auu* right) => !fzc(left, right);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualAuv(crs.auv* left, crs.auw* right) => !fze(left, right);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualAux(crs.aux* left, crs.auy* right) => !fzh(left, right);
    internal static unsafe std.ava* GetAvaPtr(crs.aun* holder) => (std.ava*)*(long*)(holder);
    /// <summary>
    /// Two iterators are equal when they hold the same address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIteratorEqual(std70.ato* iterator, std70.ato* _Right) => *(long*)(iterator) == *(long*)(_Right);
    /// <summary>
    /// Steps one 8-byte element forward, so a held address of 0x1000 becomes 0x1008.
    /// </summary>
    internal static unsafe std70.ato* AdvanceIterator(std70.ato* iterator)
    {
        *(long*)(iterator) = *(long*)(iterator) + 8;
        return iterator;
    }
    /// <summary>
    /// Returns the iterator's current address typed as crs_impl.amm*.
    /// </summary>
    internal static unsafe crs_impl.amm* GetIteratorTarget(std70.ato* iterator) => (crs_impl.amm*)*(long*)(iterator);
    /// <summary>
    /// A traversal starts at the address gxl returns for the stamp's first word. It advances with
    /// AdvanceIterator and stops when IsIteratorEqual matches the GetEndIterator result, which
    /// holds the stamp's first word itself.
    /// </summary>
    internal static unsafe std70.ato* GetBeginIterator(MemoryStamp* stamp, std70.ato* iterator)
    {
        *(long*)(iterator) = (long)gxl(*(long*)(stamp));
        return iterator;
    }
    internal static unsafe std70.ato* GetEndIterator(MemoryStamp* stamp, std70.ato* iterator)
    {
        *(long*)(iterator) = *(long*)(stamp);
        return iterator;
    }
    internal static unsafe void ReleaseAvbStorage(crs.avb* holder)
    {
    }
    internal static unsafe crs.avb* ResetAvbPtr(crs.avb* holder)
    {
        *(long*)(holder) = 0;
        return holder;
    }
    internal static unsafe void ReleaseAuyStorage(crs.auy* holder)
    {
    }
    internal static unsafe void ReleaseAtjStorage(crs.atj* holder)
    {
    }
    /// <summary>
    /// Casts the holder itself, not the value it stores.
    /// </summary>
    internal static unsafe crs.aug* CastToAugPtr(crs.ara* holder) => (crs.aug*)holder;
    /// <summary>
    /// Same reinterpretation as GetArjPtrRef. It exposes the first word as a pointer slot.
    /// </summary>
    internal static unsafe std.arb** GetArbPtrRef(crs.ara* holder) => (std.arb**)holder;
    /// <summary>
    /// Identical to GetArbPtrRef.
    /// </summary>
    internal static unsafe std.arb** GetArbPtrRefDup(crs.ara* holder) => (std.arb**)holder;
    /// <summary>
    /// Only a non-zero first word is processed: ghj runs on it, hbo releases it, and the slot is
    /// zeroed. A zero slot is left alone, so a second call does nothing.
    /// </summary>
    internal static unsafe void FreeVectorStorage(crs.ara* holder)
    {
        long first = *(long*)(holder);
        if (first != 0)
        {
            ghj(first);
            hbo((void*)first);
            *(long*)(holder) = 0;
        }
    }
    internal static unsafe void ReleaseAvdStorage(crs.avd* holder)
    {
    }
    /// <summary>
    /// Zeroes the avd slot without releasing anything it pointed to.
    /// </summary>
    internal static unsafe crs.avd* ResetAvdPtr(crs.avd* holder)
    {
        *(long*)(holder) = 0;
        return holder;
    }
    internal static unsafe void ReleaseAuuStorage(crs.auu* holder)
    {
    }
    internal static unsafe void ReleaseAtlStorage(crs.atl* holder)
    {
    }
}
