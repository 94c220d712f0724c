/*
 * Moves the stage to a field's target position, with X and Y taken from the field and Z from the
 * previous position or from a sample plane. If the stage already lies within tolerance, Focus
 * raises FocusSucceeded at once. Otherwise it subscribes to PositionChanged and starts the move,
 * and the handler raises FocusSucceeded, so success can arrive after Focus has returned.
 */
using System;
using Jaltevio.System;
using Jaltevio.Geometry;

namespace Jaltevio.Microscopy.FocusMethods
{
    public class Triangulation : IFocusMethod
    {
        public virtual IPosition Focus(IField field, IDevice device, IPosition previousPosition, double[] samplePlaneEquation)
        {
            m_stage = device.Facets.Find<IStage>();
            IPosition tolerance = new Position(previousPosition.Axes);
            // When the stage reports an accuracy, the tolerance becomes a tenth of it on each
            // axis.
            if ((m_stage is IStageEx) && (((IStageEx)m_stage).ExtendedFeatures & ExtendedStageFeatureEnum.esfAccuracy) != 0) 
            {
                Helper.Assign(tolerance, ((IStageEx)m_stage).Accuracy);
                Helper.MultiplyBy(ref tolerance, 0.1);
            }
            // A device without a stage ends here, because GetPosition throws.
            field.Position = GetPosition(field, device, previousPosition, samplePlaneEquation);
            if (Helper.AreEqual(field.Position, m_stage.Position, tolerance))
            {
                if (FocusSucceeded != null) { FocusSucceeded(this, EventArgs.Empty); }
            }
            else
            {
                m_stage.PositionChanged += OnPositionChanged;
                m_stage.MoveTo(field.Position);
            }
            return field.Position;
        }

        protected virtual IPosition GetPosition(IField field, IDevice device, IPosition previousPosition, double[] samplePlaneEquation)
        {
            m_stage = device.Facets.Find<IStage>();

            if (m_stage == null)
            {
                throw new Jaltevio.System.Exception(String.Format(Library.LocalizedString("The specified device ({0}) has no stage capability"), device.Name));
            }
            IPosition result = new Position(m_stage.Position);
            result.X = field.Position.X;
            result.Y = field.Position.Y;
            // Without a plane, Z is carried over. With one, z = a·x + b·y + c, so a = 0.01, b = 0,
            // c = 5 at x = 100 gives z = 6. X and Y must be non-null, since the casts throw
            // otherwise.
            if (samplePlaneEquation == null)
            {
                result.Z = previousPosition.Z;
            }
            else
            {
                double a = samplePlaneEquation[0];
                double b = samplePlaneEquation[1];
                double c = samplePlaneEquation[2];
                result.Z = a * (double)result.X + b * (double)result.Y + c;
            }
            return result;
        }

        void OnPositionChanged(object sender, IPositionChangeEventArgs e)
        {
            // Unsubscribing first limits each move to one success, raised by the first
            // PositionChanged after it.
            m_stage.PositionChanged -= OnPositionChanged;
            if (FocusSucceeded != null) { FocusSucceeded(this, EventArgs.Empty); }
        }

        IStage m_stage;
        public event EventHandler FocusSucceeded;
        public event EventHandler FocusFailed;
    }
}
