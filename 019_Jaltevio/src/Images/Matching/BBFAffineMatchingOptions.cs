using System;
using System.Runtime.InteropServices;

namespace Jaltevio.Images.Matching
{
   /// <summary>
   /// Contains all the options for the SURF/BBF affine matching class.
   /// </summary>
   public class BBFAffineMatchingOptions
   {
      private bool m_deterministic = false;

      /// <summary>
      /// Zero stays the hessian threshold unless a constructor sets it; the parameterless
      /// constructor leaves it at zero.
      /// </summary>
      private int m_hessianThreshold = 0;

      private bool m_keepKeyPointOrientation = false;

      /// <summary>
      /// Defaults to zero here, but the parameterless constructor raises it to 50.
      /// </summary>
      private int m_threshold = 0;

      private bool m_retrieveMatchedKeyPoints = false;

      /// <summary>
      /// If set to true, the keypoint order will be deterministic
      /// </summary>
      public bool Deterministic
      {
         // The U1 marshalling pins this bool to a single byte when it crosses to native code, so
         // the options keep the same layout on both sides.
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            return m_deterministic;
         }
         // The setter takes the same one-byte form as the getter, so both directions of the
         // property agree.
         [param: MarshalAs(UnmanagedType.U1)]
            set
         {
             m_deterministic = value;
         }
      }

      /// <summary>
      /// Only features with hessian larger than this value will be retrieved (2 times of the default setting)
      /// </summary>
      public int HessianThreshold
      {
         get
         {
            return m_hessianThreshold;
         }
         set
         {
            m_hessianThreshold = value;
         }
      }

      /// <summary>
      /// True if we want to keep the original keypoint orientation (Warning : set to true only if the input image is sufficiently horizontal. It will decrease computation time).
      /// </summary>
      public bool KeepKeyPointOrientation
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            return m_keepKeyPointOrientation;
         }
         [param: MarshalAs(UnmanagedType.U1)]
            set
         {
            m_keepKeyPointOrientation = value;
         }
      }

      /// <summary>
      /// Maximum distance for a pair of points to be matched.
      /// </summary>
      public int Threshold
      {
         get
         {
            return m_threshold;
         }
         set
         {
            m_threshold = value;
         }
      }

      /// <summary>
      /// If set to false, the just the results (the number of matches and outliers) will be retrieved
      /// </summary>
      public bool RetrieveMatchedKeyPoints
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            return m_retrieveMatchedKeyPoints;
         }
         [param: MarshalAs(UnmanagedType.U1)]
            set
         {
             m_retrieveMatchedKeyPoints = value;
         }
      }

      /// <summary>
      /// Added after the first five options; only the six-argument constructor lets a caller pick
      /// it, and every other path sets it to false.
      /// </summary>
      private bool m_directSimilarity = false;

      /// <summary>
      /// If set to true eliminates the reflection symmetry of the affine transform.
      /// </summary>
      public bool DirectSimilarity
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            return m_directSimilarity;
         }
         [param: MarshalAs(UnmanagedType.U1)]
            set
         {
             m_directSimilarity = value;
         }
      }

      /// <summary>
      /// String conversion for displaying values.
      /// </summary>
      public override string ToString()
      {
         // Lists the values in constructor argument order, so a default instance prints "True, 0,
         // False, 50, False, False".
         string k = string.Format("{0}, {1}, {2}, {3}, {4}, {5}", Deterministic, HessianThreshold, KeepKeyPointOrientation, Threshold, RetrieveMatchedKeyPoints, DirectSimilarity);
         // Keeps this instance reachable until formatting has finished reading its properties.
         GC.KeepAlive(this);
         return k;
      }

      /// <summary>
      /// Contains all the options for the SURF/BBF affine matching class.
      /// </summary>
      public BBFAffineMatchingOptions()
      {
         // Defaults differ from the field initialisers: Deterministic becomes true and Threshold
         // becomes 50, while the rest keep their zero or false values.
         bool deterministic = this.Deterministic = true;
         // Reads leave the value unchanged; only the assigned options differ from the field
         // defaults.
         int hessianThreshold = this.HessianThreshold;
         bool keepKeyPointOrientation = this.KeepKeyPointOrientation;
         int threshold = this.Threshold = 50;
         bool retrieveMatchedKeyPoints = this.RetrieveMatchedKeyPoints;
         bool directSimilarity = this.DirectSimilarity = false;
      }

      /// <summary>
      /// Contains all the options for the SURF/BBF affine matching class.
      /// </summary>
      public BBFAffineMatchingOptions([MarshalAs(UnmanagedType.U1)] bool deterministic, int hessianThreshold, [MarshalAs(UnmanagedType.U1)] bool keepKeyPointOrientation, int threshold, [MarshalAs(UnmanagedType.U1)] bool retrieveMatchedKeyPoints)
      {
         bool deterministic_1 = this.Deterministic = deterministic;
         int hessianThreshold_1 = this.HessianThreshold = hessianThreshold;
         bool keepKeyPointOrientation_1 = this.KeepKeyPointOrientation = keepKeyPointOrientation;
         int threshold_1 = this.Threshold = threshold;
         bool retrieveMatchedKeyPoints_1 = this.RetrieveMatchedKeyPoints = retrieveMatchedKeyPoints;
         // The five-argument form always turns DirectSimilarity off, matching the parameterless
         // default.
         bool directSimilarity = this.DirectSimilarity = false;
      }

      /// <summary>
      /// Contains all the options for the SURF/BBF affine matching class.
      /// </summary>
      public BBFAffineMatchingOptions([MarshalAs(UnmanagedType.U1)] bool deterministic, int hessianThreshold, [MarshalAs(UnmanagedType.U1)] bool keepKeyPointOrientation, int threshold, [MarshalAs(UnmanagedType.U1)] bool retrieveMatchedKeyPoints, [MarshalAs(UnmanagedType.U1)] bool directSimilarity)
      {
         bool deterministic_1 = this.Deterministic = deterministic;
         int hessianThreshold_1 = this.HessianThreshold = hessianThreshold;
         bool keepKeyPointOrientation_1 = this.KeepKeyPointOrientation = keepKeyPointOrientation;
         int threshold_1 = this.Threshold = threshold;
         bool retrieveMatchedKeyPoints_1 = this.RetrieveMatchedKeyPoints = retrieveMatchedKeyPoints;
         bool directSimilarity_1 = this.DirectSimilarity = directSimilarity;
      }

   }
}

namespace Jaltevio.Interop
{
   /// <summary>
   /// Empty marker type; its presence alone registers the options class with the interop conversion
   /// layer.
   /// </summary>
   internal class BBFAffineMatchingOptionsRegistration : IConversionRegistration
   {
   }
}
