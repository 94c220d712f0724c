/*
 * Enumerates the ways a 2-D shape can be drawn, from point and line through circles, polygons,
 * text and assisted modes. The values are explicit, sparse and unordered, so they cannot serve as
 * a contiguous range or as indexes.
 */
using Jaltevio.System;
using Jaltevio.Geometry.TwoD;
using Jaltevio.Geometry.ThreeD;

namespace Jaltevio.Geometry.TwoD
{
    public enum ShapeDrawingModeEnum : ushort      
    { 
        sdmPolylineFreeHand = 17,
        sdmPolygonFreeHand = 19,
        sdmLine = 3, 
        sdmRectangle = 9, 
        sdmEllipse = 8,
        sdmPolygon = 18, 
        sdmPolyline = 16,
        sdmCircle3Points = 5,
        sdmCircleBoundingBox = 4,        
        sdmCircleDiameter = 6,
        sdmCircleRadius =7,
        sdmText = 22,
        sdmAssistedPolyline = 25,
        sdmAssistedPolygon = 26,
        sdmEasyPolygonFromCircle = 28,
        sdmEasyPolygonFromRectangle = 29,
        sdmPoint = 2
    }    
}
