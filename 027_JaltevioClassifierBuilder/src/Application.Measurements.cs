namespace Jaltevio.ClassifierBuilder {
    internal partial class Application {
        /// <summary>
        /// Offers a measurement unless it is excluded: one whose measurer reads an image (it has
        /// the image property) is an image measurement, and its image property is kept so that
        /// the project can hand the measurers the image; any other is a shape measurement.
        /// </summary>
        private static void Add(Jaltevio.Measurements.IMeasurement measurement) {
            if (m_excludedMeasurements.ContainsKey(measurement.Name.Value)) {
                return;
            }
            Jaltevio.System.IExtendedPropertiesContainer measurer = measurement.Measurer as Jaltevio.System.IExtendedPropertiesContainer;
            if (measurer != null) {
                foreach (Jaltevio.System.IExtendedProperty extendedProperty in measurer.ExtendedProperties.Values) {
                    if (extendedProperty.Name == m_imagePropertyName) {
                        if (!m_imageProperties.Contains(extendedProperty)) {
                            m_imageProperties.Add(extendedProperty);
                        }
                        m_availableImageMeasurements.Add(measurement);
                        return;
                    }
                }
            }
            m_availableShapeMeasurements.Add(measurement);
        }
    }
}
