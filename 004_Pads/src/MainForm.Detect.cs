using System;
using System.Windows.Forms;
using Jaltevio.Images;
using Jaltevio.Math;
using Jaltevio.ObjectSets;
using Jaltevio.Geometry;
using static Jaltevio.Library;

namespace Pads
{
    public partial class MainForm
    {
        /// <summary>
        /// Detects the pads: the bright parts of the board are thresholded, each connected part
        /// becomes an object shown over the image, and the pads are counted.
        /// </summary>
        private void OnPadsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // A previous detection is removed first.
                while (m_imageView.Data.Count > 1)
                {
                    m_imageView.Data.RemoveAt(1);
                }

                Jaltevio.Images.Image imagePads = new Jaltevio.Images.Image();
                ObjectSet pads = new ObjectSet();
                Jaltevio.Images.Segmentation.Functions.Threshold(m_imageInput, imagePads, new IntervalD(128, 255));
                Jaltevio.ObjectSets.Bitmaps.Generation.Functions.Clusters(imagePads, pads,
                    PredefinedNgbGraphEnum.Square8);

                m_imageView.Data.Add(pads.Attributes["BITMAP"]);
                m_richTextBoxComment.Text = string.Format("{0} pads detected", pads.Keys.Length);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
