using System;
using System.Threading;
using System.Windows.Forms;
using Jaltevio.Images;
using Jaltevio.Math;
using Jaltevio.ObjectSets;
using Jaltevio.Geometry;
using static Jaltevio.Library;

namespace Clocks
{
    public partial class MainForm
    {
        /// <summary>
        /// Detects the clocks: the bright dials are thresholded, each connected dial becomes an
        /// object, and the steps are shown one after the other, the option form's display time
        /// apart.
        /// </summary>
        private void OnClocksToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                int waitingTime = My.MyProject.Forms.OptionForm.DisplayTime * 1000;

                // A previous detection is removed first.
                while (m_imageView.Data.Count > 1)
                {
                    m_imageView.Data.RemoveAt(1);
                }

                Jaltevio.Images.Image imageDials = new Jaltevio.Images.Image();
                Jaltevio.Images.Segmentation.Functions.Threshold(m_imageInput, imageDials, new IntervalD(128, 255));
                m_imageView.Data[0] = imageDials;
                ShowText("Segmentation of the dials", waitingTime);

                ObjectSet clocks = new ObjectSet();
                Jaltevio.ObjectSets.Bitmaps.Generation.Functions.Clusters(imageDials, clocks,
                    PredefinedNgbGraphEnum.Square8);
                m_imageView.Data[0] = m_imageInput;
                m_imageView.Data.Add(clocks.Attributes["BITMAP"]);
                ShowText(string.Format("{0} clocks detected", clocks.Keys.Length), 0);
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

        private void ShowText(string text, int time)
        {
            m_richTextBoxComment.Text = text;
            // Repaints before the pause, so the step shows while the thread waits.
            global::System.Windows.Forms.Application.DoEvents();
            Thread.Sleep(time);
        }
    }
}
