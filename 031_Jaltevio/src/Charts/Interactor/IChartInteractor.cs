/*
 * Declares the contract for a chart interaction handler. It receives drag, mouse and key events
 * from a C1Chart, holds that chart and its style, and reports which interaction kinds it supports
 * and which are active. Interaction kinds are bit values, while selection kinds are a plain
 * sequence.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1Chart;

namespace Jaltevio.Charts.Interactor
{
    /// <summary>
    /// Each nonzero value is a distinct power of two, so one mask can hold several kinds, for
    /// example 1|8 = 9 for selection plus zoom.
    /// </summary>
    public enum InteractionTypeEnum: short
    {
        itNone = 0,
        itSelection = 1,
        itHighlight = 2,
        itEdition = 4,
        itZoom = 8,
        itResizeRange = 16,
        itResizeRegion = 32,
        Pan = 64,
        Threshold = 128
    }
    public enum SelectionTypeEnum: short
    {
        stNone,
        stSingleRange,
        stMultiRange,
        stSingleRangeInverse,
        stSingleRegion,
        stMultiRegion
    }
    public interface IChartInteractor
    {
        void OnDragDrop(Object sender, DragEventArgs e);
        void OnDragEnter(Object sender, DragEventArgs e);
        void OnDragLeave(Object sender, EventArgs e);
        void OnMouseDown(Object sender, MouseEventArgs e);
        void OnMouseUp(Object sender, MouseEventArgs e);
        void OnMouseMove(Object sender, MouseEventArgs e);
        void OnKeyDown(Object sender, KeyEventArgs e);
        void OnKeyUp(Object sender, KeyEventArgs e);
        C1Chart Chart{get;set;}
        IChartStyle ChartStyle{get;set;}
        InteractionTypeEnum SupportedInteractions{get;}
        InteractionTypeEnum ActiveInteractions{get;set;}
    }
}
