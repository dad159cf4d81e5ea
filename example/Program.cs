// Hands a native part to a proxy and back, and sends three element ids to the native side and
// back, through the module's own conversions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.Revit.Proxy.DB;

unsafe
{
    DPart* part = (DPart*)NativeMemory.Alloc((nuint)sizeof(DPart));
    // Owned is false, and the program frees the block itself at the end.
    PartProxy proxy = (PartProxy)Module1.PartProxy_DPart_Creator(part, false);
    DPart* handedBack = null;
    // With a null convParam the slot gets the proxy's pointer, so both printed addresses match.
    Module1.ConvertPartToNative(proxy, &handedBack, null);
    Console.WriteLine($"part made at 0x{(long)part:x}, handed back at 0x{(long)handedBack:x}");

    ElementId* nativeIds = stackalloc ElementId[] { new ElementId { Value = 101 }, new ElementId { Value = 202 }, new ElementId { Value = 303 } };
    ICollection<ElementIdProxy> ids = new List<ElementIdProxy>();
    for (int i = 0; i < 3; i++)
    {
        ElementIdProxy id = null;
        Module1.ConvertElementIdFromNative(nativeIds + i, ref id);
        ids.Add(id);
    }
    crs_impl.amm set;
    // set receives the address of a new block holding the count 3 and then ids 101, 202 and 303;
    // the program frees that block at the end.
    Module1.ConvertElementIdSetToNative(ref ids, &set, null);
    ICollection<ElementIdProxy> back = null;
    // Read back as a set, so the printed ids need not follow the input order.
    Module1.ConvertElementIdCollectionFromNative(&set, ref back);
    Console.WriteLine($"ids sent to native at 0x{*(long*)&set:x} came back: {string.Join(", ", back.Select(id => id.Id.Value))}");

    NativeMemory.Free(*(void**)&set);
    NativeMemory.Free(part);
}
