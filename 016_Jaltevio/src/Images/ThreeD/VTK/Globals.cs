/*
 * Four static settings, three flags and one voxel-count limit, none stored in this class: each
 * getter and setter calls its own Module1 pair, so a value set here is read back through Module1.
 */
using System.Runtime.CompilerServices;

namespace Jaltevio.Images.ThreeD.VTK
{
    public class Globals
    {
        public static bool UseMemorySavingIsoSurface
        {
            get
            {
                return Module1.bpmm();
            }
            set
            {
                Module1.bpml(value);
            }
        }

        public static bool ShowLogWindow
        {
            get
            {
                return Module1.bpmk();
            }
            set
            {
                Module1.bpmj(value);
            }
        }

        /// <summary>
        /// Typed long, so counts above int's 2,147,483,647 can be set, for example 512 × 512 ×
        /// 16,384 = 4,294,967,296 voxels.
        /// </summary>
        public static long MaximumVoxelCount
        {
            get
            {
                return Module1.bpmi();
            }
            set
            {
                Module1.bpmh(value);
            }
        }

        public static bool UseDepthPeeling
        {
            get
            {
                return Module1.bpmg();
            }
            set
            {
                Module1.bpmf(value);
            }
        }
    }
}
