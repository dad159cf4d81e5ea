// Stand-in for the host application's proxy API. The host application is not part of this
// project; these plain classes only let src/Module1.cs run on its own.
namespace Autodesk.Revit.Proxy.DB
{
    /// <summary>
    /// A proxy keeps its native pointer and whether it owns the native object.
    /// </summary>
    internal abstract unsafe class NativeObjectProxy
    {
        protected NativeObjectProxy(void* native, bool owned)
        {
            Native = native;
            Owned = owned;
        }
        protected void* Native { get; }
        internal bool Owned { get; }
    }
    internal unsafe class FaceProxy : NativeObjectProxy
    {
        internal FaceProxy(GFace* native, bool owned) : base(native, owned) { }
        internal GFace* getNativeObjectAsConstGFace() => (GFace*)Native;
    }
    internal unsafe class PartProxy : NativeObjectProxy
    {
        internal PartProxy(DPart* native, bool owned) : base(native, owned) { }
        internal DPart* getNativeObjectAsDPart() => (DPart*)Native;
    }
    internal unsafe class PartMakerProxy : NativeObjectProxy
    {
        internal PartMakerProxy(PartMaker* native, bool owned) : base(native, owned) { }
        internal PartMaker* getNativeObjectAsPartMaker() => (PartMaker*)Native;
    }
    internal unsafe class PartMakerMethodToDivideVolumesProxy : NativeObjectProxy
    {
        internal PartMakerMethodToDivideVolumesProxy(PartMakerMethodToDivideVolumes* native, bool owned) : base(native, owned) { }
        internal PartMakerMethodToDivideVolumes* getNativeObjectAsPartMakerMethodToDivideVolumes() => (PartMakerMethodToDivideVolumes*)Native;
    }
    internal unsafe class CurveProxy : NativeObjectProxy
    {
        internal CurveProxy(GCurve* native, bool owned) : base(native, owned) { }
        internal GCurve* getNativeObjectAsGCurve() => (GCurve*)Native;
    }
    internal unsafe class PlaneProxy : NativeObjectProxy
    {
        internal PlaneProxy(Plane* native, bool owned) : base(native, owned) { }
        internal Plane* getNativeObjectAsPlane() => (Plane*)Native;
    }
    internal unsafe class DocumentProxy : NativeObjectProxy
    {
        internal DocumentProxy(ADocument* native, bool owned) : base(native, owned) { }
        internal ADocument* getNativeObjectAsADocument() => (ADocument*)Native;
        internal ControlledConstDocAccess* getNativeObjectAsControlledConstDocAccess() => &((ADocument*)Native)->ConstAccess;
    }
    internal sealed record ElementIdProxy(ElementId Id);
    internal sealed record LinkElementIdProxy(HostOrLinkElementId Id);
    internal enum PartEdgeConditionOrientationProxy : int
    {
        Normal = 0,
        Reversed = 1,
    }
}
namespace Autodesk.Revit.Proxy.Exceptions
{
    internal class FunctionIdProxy
    {
        internal FunctionIdProxy(string file, int line, string function)
        {
            File = file;
            Line = line;
            Function = function;
        }
        internal string File { get; }
        internal int Line { get; }
        internal string Function { get; }
    }
    /// <summary>
    /// An ArgumentNullException for argName that also keeps where the null check stands.
    /// </summary>
    internal class ArgumentNullExceptionProxy : System.ArgumentNullException
    {
        internal ArgumentNullExceptionProxy(FunctionIdProxy functionId, string argName, string message) : base(argName, message) => FunctionId = functionId;
        internal FunctionIdProxy FunctionId { get; }
    }
}

internal enum ManagedProxyToNativeOption
{
    ThrowIfNull,
    ReturnNullPointer,
}
internal class ManagedProxyToNativeParameter
{
    internal ManagedProxyToNativeOption Option { get; set; }
    internal string ArgName { get; set; }
}

// Tags: empty structs that only pick an overload.
internal struct _api_proxytype_tag_ownerarr { }
internal struct _api_proxytype_tag_map { }
internal struct _api_proxytype_tag_set { }
internal struct _api_proxytype_tag_arr { }
internal struct _api_proxytype_tag_enum { }
internal struct _api_proxytype_tag_implicit { }
internal struct _api_proxytype_tag_elementid { }
internal struct _api_proxytype_tag_owner { }
internal struct _api_proxytype_tag_refclass { }
internal struct _api_proxytype_tag_hostorlinkelementid { }
