// Stand-in of the native engine: the Module1 entry points that the core's wrappers call and that no
// part defines. Generated from the call sites: each one allocates, frees, holds (what a setter is
// given, its getter hands back) or hands back what it is given; none computes a result but
// GetContainingNumericType of a value.
using System;

internal static unsafe partial class Module1
{
    internal static void AdvisePointCloudsViewerInvalidated(void* a0)
    {
    }

    internal static void AdvisePropertyChanged(void* a0)
    {
    }

    internal static void AdvisePropertyChanging(void* a0)
    {
    }

    internal static void AdviseShaderCollectionCleared(void* a0)
    {
    }

    internal static void AdviseShaderCollectionClearing(void* a0)
    {
    }

    internal static void AdviseShaderCollectionItemAdded(void* a0)
    {
    }

    internal static void AdviseShaderCollectionItemAdding(void* a0)
    {
    }

    internal static void AdviseShaderCollectionItemChanged(void* a0)
    {
    }

    internal static void AdviseShaderCollectionItemChanging(void* a0)
    {
    }

    internal static void AdviseShaderCollectionItemRemoved(void* a0)
    {
    }

    internal static void AdviseShaderCollectionItemRemoving(void* a0)
    {
    }

    internal static void AssignInputEvent(void* a0, void* a1)
    {
    }

    internal static void AssignInputState(void* a0, void* a1)
    {
    }

    internal static void AttachCauchyPropertyChanged(void* a0)
    {
    }

    internal static void AttachCauchyPropertyChanging(void* a0)
    {
    }

    internal static void AttachCleared(void* a0)
    {
    }

    internal static void AttachClearing(void* a0)
    {
    }

    internal static void AttachCubicPropertyChanged(void* a0)
    {
    }

    internal static void AttachCubicPropertyChanging(void* a0)
    {
    }

    internal static void AttachFloatPropertyChanged(void* a0)
    {
    }

    internal static void AttachFloatPropertyChanging(void* a0)
    {
    }

    internal static void AttachGraphicPropertiesCleared(void* a0)
    {
    }

    internal static void AttachGraphicPropertiesClearing(void* a0)
    {
    }

    internal static void AttachGraphicPropertiesItemAdded(void* a0)
    {
    }

    internal static void AttachGraphicPropertiesItemAdding(void* a0)
    {
    }

    internal static void AttachGraphicPropertiesItemChanged(void* a0)
    {
    }

    internal static void AttachGraphicPropertiesItemChanging(void* a0)
    {
    }

    internal static void AttachGraphicPropertiesItemRemoved(void* a0)
    {
    }

    internal static void AttachGraphicPropertiesItemRemoving(void* a0)
    {
    }

    internal static void AttachItemAdded(void* a0)
    {
    }

    internal static void AttachItemAdding(void* a0)
    {
    }

    internal static void AttachItemChanged(void* a0)
    {
    }

    internal static void AttachItemChanging(void* a0)
    {
    }

    internal static void AttachItemRemoved(void* a0)
    {
    }

    internal static void AttachItemRemoving(void* a0)
    {
    }

    internal static void AttachPalettePropertyChanged(void* a0)
    {
    }

    internal static void AttachPalettePropertyChanging(void* a0)
    {
    }

    internal static void AttachPaletteThumbnailsChanged(void* a0)
    {
    }

    internal static void AttachPropertyChanged(void* a0)
    {
    }

    internal static void AttachPropertyChanging(void* a0)
    {
    }

    internal static object BitmapReaderToManaged(global::Jaltevio_.System.Template.NativeCell01* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static global::Jaltevio_.Interop.IProxy* BitmapReaderToUnmanaged(object a0)
    {
        void* block = NativeStandIn.Allocate((ulong)sizeof(global::Jaltevio_.Interop.IProxy));
        NativeStandIn.Write(block, "managed", a0);
        return (global::Jaltevio_.Interop.IProxy*)block;
    }

    internal static object BitmapWriterToManaged(global::Jaltevio_.System.Template.NativeCell01* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static global::Jaltevio_.Interop.IProxy* BitmapWriterToUnmanaged(object a0)
    {
        void* block = NativeStandIn.Allocate((ulong)sizeof(global::Jaltevio_.Interop.IProxy));
        NativeStandIn.Write(block, "managed", a0);
        return (global::Jaltevio_.Interop.IProxy*)block;
    }

    internal static void ConnectCleared(void* a0)
    {
    }

    internal static void ConnectClearing(void* a0)
    {
    }

    internal static void ConnectInvalidated(void* a0)
    {
    }

    internal static void ConnectItemAdded(void* a0)
    {
    }

    internal static void ConnectItemAdding(void* a0)
    {
    }

    internal static void ConnectItemChanged(void* a0)
    {
    }

    internal static void ConnectItemChanging(void* a0)
    {
    }

    internal static void ConnectItemRemoved(void* a0)
    {
    }

    internal static void ConnectItemRemoving(void* a0)
    {
    }

    internal static void ConnectKeyCollectionCleared(void* a0)
    {
    }

    internal static void ConnectKeyCollectionClearing(void* a0)
    {
    }

    internal static void ConnectKeyCollectionItemAdded(void* a0)
    {
    }

    internal static void ConnectKeyCollectionItemAdding(void* a0)
    {
    }

    internal static void ConnectKeyCollectionItemChanged(void* a0)
    {
    }

    internal static void ConnectKeyCollectionItemChanging(void* a0)
    {
    }

    internal static void ConnectKeyCollectionItemRemoved(void* a0)
    {
    }

    internal static void ConnectKeyCollectionItemRemoving(void* a0)
    {
    }

    internal static void ConnectKeyCollectionPropertyChanged(void* a0)
    {
    }

    internal static void ConnectKeyCollectionPropertyChanging(void* a0)
    {
    }

    internal static void ConnectMoved(void* a0)
    {
    }

    internal static void ConnectMoving(void* a0)
    {
    }

    internal static void ConnectPropertyChanged(void* a0)
    {
    }

    internal static void ConnectPropertyChanging(void* a0)
    {
    }

    internal static void ConnectStructuringElementPropertyChanged(void* a0)
    {
    }

    internal static void ConnectStructuringElementPropertyChanging(void* a0)
    {
    }

    internal static void ConnectWarning(void* a0)
    {
    }

    internal static void ConnectWeightedCoordinatesPropertyChanged(void* a0)
    {
    }

    internal static void ConnectWeightedCoordinatesPropertyChanging(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord01* ConstructAttributeProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord01*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock722* ConstructBitmapWindowProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock722*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock142* ConstructClassifierProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock142*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord22* ConstructCollectionProxy(global::Jaltevio.Interop.Template.NativeTemplateRecord22* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord22*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord24* ConstructCollectionProxy(global::Jaltevio.Interop.Template.NativeTemplateRecord24* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord24*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord15* ConstructCoordinatesFCollection(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord15*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord41* ConstructDeviceFacetCollectionProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord41*)a0;
    }

    internal static global::Jaltevio.Interop.Template.FrameHeader* ConstructDictionaryProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.FrameHeader*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord42* ConstructExtendedPropertyCollectionProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord42*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock105* ConstructImageAvailableArgsProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock105*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock106* ConstructImageCacheProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock106*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord31* ConstructImageCollectionProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord31*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock112* ConstructImagesAvailableArgsProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock112*)a0;
    }

    internal static global::Jaltevio_.Windows.InputEvent* ConstructInputEvent(void* a0)
    {
        return (global::Jaltevio_.Windows.InputEvent*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord46* ConstructInputEventCollectionRecord(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord46*)a0;
    }

    internal static global::Jaltevio_.Windows.InputState* ConstructInputState(void* a0)
    {
        return (global::Jaltevio_.Windows.InputState*)a0;
    }

    internal static global::Jaltevio_.Windows.InputState* ConstructInputState(void* a0, uint a1)
    {
        return (global::Jaltevio_.Windows.InputState*)a0;
    }

    internal static global::Jaltevio_.Windows.InputState* ConstructInputState(void* a0, uint a1, uint a2)
    {
        return (global::Jaltevio_.Windows.InputState*)a0;
    }

    internal static global::Jaltevio.Interop.Template.StreamMap* ConstructIntervalD(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.StreamMap*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock742* ConstructInvalidateEventArgsRecord(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock742*)a0;
    }

    internal static global::Jaltevio.Interop.Template.PageMap* ConstructModeDictionaryProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.PageMap*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord13* ConstructNativeRecord(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord13*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord25* ConstructPreviewCollectionProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord25*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock792* ConstructPreviewExtendedPropertiesGeneratorProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock792*)a0;
    }

    internal static global::Jaltevio.Interop.Template.PageState* ConstructProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.PageState*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord29* ConstructReaderCollectionProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord29*)a0;
    }

    internal static global::Jaltevio.Interop.Template.HandleInfo* ConstructRecorderProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.HandleInfo*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord26* ConstructThumbnailsGeneratorCollection(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord26*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock80* ConstructThumbnailsGeneratorProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock80*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock712* ConstructWarningEventArgsProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock712*)a0;
    }

    internal static global::Jaltevio.Interop.Template.SlotDescriptor* ConstructWeightedCoordinatesProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.SlotDescriptor*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord28* ConstructWriterCollectionProxy(void* a0, object a1, void* a2, bool a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord28*)a0;
    }

    internal static bool ContainsNumericType(global::Jaltevio_.System.NumericTypeEnumTag a0, global::Jaltevio_.System.NumericTypeEnumTag a1)
    {
        return default(bool);
    }

    internal static object ConvertDeviceFacet(global::Jaltevio_.System.Template.NativeCell01* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static object ConvertFloatVectorAttribute(global::Jaltevio_.System.Template.NativeCell01* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord14* CreateCollectionProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord14*)a0;
    }

    internal static global::Jaltevio.Interop.Template.QueueInfo* CreateCoordinatesProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.QueueInfo*)a0;
    }

    internal static global::Jaltevio.Interop.Template.QueueMap* CreateFloatCoordinatesProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.QueueMap*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord09* CreateGraphicPropertiesProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord09*)a0;
    }

    internal static dynamic CreateImageFromBitmap(object a0)
    {
        return NativeStandIn.HandBack<object>(a0);
    }

    internal static global::Jaltevio.Interop.Template.RouteEntry* CreateImageSourceViewerProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.RouteEntry*)a0;
    }

    internal static global::Jaltevio.Interop.Template.RecordLayout* CreateImageToScreenMapProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.RecordLayout*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord06* CreateKeyCollectionProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord06*)a0;
    }

    internal static void* CreateMeshDecimatorProProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (void*)a0;
    }

    internal static object CreateMouseEventArgs(global::Jaltevio_.System.Template.NativeCell01* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static global::Jaltevio.Interop.Template.RouteLayout* CreateMultiBandImageViewerProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.RouteLayout*)a0;
    }

    internal static global::Jaltevio.Interop.Template.LayerEntry* CreateObjectProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.LayerEntry*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeInteropRecord11* CreatePaletteProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeInteropRecord11*)a0;
    }

    internal static global::Jaltevio.Interop.Template.LayerChunk* CreatePointCloudsViewerProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.LayerChunk*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock652* CreatePropertyChangedEventArgsProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock652*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock662* CreatePropertyChangingEventArgsProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock662*)a0;
    }

    internal static void* CreateReaderProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (void*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord38* CreateShaderCollectionProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord38*)a0;
    }

    internal static global::Jaltevio.Interop.Template.QueueEntry* CreateSimplifierProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.QueueEntry*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord45* CreateStringCollectionProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord45*)a0;
    }

    internal static void* CreateSurfaceMapViewerProxy(void* a0, object a1, void* a2, int a3)
    {
        return (void*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord10* CreateTemplateRecord(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord10*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock702* CreateUndoableActionStackProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock702*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord36* CreateUnitCollectionProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord36*)a0;
    }

    internal static global::Jaltevio.Interop.Template.TokenState* CreateUnitProxy(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.TokenState*)a0;
    }

    internal static global::Jaltevio.Interop.Template.PageHeader* CreateViewerCollectionProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.PageHeader*)a0;
    }

    internal static void DestroyBlock39(void* a0)
    {
    }

    internal static void DestroyBlock40(void* a0)
    {
    }

    internal static void DestroyBufferHandle(void* a0)
    {
    }

    internal static void DestroyCell(void* a0)
    {
    }

    internal static void DestroyDoubleJagged(void* a0)
    {
    }

    internal static void DestroyDoubleVector(void* a0)
    {
    }

    internal static void DestroyInputEvent(void* a0)
    {
    }

    internal static void DestroyInputState(void* a0)
    {
    }

    internal static void DestroyKeyArgs(void* a0)
    {
    }

    internal static void DestroyMirrorHeader(void* a0)
    {
    }

    internal static void DestroyMirrorIndex(void* a0)
    {
    }

    internal static void DestroyMouseArgs(void* a0)
    {
    }

    internal static void DestroyNativeBuffer(void* a0)
    {
    }

    internal static void DestroyNativeCleanupHandle(void* a0)
    {
    }

    internal static void DestroyNativeCleanupHelper(void* a0)
    {
    }

    internal static void DestroyNativeDestroyHandle(void* a0)
    {
    }

    internal static void DestroyNativeDestroyer(void* a0)
    {
    }

    internal static void DestroyNativeFreeHandle(void* a0)
    {
    }

    internal static void DestroyNativeHandle01(void* a0)
    {
    }

    internal static void DestroyNativeHandle02(void* a0)
    {
    }

    internal static void DestroyNativeHandle03(void* a0)
    {
    }

    internal static void DestroyNativeHandle04(void* a0)
    {
    }

    internal static void DestroyNativeHandle05(void* a0)
    {
    }

    internal static void DestroyNativeHandle06(void* a0)
    {
    }

    internal static void DestroyNativeHandle07(void* a0)
    {
    }

    internal static void DestroyNativeHandle08(void* a0)
    {
    }

    internal static void DestroyNativeHandle09(void* a0)
    {
    }

    internal static void DestroyNativeHandle10(void* a0)
    {
    }

    internal static void DestroyNativeHandle11(void* a0)
    {
    }

    internal static void DestroyNativeHandle12(void* a0)
    {
    }

    internal static void DestroyNativeHandle13(void* a0)
    {
    }

    internal static void DestroyNativeHandle14(void* a0)
    {
    }

    internal static void DestroyNativeHandle15(void* a0)
    {
    }

    internal static void DestroyNativeHandle16(void* a0)
    {
    }

    internal static void DestroyNativeHandle17(void* a0)
    {
    }

    internal static void DestroyNativeHandle18(void* a0)
    {
    }

    internal static void DestroyNativeHandle19(void* a0)
    {
    }

    internal static void DestroyNativeHandle20(void* a0)
    {
    }

    internal static void DestroyNativeHandle21(void* a0)
    {
    }

    internal static void DestroyNativeReleaseHandle2(void* a0)
    {
    }

    internal static void DestroyNativeReleaser(void* a0)
    {
    }

    internal static void DestroyNativeUnloader(void* a0)
    {
    }

    internal static void DestroyPrimaryVector(void* a0)
    {
    }

    internal static void DestroyRegistry(void* a0)
    {
    }

    internal static void DestroyRelay(void* a0)
    {
    }

    internal static void DestroySecondaryBuffer(void* a0)
    {
    }

    internal static void DestroySegment(void* a0)
    {
    }

    internal static void DestroySession(void* a0)
    {
    }

    internal static void DestroySignal(void* a0)
    {
    }

    internal static void DestroySpool(void* a0)
    {
    }

    internal static void DestroyStagingHandle(void* a0)
    {
    }

    internal static void DestroyStagingToken(void* a0)
    {
    }

    internal static void DestroyStagingVector(void* a0)
    {
    }

    internal static void DestroyStateHandle(void* a0)
    {
    }

    internal static void DestroySurfaceHandle(void* a0)
    {
    }

    internal static void DestroyWindowSlot(void* a0)
    {
    }

    internal static void DestroyXmlBuffer(void* a0)
    {
    }

    internal static void DestroyXmlHeader(void* a0)
    {
    }

    internal static void DestroyXmlNode(void* a0)
    {
    }

    internal static void DestroyXmlRecord(void* a0)
    {
    }

    internal static void DestroyXmlSlot(void* a0)
    {
    }

    internal static void DestroyYieldHeader(void* a0)
    {
    }

    internal static void DestroyYieldRecord(void* a0)
    {
    }

    internal static void DestroyZoneBuffer(void* a0)
    {
    }

    internal static void DestroyZoneRecord(void* a0)
    {
    }

    internal static void DestructAnyHolderBase(void* a0)
    {
    }

    internal static void DestructBlock40A01(void* a0)
    {
    }

    internal static void DestructBlock48A06(void* a0)
    {
    }

    internal static void DestructBlock48Part11(void* a0)
    {
    }

    internal static void DestructBlock48Part12(void* a0)
    {
    }

    internal static void DestructBlock48Part13(void* a0)
    {
    }

    internal static void DestructBlock48Part14(void* a0)
    {
    }

    internal static void DestructBlock48Part30(void* a0)
    {
    }

    internal static void DestructBlock48Part31(void* a0)
    {
    }

    internal static void DestructBlock48Part34(void* a0)
    {
    }

    internal static void DestructBlock48Part35(void* a0)
    {
    }

    internal static void DestructEventTarget(void* a0)
    {
    }

    internal static void DestructMirrorCursor(void* a0)
    {
    }

    internal static void DestructMirrorDescriptor(void* a0)
    {
    }

    internal static void DestructMirrorKernel(void* a0)
    {
    }

    internal static void DestructPointerHolder(void* a0)
    {
    }

    internal static void DestructPrimaryRegistry(void* a0)
    {
    }

    internal static void DestructPrimaryRelay(void* a0)
    {
    }

    internal static void DestructPrimarySegment(void* a0)
    {
    }

    internal static void DestructPrimarySession(void* a0)
    {
    }

    internal static void DestructPrimarySignal(void* a0)
    {
    }

    internal static void DestructSecondaryLedger(void* a0)
    {
    }

    internal static void DestructSecondaryManifest(void* a0)
    {
    }

    internal static void DestructSecondaryMarker(void* a0)
    {
    }

    internal static void DestructShadowKernel(void* a0)
    {
    }

    internal static void DestructShadowLedger(void* a0)
    {
    }

    internal static void DestructStagingIndex(void* a0)
    {
    }

    internal static void DestructStagingLedger(void* a0)
    {
    }

    internal static void DestructStagingManifest(void* a0)
    {
    }

    internal static void DestructStagingMarker(void* a0)
    {
    }

    internal static void DestructStagingNode(void* a0)
    {
    }

    internal static void DetachCauchyPropertyChanged(void* a0)
    {
    }

    internal static void DetachCauchyPropertyChanging(void* a0)
    {
    }

    internal static void DetachCleared(void* a0)
    {
    }

    internal static void DetachClearing(void* a0)
    {
    }

    internal static void DetachCubicPropertyChanged(void* a0)
    {
    }

    internal static void DetachCubicPropertyChanging(void* a0)
    {
    }

    internal static void DetachFloatPropertyChanged(void* a0)
    {
    }

    internal static void DetachFloatPropertyChanging(void* a0)
    {
    }

    internal static void DetachGraphicPropertiesCleared(void* a0)
    {
    }

    internal static void DetachGraphicPropertiesClearing(void* a0)
    {
    }

    internal static void DetachGraphicPropertiesItemAdded(void* a0)
    {
    }

    internal static void DetachGraphicPropertiesItemAdding(void* a0)
    {
    }

    internal static void DetachGraphicPropertiesItemChanged(void* a0)
    {
    }

    internal static void DetachGraphicPropertiesItemChanging(void* a0)
    {
    }

    internal static void DetachGraphicPropertiesItemRemoved(void* a0)
    {
    }

    internal static void DetachGraphicPropertiesItemRemoving(void* a0)
    {
    }

    internal static void DetachItemAdded(void* a0)
    {
    }

    internal static void DetachItemAdding(void* a0)
    {
    }

    internal static void DetachItemChanged(void* a0)
    {
    }

    internal static void DetachItemChanging(void* a0)
    {
    }

    internal static void DetachItemRemoved(void* a0)
    {
    }

    internal static void DetachItemRemoving(void* a0)
    {
    }

    internal static void DetachPalettePropertyChanged(void* a0)
    {
    }

    internal static void DetachPalettePropertyChanging(void* a0)
    {
    }

    internal static void DetachPaletteThumbnailsChanged(void* a0)
    {
    }

    internal static void DetachPropertyChanged(void* a0)
    {
    }

    internal static void DetachPropertyChanging(void* a0)
    {
    }

    internal static void DisableClearedEvent(void* a0)
    {
    }

    internal static void DisableClearingEvent(void* a0)
    {
    }

    internal static void DisableItemAddedEvent(void* a0)
    {
    }

    internal static void DisableItemAddingEvent(void* a0)
    {
    }

    internal static void DisableItemChangedEvent(void* a0)
    {
    }

    internal static void DisableItemChangingEvent(void* a0)
    {
    }

    internal static void DisableItemRemovedEvent(void* a0)
    {
    }

    internal static void DisableItemRemovingEvent(void* a0)
    {
    }

    internal static void DisconnectCleared(void* a0)
    {
    }

    internal static void DisconnectClearing(void* a0)
    {
    }

    internal static void DisconnectInvalidated(void* a0)
    {
    }

    internal static void DisconnectItemAdded(void* a0)
    {
    }

    internal static void DisconnectItemAdding(void* a0)
    {
    }

    internal static void DisconnectItemChanged(void* a0)
    {
    }

    internal static void DisconnectItemChanging(void* a0)
    {
    }

    internal static void DisconnectItemRemoved(void* a0)
    {
    }

    internal static void DisconnectItemRemoving(void* a0)
    {
    }

    internal static void DisconnectKeyCollectionCleared(void* a0)
    {
    }

    internal static void DisconnectKeyCollectionClearing(void* a0)
    {
    }

    internal static void DisconnectKeyCollectionItemAdded(void* a0)
    {
    }

    internal static void DisconnectKeyCollectionItemAdding(void* a0)
    {
    }

    internal static void DisconnectKeyCollectionItemChanged(void* a0)
    {
    }

    internal static void DisconnectKeyCollectionItemChanging(void* a0)
    {
    }

    internal static void DisconnectKeyCollectionItemRemoved(void* a0)
    {
    }

    internal static void DisconnectKeyCollectionItemRemoving(void* a0)
    {
    }

    internal static void DisconnectKeyCollectionPropertyChanged(void* a0)
    {
    }

    internal static void DisconnectKeyCollectionPropertyChanging(void* a0)
    {
    }

    internal static void DisconnectMoved(void* a0)
    {
    }

    internal static void DisconnectMoving(void* a0)
    {
    }

    internal static void DisconnectPropertyChanged(void* a0)
    {
    }

    internal static void DisconnectPropertyChanging(void* a0)
    {
    }

    internal static void DisconnectStructuringElementPropertyChanged(void* a0)
    {
    }

    internal static void DisconnectStructuringElementPropertyChanging(void* a0)
    {
    }

    internal static void DisconnectWarning(void* a0)
    {
    }

    internal static void DisconnectWeightedCoordinatesPropertyChanged(void* a0)
    {
    }

    internal static void DisconnectWeightedCoordinatesPropertyChanging(void* a0)
    {
    }

    internal static void EnableClearedEvent(void* a0)
    {
    }

    internal static void EnableClearingEvent(void* a0)
    {
    }

    internal static void EnableItemAddedEvent(void* a0)
    {
    }

    internal static void EnableItemAddingEvent(void* a0)
    {
    }

    internal static void EnableItemChangedEvent(void* a0)
    {
    }

    internal static void EnableItemChangingEvent(void* a0)
    {
    }

    internal static void EnableItemRemovedEvent(void* a0)
    {
    }

    internal static void EnableItemRemovingEvent(void* a0)
    {
    }

    internal static void ExtendedPropertyCollectionAttachCleared(void* a0)
    {
    }

    internal static void ExtendedPropertyCollectionAttachClearing(void* a0)
    {
    }

    internal static void ExtendedPropertyCollectionAttachItemAdded(void* a0)
    {
    }

    internal static void ExtendedPropertyCollectionAttachItemAdding(void* a0)
    {
    }

    internal static void ExtendedPropertyCollectionAttachItemChanged(void* a0)
    {
    }

    internal static void ExtendedPropertyCollectionAttachItemChanging(void* a0)
    {
    }

    internal static void ExtendedPropertyCollectionAttachItemRemoved(void* a0)
    {
    }

    internal static void ExtendedPropertyCollectionAttachItemRemoving(void* a0)
    {
    }

    internal static void ExtendedPropertyCollectionDetachCleared(void* a0)
    {
    }

    internal static void ExtendedPropertyCollectionDetachClearing(void* a0)
    {
    }

    internal static void ExtendedPropertyCollectionDetachItemAdded(void* a0)
    {
    }

    internal static void ExtendedPropertyCollectionDetachItemAdding(void* a0)
    {
    }

    internal static void ExtendedPropertyCollectionDetachItemChanged(void* a0)
    {
    }

    internal static void ExtendedPropertyCollectionDetachItemChanging(void* a0)
    {
    }

    internal static void ExtendedPropertyCollectionDetachItemRemoved(void* a0)
    {
    }

    internal static void ExtendedPropertyCollectionDetachItemRemoving(void* a0)
    {
    }

    internal static void FinishNativeRecordB(void* a0)
    {
    }

    internal static void ForwardResizeEvent(void* a0)
    {
    }

    internal static byte* GetByteAt(void* a0, ulong a1)
    {
        return (byte*)NativeStandIn.Part(a0, "GetByteAt", (ulong)sizeof(byte));
    }

    internal static int GetByteCount(void* a0)
    {
        return default(int);
    }

    // The smallest type that holds the value: unsigned for a whole value from 0, signed for a
    // negative whole one, float or double for the rest.
    internal static global::Jaltevio.System.NumericTypeEnum GetContainingNumericType(double a0)
    {
        if (a0 == global::System.Math.Floor(a0))
        {
            if (a0 >= 0 && a0 <= 1) return global::Jaltevio.System.NumericTypeEnum.ntUInt1;
            if (a0 >= 0 && a0 <= byte.MaxValue) return global::Jaltevio.System.NumericTypeEnum.ntUInt8;
            if (a0 >= sbyte.MinValue && a0 < 0) return global::Jaltevio.System.NumericTypeEnum.ntInt8;
            if (a0 >= 0 && a0 <= ushort.MaxValue) return global::Jaltevio.System.NumericTypeEnum.ntUInt16;
            if (a0 >= short.MinValue && a0 < 0) return global::Jaltevio.System.NumericTypeEnum.ntInt16;
            if (a0 >= 0 && a0 <= uint.MaxValue) return global::Jaltevio.System.NumericTypeEnum.ntUInt32;
            if (a0 >= int.MinValue && a0 < 0) return global::Jaltevio.System.NumericTypeEnum.ntInt32;
            if (a0 >= 0 && a0 <= ulong.MaxValue) return global::Jaltevio.System.NumericTypeEnum.ntUInt64;
            if (a0 >= long.MinValue && a0 < 0) return global::Jaltevio.System.NumericTypeEnum.ntInt64;
        }
        return (float)a0 == a0 ? global::Jaltevio.System.NumericTypeEnum.ntFloat : global::Jaltevio.System.NumericTypeEnum.ntDouble;
    }

    internal static global::Jaltevio.System.NumericTypeEnum GetContainingNumericType(global::Jaltevio_.System.NumericTypeEnumTag a0, global::Jaltevio_.System.NumericTypeEnumTag a1)
    {
        return default(global::Jaltevio.System.NumericTypeEnum);
    }

    internal static dynamic GetDefaultConversionType()
    {
        return null;
    }

    internal static dynamic GetElementAt(void* a0, ulong a1)
    {
        return null;
    }

    internal static int GetElementCount(void* a0)
    {
        return default(int);
    }

    internal static dynamic GetElementValue(object a0)
    {
        return NativeStandIn.HandBack<object>(a0);
    }

    internal static float GetHeight(void* a0)
    {
        return default(float);
    }

    internal static bool GetInputEventExactMatch(void* a0)
    {
        return default(bool);
    }

    internal static uint GetInputEventKey(void* a0)
    {
        return default(uint);
    }

    internal static uint GetInputStateKey(void* a0)
    {
        return default(uint);
    }

    internal static uint GetInputStateSpecialKeys(void* a0)
    {
        return default(uint);
    }

    internal static void* GetLibraryProperties()
    {
        return (void*)NativeStandIn.Allocate(8);
    }

    internal static sbyte* GetLicenseString(void* a0)
    {
        return (sbyte*)NativeStandIn.Part(a0, "GetLicenseString", 1);
    }

    internal static dynamic GetNativeArrayElement(void* a0, ulong a1)
    {
        return null;
    }

    internal static int GetNativeArraySize(void* a0)
    {
        return default(int);
    }

    internal static int GetNativeCount(void* a0)
    {
        return default(int);
    }

    internal static int GetNativeDay(void* a0)
    {
        return default(int);
    }

    internal static int GetNativeHour(void* a0)
    {
        return default(int);
    }

    internal static global::NativeLayouts.NativeBlock42* GetNativeItem(void* a0, ulong a1)
    {
        return (global::NativeLayouts.NativeBlock42*)NativeStandIn.Part(a0, "GetNativeItem", 8);
    }

    internal static int GetNativeMillisecond(void* a0)
    {
        return default(int);
    }

    internal static int GetNativeMinute(void* a0)
    {
        return default(int);
    }

    internal static int GetNativeMonth(void* a0)
    {
        return default(int);
    }

    internal static int GetNativeSecond(void* a0)
    {
        return default(int);
    }

    internal static double? GetNativeValue(void* a0)
    {
        return default(double?);
    }

    internal static int GetNativeYear(void* a0)
    {
        return default(int);
    }

    internal static global::Jaltevio_.System.Type* GetObjectAt(void* a0, ulong a1)
    {
        return (global::Jaltevio_.System.Type*)NativeStandIn.Part(a0, "GetObjectAt", (ulong)sizeof(global::Jaltevio_.System.Type));
    }

    internal static int GetObjectCount(void* a0)
    {
        return default(int);
    }

    internal static dynamic GetPointAt(void* a0, ulong a1)
    {
        return null;
    }

    internal static int GetPointCount(void* a0)
    {
        return default(int);
    }

    internal static float GetRectangleHeight(void* a0)
    {
        return default(float);
    }

    internal static float GetRectangleLeft(void* a0)
    {
        return default(float);
    }

    internal static float GetRectangleTop(void* a0)
    {
        return default(float);
    }

    internal static float GetRectangleWidth(void* a0)
    {
        return default(float);
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock37* GetRowAt(void* a0, ulong a1)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock37*)NativeStandIn.Part(a0, "GetRowAt", 8);
    }

    internal static int GetRowCount(void* a0)
    {
        return default(int);
    }

    internal static global::Jaltevio.System.NumericTypeEnum GetSuperNumericType(global::Jaltevio_.System.NumericTypeEnumTag a0)
    {
        return default(global::Jaltevio.System.NumericTypeEnum);
    }

    internal static float GetWidth(void* a0)
    {
        return default(float);
    }

    internal static global::Jaltevio_.NeuralNetworks.BackPropagation.LearningModeEnumTag GradientBackPropagationEngine_DefaultValuesClass__get_Default_Learnig_Mode()
    {
        return NativeStandIn.Read<global::Jaltevio_.NeuralNetworks.BackPropagation.LearningModeEnumTag>(null, "GradientBackPropagationEngine_DefaultValuesClass__get_Default_Learnig_Mode");
    }

    internal static double GradientBackPropagationEngine_DefaultValuesClass__get_Default_LearningRate()
    {
        return NativeStandIn.Read<double>(null, "GradientBackPropagationEngine_DefaultValuesClass__get_Default_LearningRate");
    }

    internal static double GradientBackPropagationEngine_DefaultValuesClass__get_Default_Momentum()
    {
        return NativeStandIn.Read<double>(null, "GradientBackPropagationEngine_DefaultValuesClass__get_Default_Momentum");
    }

    internal static bool GradientBackPropagationEngine_DefaultValuesClass__get_Default_RandomizeSamples()
    {
        return NativeStandIn.Read<bool>(null, "GradientBackPropagationEngine_DefaultValuesClass__get_Default_RandomizeSamples");
    }

    internal static void GradientBackPropagationEngine_DefaultValuesClass__set_Default_Learnig_Mode(global::Jaltevio_.NeuralNetworks.BackPropagation.LearningModeEnumTag a0)
    {
        NativeStandIn.Write(null, "GradientBackPropagationEngine_DefaultValuesClass__get_Default_Learnig_Mode", a0);
    }

    internal static void GradientBackPropagationEngine_DefaultValuesClass__set_Default_LearningRate(double a0)
    {
        NativeStandIn.Write(null, "GradientBackPropagationEngine_DefaultValuesClass__get_Default_LearningRate", a0);
    }

    internal static void GradientBackPropagationEngine_DefaultValuesClass__set_Default_Momentum(double a0)
    {
        NativeStandIn.Write(null, "GradientBackPropagationEngine_DefaultValuesClass__get_Default_Momentum", a0);
    }

    internal static void GradientBackPropagationEngine_DefaultValuesClass__set_Default_RandomizeSamples(bool a0)
    {
        NativeStandIn.Write(null, "GradientBackPropagationEngine_DefaultValuesClass__get_Default_RandomizeSamples", a0);
    }

    internal static bool HasNativeValue(void* a0)
    {
        return default(bool);
    }

    internal static void HookCleared(void* a0)
    {
    }

    internal static void HookClearing(void* a0)
    {
    }

    internal static void HookItemAdded(void* a0)
    {
    }

    internal static void HookItemAdding(void* a0)
    {
    }

    internal static void HookItemChanged(void* a0)
    {
    }

    internal static void HookItemChanging(void* a0)
    {
    }

    internal static void HookItemRemoved(void* a0)
    {
    }

    internal static void HookItemRemoving(void* a0)
    {
    }

    internal static int InitializationState;

    internal static global::Jaltevio.Interop.Template.NativeInteropRecord09* InitializeImageViewProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeInteropRecord09*)a0;
    }

    internal static global::Jaltevio.Interop.Template.FrameState* InitializeProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.FrameState*)a0;
    }

    internal static void MeshDecimatorProAttachPropertyChanged(void* a0)
    {
    }

    internal static void MeshDecimatorProAttachPropertyChanging(void* a0)
    {
    }

    internal static void MeshDecimatorProDetachPropertyChanged(void* a0)
    {
    }

    internal static void MeshDecimatorProDetachPropertyChanging(void* a0)
    {
    }

    internal static object MouseEventArgsToManaged(global::Jaltevio_.System.Any* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static global::Jaltevio_.System.Any* MouseEventArgsToUnmanaged(global::Jaltevio_.System.Any* a0, object a1)
    {
        NativeStandIn.Write(a0, "managed", a1);
        return a0;
    }

    internal static global::Jaltevio_.System.Any* MultiFocusFromSharpnessOptionsFactory(global::Jaltevio_.System.Any* a0, object a1)
    {
        NativeStandIn.Write(a0, "managed", a1);
        return a0;
    }

    internal static object MultiFocusFromSharpnessOptionsFactoryAny(global::Jaltevio_.System.Any* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static global::Jaltevio.Interop.Template.TableHeader* NeighborLut_new0(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.TableHeader*)a0;
    }

    internal static void NeighborLut_raise_PropertyChanged(void* a0)
    {
    }

    internal static void NeighborLut_raise_PropertyChanging(void* a0)
    {
    }

    internal static void NeighborLut_removeRaise_PropertyChanged(void* a0)
    {
    }

    internal static void NeighborLut_removeRaise_PropertyChanging(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeTemplateRecord16* NgbGraph_new0(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.NativeTemplateRecord16*)a0;
    }

    internal static void NgbGraph_raise_Cleared(void* a0)
    {
    }

    internal static void NgbGraph_raise_Clearing(void* a0)
    {
    }

    internal static void NgbGraph_raise_ItemAdded(void* a0)
    {
    }

    internal static void NgbGraph_raise_ItemAdding(void* a0)
    {
    }

    internal static void NgbGraph_raise_ItemChanged(void* a0)
    {
    }

    internal static void NgbGraph_raise_ItemChanging(void* a0)
    {
    }

    internal static void NgbGraph_raise_ItemRemoved(void* a0)
    {
    }

    internal static void NgbGraph_raise_ItemRemoving(void* a0)
    {
    }

    internal static void NgbGraph_removeRaise_Cleared(void* a0)
    {
    }

    internal static void NgbGraph_removeRaise_Clearing(void* a0)
    {
    }

    internal static void NgbGraph_removeRaise_ItemAdded(void* a0)
    {
    }

    internal static void NgbGraph_removeRaise_ItemAdding(void* a0)
    {
    }

    internal static void NgbGraph_removeRaise_ItemChanged(void* a0)
    {
    }

    internal static void NgbGraph_removeRaise_ItemChanging(void* a0)
    {
    }

    internal static void NgbGraph_removeRaise_ItemRemoved(void* a0)
    {
    }

    internal static void NgbGraph_removeRaise_ItemRemoving(void* a0)
    {
    }

    internal static global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.ObjectSets.Key, double> PairFromNative(object a0)
    {
        return default(global::Jaltevio.System.Collections.Generic.Pair<global::Jaltevio.ObjectSets.Key, double>);
    }

    internal static void PreviewCollectionSubscribeCleared(void* a0)
    {
    }

    internal static void PreviewCollectionSubscribeClearing(void* a0)
    {
    }

    internal static void PreviewCollectionSubscribeItemAdded(void* a0)
    {
    }

    internal static void PreviewCollectionSubscribeItemAdding(void* a0)
    {
    }

    internal static void PreviewCollectionSubscribeItemChanged(void* a0)
    {
    }

    internal static void PreviewCollectionSubscribeItemChanging(void* a0)
    {
    }

    internal static void PreviewCollectionSubscribeItemRemoved(void* a0)
    {
    }

    internal static void PreviewCollectionSubscribeItemRemoving(void* a0)
    {
    }

    internal static void PreviewCollectionUnsubscribeCleared(void* a0)
    {
    }

    internal static void PreviewCollectionUnsubscribeClearing(void* a0)
    {
    }

    internal static void PreviewCollectionUnsubscribeItemAdded(void* a0)
    {
    }

    internal static void PreviewCollectionUnsubscribeItemAdding(void* a0)
    {
    }

    internal static void PreviewCollectionUnsubscribeItemChanged(void* a0)
    {
    }

    internal static void PreviewCollectionUnsubscribeItemChanging(void* a0)
    {
    }

    internal static void PreviewCollectionUnsubscribeItemRemoved(void* a0)
    {
    }

    internal static void PreviewCollectionUnsubscribeItemRemoving(void* a0)
    {
    }

    internal static readonly void* PreviousVersionEstimation = NativeStandIn.Allocate(8);

    internal static void PropertyChangedGetEvents(void* a0)
    {
    }

    internal static void PropertyChangedRelEvents(void* a0)
    {
    }

    internal static void PropertyChangingGetEvents(void* a0)
    {
    }

    internal static void PropertyChangingRelEvents(void* a0)
    {
    }

    internal static void ProxyGetEvents(void* a0)
    {
    }

    internal static void ProxyRelEvents(void* a0)
    {
    }

    internal static double RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_InitialUpdateValue()
    {
        return NativeStandIn.Read<double>(null, "RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_InitialUpdateValue");
    }

    internal static double RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_LearningRate()
    {
        return NativeStandIn.Read<double>(null, "RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_LearningRate");
    }

    internal static double RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_MaxUpdateValue()
    {
        return NativeStandIn.Read<double>(null, "RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_MaxUpdateValue");
    }

    internal static double RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_MinUpdateValue()
    {
        return NativeStandIn.Read<double>(null, "RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_MinUpdateValue");
    }

    internal static double RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_Momentum()
    {
        return NativeStandIn.Read<double>(null, "RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_Momentum");
    }

    internal static double RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_UpdateValueDecreaseFactor()
    {
        return NativeStandIn.Read<double>(null, "RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_UpdateValueDecreaseFactor");
    }

    internal static double RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_UpdateValueIncreaseFactor()
    {
        return NativeStandIn.Read<double>(null, "RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_UpdateValueIncreaseFactor");
    }

    internal static bool RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_UseBackTracking()
    {
        return NativeStandIn.Read<bool>(null, "RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_UseBackTracking");
    }

    internal static void RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_InitialUpdateValue(double a0)
    {
        NativeStandIn.Write(null, "RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_InitialUpdateValue", a0);
    }

    internal static void RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_LearningRate(double a0)
    {
        NativeStandIn.Write(null, "RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_LearningRate", a0);
    }

    internal static void RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_MaxUpdateValue(double a0)
    {
        NativeStandIn.Write(null, "RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_MaxUpdateValue", a0);
    }

    internal static void RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_MinUpdateValue(double a0)
    {
        NativeStandIn.Write(null, "RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_MinUpdateValue", a0);
    }

    internal static void RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_Momentum(double a0)
    {
        NativeStandIn.Write(null, "RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_Momentum", a0);
    }

    internal static void RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_UpdateValueDecreaseFactor(double a0)
    {
        NativeStandIn.Write(null, "RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_UpdateValueDecreaseFactor", a0);
    }

    internal static void RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_UpdateValueIncreaseFactor(double a0)
    {
        NativeStandIn.Write(null, "RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_UpdateValueIncreaseFactor", a0);
    }

    internal static void RPropGradientBackPropagationEngine_DefaultValuesClass__set_Default_UseBackTracking(bool a0)
    {
        NativeStandIn.Write(null, "RPropGradientBackPropagationEngine_DefaultValuesClass__get_Default_UseBackTracking", a0);
    }

    internal static void RegisterCollectionCleared(void* a0)
    {
    }

    internal static void RegisterCollectionClearing(void* a0)
    {
    }

    internal static void RegisterCollectionItemAdded(void* a0)
    {
    }

    internal static void RegisterCollectionItemAdding(void* a0)
    {
    }

    internal static void RegisterCollectionItemChanged(void* a0)
    {
    }

    internal static void RegisterCollectionItemChanging(void* a0)
    {
    }

    internal static void RegisterCollectionItemRemoved(void* a0)
    {
    }

    internal static void RegisterCollectionItemRemoving(void* a0)
    {
    }

    internal static void RegisterIntervalPropertyChanged(void* a0)
    {
    }

    internal static void RegisterIntervalPropertyChanging(void* a0)
    {
    }

    internal static void ReleaseNativeRecordA(void* a0)
    {
    }

    internal static void ResetLayerBase(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock44* ResizeEventArgs_new(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock44*)a0;
    }

    internal static void RevokeCollectionCleared(void* a0)
    {
    }

    internal static void RevokeCollectionClearing(void* a0)
    {
    }

    internal static void RevokeCollectionItemAdded(void* a0)
    {
    }

    internal static void RevokeCollectionItemAdding(void* a0)
    {
    }

    internal static void RevokeCollectionItemChanged(void* a0)
    {
    }

    internal static void RevokeCollectionItemChanging(void* a0)
    {
    }

    internal static void RevokeCollectionItemRemoved(void* a0)
    {
    }

    internal static void RevokeCollectionItemRemoving(void* a0)
    {
    }

    internal static void RevokeIntervalPropertyChanged(void* a0)
    {
    }

    internal static void RevokeIntervalPropertyChanging(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock45* Rotation_new0(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock45*)a0;
    }

    internal static void SetNativeArgb(void* a0, uint a1)
    {
    }

    internal static void SetNativeAxis(void* a0, byte a1)
    {
    }

    internal static void SetNativePoint(void* a0, double a1, double a2)
    {
    }

    internal static void SetNativeSize(void* a0, double a1, double a2)
    {
    }

    internal static global::Jaltevio.NeuralNetworks.BalanceLearnSamplesModeEnum SingleValroRexworkOptimizer_get_BalanceLearnSamples()
    {
        return NativeStandIn.Read<global::Jaltevio.NeuralNetworks.BalanceLearnSamplesModeEnum>(null, "SingleValroRexworkOptimizer_get_BalanceLearnSamples");
    }

    internal static bool SingleValroRexworkOptimizer_get_ConfirmResult()
    {
        return NativeStandIn.Read<bool>(null, "SingleValroRexworkOptimizer_get_ConfirmResult");
    }

    internal static int SingleValroRexworkOptimizer_get_MaxNeurons()
    {
        return NativeStandIn.Read<int>(null, "SingleValroRexworkOptimizer_get_MaxNeurons");
    }

    internal static int SingleValroRexworkOptimizer_get_MinNeurons()
    {
        return NativeStandIn.Read<int>(null, "SingleValroRexworkOptimizer_get_MinNeurons");
    }

    internal static bool SingleValroRexworkOptimizer_get_SplitSamples()
    {
        return NativeStandIn.Read<bool>(null, "SingleValroRexworkOptimizer_get_SplitSamples");
    }

    internal static bool SingleValroRexworkOptimizer_get_StopIfEvaluationIncrease()
    {
        return NativeStandIn.Read<bool>(null, "SingleValroRexworkOptimizer_get_StopIfEvaluationIncrease");
    }

    internal static bool SingleValroRexworkOptimizer_get_UseOneNeuronIfTwoClasses()
    {
        return NativeStandIn.Read<bool>(null, "SingleValroRexworkOptimizer_get_UseOneNeuronIfTwoClasses");
    }

    internal static double SingleValroRexworkOptimizer_get_ValidationRatio()
    {
        return NativeStandIn.Read<double>(null, "SingleValroRexworkOptimizer_get_ValidationRatio");
    }

    internal static void SingleValroRexworkOptimizer_set_BalanceLearnSamples(global::Jaltevio.NeuralNetworks.BalanceLearnSamplesModeEnumTag a0)
    {
        NativeStandIn.Write(null, "SingleValroRexworkOptimizer_get_BalanceLearnSamples", a0);
    }

    internal static void SingleValroRexworkOptimizer_set_ConfirmResult(bool a0)
    {
        NativeStandIn.Write(null, "SingleValroRexworkOptimizer_get_ConfirmResult", a0);
    }

    internal static void SingleValroRexworkOptimizer_set_MaxNeurons(int a0)
    {
        NativeStandIn.Write(null, "SingleValroRexworkOptimizer_get_MaxNeurons", a0);
    }

    internal static void SingleValroRexworkOptimizer_set_MinNeurons(int a0)
    {
        NativeStandIn.Write(null, "SingleValroRexworkOptimizer_get_MinNeurons", a0);
    }

    internal static void SingleValroRexworkOptimizer_set_SplitSamples(bool a0)
    {
        NativeStandIn.Write(null, "SingleValroRexworkOptimizer_get_SplitSamples", a0);
    }

    internal static void SingleValroRexworkOptimizer_set_StopIfEvaluationIncrease(bool a0)
    {
        NativeStandIn.Write(null, "SingleValroRexworkOptimizer_get_StopIfEvaluationIncrease", a0);
    }

    internal static void SingleValroRexworkOptimizer_set_UseOneNeuronIfTwoClasses(bool a0)
    {
        NativeStandIn.Write(null, "SingleValroRexworkOptimizer_get_UseOneNeuronIfTwoClasses", a0);
    }

    internal static void SingleValroRexworkOptimizer_set_ValidationRatio(double a0)
    {
        NativeStandIn.Write(null, "SingleValroRexworkOptimizer_get_ValidationRatio", a0);
    }

    internal static void Sleep(uint a0)
    {
    }

    internal static void SubscribeCleared(void* a0)
    {
    }

    internal static void SubscribeClearing(void* a0)
    {
    }

    internal static void SubscribeImageSourceViewerInvalidated(void* a0)
    {
    }

    internal static void SubscribeImageSourceViewerPropertyChanged(void* a0)
    {
    }

    internal static void SubscribeImageSourceViewerPropertyChanging(void* a0)
    {
    }

    internal static void SubscribeImageToScreenMapPropertyChanged(void* a0)
    {
    }

    internal static void SubscribeImageToScreenMapPropertyChanging(void* a0)
    {
    }

    internal static void SubscribeItemAdded(void* a0)
    {
    }

    internal static void SubscribeItemAdding(void* a0)
    {
    }

    internal static void SubscribeItemChanged(void* a0)
    {
    }

    internal static void SubscribeItemChanging(void* a0)
    {
    }

    internal static void SubscribeItemRemoved(void* a0)
    {
    }

    internal static void SubscribeItemRemoving(void* a0)
    {
    }

    internal static void SubscribeMultiBandImageViewerInvalidated(void* a0)
    {
    }

    internal static void SubscribeMultiBandImageViewerPropertyChanged(void* a0)
    {
    }

    internal static void SubscribeMultiBandImageViewerPropertyChanging(void* a0)
    {
    }

    internal static void SubscribePropertyChanged(void* a0)
    {
    }

    internal static void SubscribePropertyChanging(void* a0)
    {
    }

    internal static void SubscribeReaderCollectionCleared(void* a0)
    {
    }

    internal static void SubscribeReaderCollectionClearing(void* a0)
    {
    }

    internal static void SubscribeReaderCollectionItemAdded(void* a0)
    {
    }

    internal static void SubscribeReaderCollectionItemAdding(void* a0)
    {
    }

    internal static void SubscribeReaderCollectionItemChanged(void* a0)
    {
    }

    internal static void SubscribeReaderCollectionItemChanging(void* a0)
    {
    }

    internal static void SubscribeReaderCollectionItemRemoved(void* a0)
    {
    }

    internal static void SubscribeReaderCollectionItemRemoving(void* a0)
    {
    }

    internal static void SubscribeRecorderPropertyChanged(void* a0)
    {
    }

    internal static void SubscribeRecorderPropertyChanging(void* a0)
    {
    }

    internal static void SurfaceMapViewerAttachInvalidated(void* a0)
    {
    }

    internal static void SurfaceMapViewerAttachPropertyChanged(void* a0)
    {
    }

    internal static void SurfaceMapViewerAttachPropertyChanging(void* a0)
    {
    }

    internal static void SurfaceMapViewerDetachInvalidated(void* a0)
    {
    }

    internal static void SurfaceMapViewerDetachPropertyChanged(void* a0)
    {
    }

    internal static void SurfaceMapViewerDetachPropertyChanging(void* a0)
    {
    }

    internal static void Terminate(int a0)
    {
    }

    internal static global::Jaltevio.PointClouds.PointXYZI ToPointXYZI(object a0)
    {
        return default(global::Jaltevio.PointClouds.PointXYZI);
    }

    internal static global::NativeInteropRecord06* TrackProxy(void* a0, object a1, void* a2, int a3)
    {
        return (global::NativeInteropRecord06*)a0;
    }

    internal static void TypeJaltevio_IBinaryConverter_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_IBinaryConvertible_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_IBinarySerializable_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_IBinarySerializer_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_IBinaryStorable_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_IXmlSerializable_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_Interop_ProxyContainer_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_NeuralNetworks_ActivationFunctions_HyperbolicTangent_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_NeuralNetworks_ActivationFunctions_Identity_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_NeuralNetworks_ActivationFunctions_Linear_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_NeuralNetworks_ActivationFunctions_Sigmoid_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_NeuralNetworks_ActivationFunctions_Threshold_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_NeuralNetworks_Classification_BestBiasWeightGenerator_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_NeuralNetworks_Classification_Classifier_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_NeuralNetworks_Classification_ConstantBiasWeightGenerator_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_NeuralNetworks_Classification_MONNA_ClassifierIndexer_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_NeuralNetworks_Classification_MONNA_DeviationIndexer_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_NeuralNetworks_Classification_MONNA_SubsetIndexer_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_NeuralNetworks_Classification_MONNA_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_NeuralNetworks_Classification_MostCenteredBiasWeightGenerator_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_NeuralNetworks_Classification_MostDifferentBiasWeightGenerator_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_NeuralNetworks_Classification_MostDistantBiasWeightGenerator_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_NeuralNetworks_Classification_OptimalBiasWeightGenerator_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_NeuralNetworks_CompositionFunctions_WeightedSum_deconstructor(void* a0)
    {
    }

    internal static void TypeJaltevio_NeuralNetworks_SingleValroRexworkOptimizer_deconstructor(void* a0)
    {
    }

    internal static void UnadvisePointCloudsViewerInvalidated(void* a0)
    {
    }

    internal static void UnadvisePropertyChanged(void* a0)
    {
    }

    internal static void UnadvisePropertyChanging(void* a0)
    {
    }

    internal static void UnadviseShaderCollectionCleared(void* a0)
    {
    }

    internal static void UnadviseShaderCollectionClearing(void* a0)
    {
    }

    internal static void UnadviseShaderCollectionItemAdded(void* a0)
    {
    }

    internal static void UnadviseShaderCollectionItemAdding(void* a0)
    {
    }

    internal static void UnadviseShaderCollectionItemChanged(void* a0)
    {
    }

    internal static void UnadviseShaderCollectionItemChanging(void* a0)
    {
    }

    internal static void UnadviseShaderCollectionItemRemoved(void* a0)
    {
    }

    internal static void UnadviseShaderCollectionItemRemoving(void* a0)
    {
    }

    internal static void UnhookCleared(void* a0)
    {
    }

    internal static void UnhookClearing(void* a0)
    {
    }

    internal static void UnhookItemAdded(void* a0)
    {
    }

    internal static void UnhookItemAdding(void* a0)
    {
    }

    internal static void UnhookItemChanged(void* a0)
    {
    }

    internal static void UnhookItemChanging(void* a0)
    {
    }

    internal static void UnhookItemRemoved(void* a0)
    {
    }

    internal static void UnhookItemRemoving(void* a0)
    {
    }

    internal static void UnsubscribeCleared(void* a0)
    {
    }

    internal static void UnsubscribeClearing(void* a0)
    {
    }

    internal static void UnsubscribeImageSourceViewerInvalidated(void* a0)
    {
    }

    internal static void UnsubscribeImageSourceViewerPropertyChanged(void* a0)
    {
    }

    internal static void UnsubscribeImageSourceViewerPropertyChanging(void* a0)
    {
    }

    internal static void UnsubscribeImageToScreenMapPropertyChanged(void* a0)
    {
    }

    internal static void UnsubscribeImageToScreenMapPropertyChanging(void* a0)
    {
    }

    internal static void UnsubscribeItemAdded(void* a0)
    {
    }

    internal static void UnsubscribeItemAdding(void* a0)
    {
    }

    internal static void UnsubscribeItemChanged(void* a0)
    {
    }

    internal static void UnsubscribeItemChanging(void* a0)
    {
    }

    internal static void UnsubscribeItemRemoved(void* a0)
    {
    }

    internal static void UnsubscribeItemRemoving(void* a0)
    {
    }

    internal static void UnsubscribeMultiBandImageViewerInvalidated(void* a0)
    {
    }

    internal static void UnsubscribeMultiBandImageViewerPropertyChanged(void* a0)
    {
    }

    internal static void UnsubscribeMultiBandImageViewerPropertyChanging(void* a0)
    {
    }

    internal static void UnsubscribePropertyChanged(void* a0)
    {
    }

    internal static void UnsubscribePropertyChanging(void* a0)
    {
    }

    internal static void UnsubscribeReaderCollectionCleared(void* a0)
    {
    }

    internal static void UnsubscribeReaderCollectionClearing(void* a0)
    {
    }

    internal static void UnsubscribeReaderCollectionItemAdded(void* a0)
    {
    }

    internal static void UnsubscribeReaderCollectionItemAdding(void* a0)
    {
    }

    internal static void UnsubscribeReaderCollectionItemChanged(void* a0)
    {
    }

    internal static void UnsubscribeReaderCollectionItemChanging(void* a0)
    {
    }

    internal static void UnsubscribeReaderCollectionItemRemoved(void* a0)
    {
    }

    internal static void UnsubscribeReaderCollectionItemRemoving(void* a0)
    {
    }

    internal static void UnsubscribeRecorderPropertyChanged(void* a0)
    {
    }

    internal static void UnsubscribeRecorderPropertyChanging(void* a0)
    {
    }

    internal static object WrapDouglasPeukerChainSimplifier(global::Jaltevio_.System.Template.NativeCell01* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static object WrapGammaImageToScreenMap(global::Jaltevio_.System.Template.NativeCell01* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static object WrapLinearImageToScreenMap(global::Jaltevio_.System.Template.NativeCell01* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static object WrapLogImageToScreenMap(global::Jaltevio_.System.Template.NativeCell01* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static object WrapModuloImageToScreenMap(global::Jaltevio_.System.Template.NativeCell01* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static readonly void* anhr = NativeStandIn.Allocate(8);

    internal static readonly void* anqa = NativeStandIn.Allocate(8);

    internal static readonly void* antb = NativeStandIn.Allocate(8);

    internal static readonly void* anwz = NativeStandIn.Allocate(8);

    internal static readonly void* aoaz = NativeStandIn.Allocate(8);

    internal static readonly void* aofu = NativeStandIn.Allocate(8);

    internal static readonly void* aomc = NativeStandIn.Allocate(8);

    internal static readonly void* aomf = NativeStandIn.Allocate(8);

    internal static readonly void* aosn = NativeStandIn.Allocate(8);

    internal static readonly void* apgo = NativeStandIn.Allocate(8);

    internal static readonly void* apgv = NativeStandIn.Allocate(8);

    internal static readonly void* aphc = NativeStandIn.Allocate(8);

    internal static readonly void* aphj = NativeStandIn.Allocate(8);

    internal static readonly void* apjv = NativeStandIn.Allocate(8);

    internal static readonly void* apkk = NativeStandIn.Allocate(8);

    internal static readonly void* apkr = NativeStandIn.Allocate(8);

    internal static readonly void* aqbi = NativeStandIn.Allocate(8);

    internal static readonly void* aqif = NativeStandIn.Allocate(8);

    internal static readonly void* aqok = NativeStandIn.Allocate(8);

    internal static readonly void* aqtm = NativeStandIn.Allocate(8);

    internal static readonly void* aqvu = NativeStandIn.Allocate(8);

    internal static object bglw(global::Jaltevio_.System.Template.NativeCell01* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static object bhkq(global::Jaltevio_.System.Template.NativeCell01* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static global::Jaltevio_.Interop.IProxy* bmua(object a0)
    {
        void* block = NativeStandIn.Allocate((ulong)sizeof(global::Jaltevio_.Interop.IProxy));
        NativeStandIn.Write(block, "managed", a0);
        return (global::Jaltevio_.Interop.IProxy*)block;
    }

    internal static object boml(global::Jaltevio_.System.Template.NativeCell01* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static global::Jaltevio_.Interop.IProxy* bomm(object a0)
    {
        void* block = NativeStandIn.Allocate((ulong)sizeof(global::Jaltevio_.Interop.IProxy));
        NativeStandIn.Write(block, "managed", a0);
        return (global::Jaltevio_.Interop.IProxy*)block;
    }

    internal static object bonm(global::Jaltevio_.System.Template.NativeCell01* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static global::Jaltevio_.Interop.IProxy* bonn(object a0)
    {
        void* block = NativeStandIn.Allocate((ulong)sizeof(global::Jaltevio_.Interop.IProxy));
        NativeStandIn.Write(block, "managed", a0);
        return (global::Jaltevio_.Interop.IProxy*)block;
    }

    internal static global::Jaltevio.Interop.Template.PageEntry* cpp_construct_MeasurementsDictionary_Jaltevio_Interop_Jaltevio_Measurements_MeasurementsDictionary__Jaltevio_Interop_Core_WrapperObjectArgs(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.PageEntry*)a0;
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock23* cpp_construct_Measurer_Jaltevio_Interop_Jaltevio_Measurements_Measurer_Jaltevio_Measurements_IMeasurer_Jaltevio_System_IExtendedPropertiesContainer__Jaltevio_Interop_Core_WrapperObjectArgs(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock23*)a0;
    }

    internal static object datatyperangeestimatorconvert(global::Jaltevio_.System.Template.NativeCell01* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static void @delete(void* a0, int a1)
    {
        NativeStandIn.Free(a0);
    }

    internal static void @delete(void* a0, ulong a1)
    {
        NativeStandIn.Free(a0);
    }

    internal static void @delete(void* a0, uint a1)
    {
        NativeStandIn.Free(a0);
    }

    internal static void deviceControlDictionary__Notify_Cleared(void* a0)
    {
    }

    internal static void deviceControlDictionary__Notify_Clearing(void* a0)
    {
    }

    internal static void deviceControlDictionary__Notify_ItemAdded(void* a0)
    {
    }

    internal static void deviceControlDictionary__Notify_ItemAdding(void* a0)
    {
    }

    internal static void deviceControlDictionary__Notify_ItemChanged(void* a0)
    {
    }

    internal static void deviceControlDictionary__Notify_ItemChanging(void* a0)
    {
    }

    internal static void deviceControlDictionary__Notify_ItemRemoved(void* a0)
    {
    }

    internal static void deviceControlDictionary__Notify_ItemRemoving(void* a0)
    {
    }

    internal static void deviceControlDictionary__Notify_PropertyChanged(void* a0)
    {
    }

    internal static void deviceControlDictionary__Notify_PropertyChanging(void* a0)
    {
    }

    internal static void deviceControlDictionary__Unnotify_Cleared(void* a0)
    {
    }

    internal static void deviceControlDictionary__Unnotify_Clearing(void* a0)
    {
    }

    internal static void deviceControlDictionary__Unnotify_ItemAdded(void* a0)
    {
    }

    internal static void deviceControlDictionary__Unnotify_ItemAdding(void* a0)
    {
    }

    internal static void deviceControlDictionary__Unnotify_ItemChanged(void* a0)
    {
    }

    internal static void deviceControlDictionary__Unnotify_ItemChanging(void* a0)
    {
    }

    internal static void deviceControlDictionary__Unnotify_ItemRemoved(void* a0)
    {
    }

    internal static void deviceControlDictionary__Unnotify_ItemRemoving(void* a0)
    {
    }

    internal static void deviceControlDictionary__Unnotify_PropertyChanged(void* a0)
    {
    }

    internal static void deviceControlDictionary__Unnotify_PropertyChanging(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.PageDescriptor* deviceControlDictionary__new(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.Template.PageDescriptor*)a0;
    }

    internal static object exactrangeestimatorconvert(global::Jaltevio_.System.Template.NativeCell01* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static void imageextendedpropertyaddPropertyChanged(void* a0)
    {
    }

    internal static void imageextendedpropertyaddPropertyChanging(void* a0)
    {
    }

    internal static void imageextendedpropertyaddUpdateValue(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.NativeInteropRecord08* imageextendedpropertyctor(void* a0, object a1, void* a2, int a3)
    {
        return (global::Jaltevio.Interop.NativeInteropRecord08*)a0;
    }

    internal static void imageextendedpropertyremovePropertyChanged(void* a0)
    {
    }

    internal static void imageextendedpropertyremovePropertyChanging(void* a0)
    {
    }

    internal static void imageextendedpropertyremoveUpdateValue(void* a0)
    {
    }

    internal static void link_event_MeasurementsDictionary_Cleared(void* a0)
    {
    }

    internal static void link_event_MeasurementsDictionary_Clearing(void* a0)
    {
    }

    internal static void link_event_MeasurementsDictionary_ItemAdded(void* a0)
    {
    }

    internal static void link_event_MeasurementsDictionary_ItemAdding(void* a0)
    {
    }

    internal static void link_event_MeasurementsDictionary_ItemChanged(void* a0)
    {
    }

    internal static void link_event_MeasurementsDictionary_ItemChanging(void* a0)
    {
    }

    internal static void link_event_MeasurementsDictionary_ItemRemoved(void* a0)
    {
    }

    internal static void link_event_MeasurementsDictionary_ItemRemoving(void* a0)
    {
    }

    internal static void link_event_MeasurementsDictionary_PropertyChanged(void* a0)
    {
    }

    internal static void link_event_MeasurementsDictionary_PropertyChanging(void* a0)
    {
    }

    internal static object manualrangeestimatorconvert(global::Jaltevio_.System.Template.NativeCell01* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static void multiresolutionimageaccessaddImageReady(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock115* multiresolutionimageaccesspropertiesctor(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock115*)a0;
    }

    internal static void multiresolutionimageaccessremoveImageReady(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock116* rangeestimatorctor(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock116*)a0;
    }

    internal static object rvj(global::Jaltevio_.System.Any* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static global::Jaltevio_.System.Any* rvk(global::Jaltevio_.System.Any* a0, object a1)
    {
        NativeStandIn.Write(a0, "managed", a1);
        return a0;
    }

    internal static object standardrangeestimatorconvert(global::Jaltevio_.System.Template.NativeCell01* a0)
    {
        return NativeStandIn.Read<object>(a0, "managed");
    }

    internal static void storageorderaddPropertyChanged(void* a0)
    {
    }

    internal static void storageorderaddPropertyChanging(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.BlockState* storageorderctor(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.BlockState*)a0;
    }

    internal static void storageorderremovePropertyChanged(void* a0)
    {
    }

    internal static void storageorderremovePropertyChanging(void* a0)
    {
    }

    internal static global::Jaltevio.Interop.Template.NativeBlock082* tilector(void* a0, object a1, void* a2, bool a3, int a4)
    {
        return (global::Jaltevio.Interop.Template.NativeBlock082*)a0;
    }

    internal static void unlink_event_MeasurementsDictionary_Cleared(void* a0)
    {
    }

    internal static void unlink_event_MeasurementsDictionary_Clearing(void* a0)
    {
    }

    internal static void unlink_event_MeasurementsDictionary_ItemAdded(void* a0)
    {
    }

    internal static void unlink_event_MeasurementsDictionary_ItemAdding(void* a0)
    {
    }

    internal static void unlink_event_MeasurementsDictionary_ItemChanged(void* a0)
    {
    }

    internal static void unlink_event_MeasurementsDictionary_ItemChanging(void* a0)
    {
    }

    internal static void unlink_event_MeasurementsDictionary_ItemRemoved(void* a0)
    {
    }

    internal static void unlink_event_MeasurementsDictionary_ItemRemoving(void* a0)
    {
    }

    internal static void unlink_event_MeasurementsDictionary_PropertyChanged(void* a0)
    {
    }

    internal static void unlink_event_MeasurementsDictionary_PropertyChanging(void* a0)
    {
    }
}
