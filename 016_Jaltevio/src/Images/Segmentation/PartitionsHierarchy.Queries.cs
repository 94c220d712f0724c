namespace Jaltevio.Images.Segmentation
{
   /// <summary>
   /// The queries of PartitionsHierarchy, answered by the native hierarchy through its proxy.
   /// </summary>
   public partial class PartitionsHierarchy
   {
      public virtual unsafe long[] RegionCounts
      {
         get
         {
            // Each read asks the native side again; no result is cached here.
            long[] counts = Module1.PartitionsHierarchyRegionCounts(GetProxy());
            // Keeps this object, and so the native hierarchy behind its proxy, from being
            // collected while the native call still runs. Each query does this after its call.
            global::System.GC.KeepAlive(this);
            return counts;
         }
      }

      public virtual unsafe long[][] ChildRegions(long index)
      {
         long[][] children = Module1.PartitionsHierarchyChildRegions(GetProxy(), index);
         global::System.GC.KeepAlive(this);
         return children;
      }

      public virtual unsafe double[] MergeValues(long index)
      {
         double[] values = Module1.PartitionsHierarchyMergeValues(GetProxy(), index);
         global::System.GC.KeepAlive(this);
         return values;
      }

      public virtual unsafe long[] SortedRegions(long index)
      {
         long[] regions = Module1.PartitionsHierarchySortedRegions(GetProxy(), index);
         global::System.GC.KeepAlive(this);
         return regions;
      }

      public virtual unsafe long TopLevelRegion(long index)
      {
         long region = Module1.PartitionsHierarchyTopLevelRegion(GetProxy(), index);
         global::System.GC.KeepAlive(this);
         return region;
      }
   }
}
