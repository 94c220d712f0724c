using System.Drawing;

namespace Jaltevio.Images.Matching
{
   /// <summary>
   /// Contains the matching results from the SURF/BBF affine matching class.
   /// </summary>
   public class BBFAffineMatchingResults
   {
      /// <summary>
      /// All counters start at zero, so an unfilled result reads as no keypoints, no matches and no
      /// error.
      /// </summary>
      private int m_keyPointCount1 = 0;

      private int m_keyPointCount2 = 0;

      private int m_matchCount = 0;

      private int m_outlierCount = 0;

      /// <summary>
      /// Zero here means no error was recorded, not that error reporting is disabled; the -1
      /// sentinel only appears when a result is assigned.
      /// </summary>
      private int m_error = 0;

      /// <summary>
      /// The number of features in image 1.
      /// </summary>
      public int KeyPointCount1
      {
         get
         {
            return m_keyPointCount1;
         }
         set
         {
            m_keyPointCount1 = value;
         }
      }

      /// <summary>
      /// The number of features in image 2.
      /// </summary>
      public int KeyPointCount2
      {
         get
         {
            return m_keyPointCount2;
         }
         set
         {
            m_keyPointCount2 = value;
         }
      }

      /// <summary>
      /// The number of matches from image 1 to image 2.
      /// </summary>
      public int MatchCount
      {
         get
         {
            return m_matchCount;
         }
         set
         {
            m_matchCount = value;
         }
      }

      /// <summary>
      /// The number of outliers when matching image 1 to image 2.
      /// </summary>
      public int OutlierCount
      {
         get
         {
            return m_outlierCount;
         }
         set
         {
            m_outlierCount = value;
         }
      }

      /// <summary>
      /// Model estimate error. Value is -1 if error is disabled (by parameter setting retrieveMatchedKeyPoints = false).
      /// </summary>
      public int Error
      {
         get
         {
            return m_error;
         }
         set
         {
            m_error = value;
         }
      }

      /// <summary>
      /// Contains the matching results from the SURF/BBF affine matching class.
      /// </summary>
      public BBFAffineMatchingResults()
      {
         // These reads change nothing; a new result keeps every count at zero.
         int keyPointCount1 = this.KeyPointCount1;
         int keyPointCount2 = this.KeyPointCount2;
         int matchCount = this.MatchCount;
         int outlierCount = this.OutlierCount;
         int error = this.Error;
      }

      /// <summary>
      /// This points that are matched. This is only set if results.RetrieveMatchedKeyPoints = true
      /// </summary>
      public Point[] MatchedKeyPoints1;

      /// <summary>
      /// This points that are matched. This is only set if results.RetrieveMatchedKeyPoints = true
      /// </summary>
      public Point[] MatchedKeyPoints2;

   }
}

namespace Jaltevio.Interop
{
   /// <summary>
   /// Empty marker type that registers the results class for interop conversion.
   /// </summary>
   internal class BBFAffineMatchingResultsRegistration : IConversionRegistration
   {
   }
}
