/*
 * Colors the histogram points that fall inside the user's selected X ranges. A left press in the
 * data area, with selection active, swaps in a fresh PointStyle on the chart's first group. The
 * chart calls PointStyleSelect_Select for each point that style covers, and the handler sets the
 * style's colors from that point's X value and the current selection fields. UpdateStyles detaches
 * and drops the style. CoordToNearestDataBoundCoord snaps a mouse X to the nearest bar edge, so
 * drawn selections line up with bin boundaries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1Chart;
using Jaltevio.Windows;
using Jaltevio.Math;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace Jaltevio.Charts.Interactor
{
	public class HistogramInteractor : OneAxisInteractor
	{
		//增加对选中区域内的线条变色的支持
		protected PointStyle m_selectPointStyle;

		/// <summary>
		/// The base handler runs first, so the selection state the point handler later reads has
		/// already been updated for this press.
		/// </summary>
		public override void OnMouseDown(object sender, MouseEventArgs e)
		{
			base.OnMouseDown(sender, e);

			ChartRegionEnum ChartRegionThis = m_c1Chart.ChartRegionFromCoord(e.X, e.Y);
			if (ChartRegionThis == ChartRegionEnum.DataArea)
			{
				if ((m_activeInteractions & InteractionTypeEnum.itSelection) == InteractionTypeEnum.itSelection && e.Button == MouseButtons.Left)
				{
					// Deleting before creating keeps at most one selection style in the list and
					// one Select subscription alive.
					DeleteSelectPointStyle();
					CreateNewSelectPointStyle();
				}
			}		
		}

		/// <summary>
		/// The supported set is assigned outright, so any interaction type missing here is not
		/// supported by this interactor.
		/// </summary>
		public HistogramInteractor()
		{
			//重新定义支持的 InteractionTypeEnum 要注意与父类相同部分用逻辑或(|)保留
			m_supportedInteractions = InteractionTypeEnum.itEdition | InteractionTypeEnum.itSelection;
		}

		#region New Functions in HistogramInteractor

		/// <summary>
		/// This removes without checking that the style is still in the list. It unsubscribes
		/// before clearing the field so the old style stops calling back into this object.
		/// </summary>
		private void DeleteSelectPointStyle()
		{
			if (m_selectPointStyle != null)
			{
				//移除前一个来源
				m_c1Chart.ChartGroups.Group0.ChartData.PointStylesList.Remove(m_selectPointStyle);
				m_selectPointStyle.Select -= new PointStyleSelectEventHandler(PointStyleSelect_Select);
				m_selectPointStyle = null;
			}
		}

		/// <summary>
		/// Line charts get a yellow line. Every other chart type gets a size-5 yellow dot with a
		/// black outline. The Select handler overwrites these colors point by point.
		/// </summary>
		private void CreateNewSelectPointStyle()
		{
			m_selectPointStyle = new PointStyle();

			if (m_chartStyle.DefaultChartType == ChartTypeEnum.ctLine)
			{
				m_selectPointStyle.LineStyle.Color = global::System.Drawing.Color.Yellow;
			}
			else
			{
				m_selectPointStyle.SymbolStyle.Size = 5;
				m_selectPointStyle.SymbolStyle.Color = global::System.Drawing.Color.Yellow;
				m_selectPointStyle.SymbolStyle.OutlineColor = global::System.Drawing.Color.Black;
				m_selectPointStyle.SymbolStyle.Shape = SymbolShapeEnum.Dot;
			}
            
			//创建一个并添加到集合中
			m_selectPointStyle.Selection = PointStyleSelectionEnum.Simple | PointStyleSelectionEnum.Bound;
			m_c1Chart.ChartGroups.Group0.ChartData.PointStylesList.Add(m_selectPointStyle);
			// The handler is attached after the style joins the list, and DeleteSelectPointStyle
			// detaches it in reverse order.
			m_selectPointStyle.Select += new PointStyleSelectEventHandler(PointStyleSelect_Select);
		}

		#endregion

		/// <summary>
		/// This is the guarded form of DeleteSelectPointStyle. It removes the style only if the
		/// chart, its data and the list entry still exist, and it always clears the field and the
		/// subscription.
		/// </summary>
		protected override void UpdateStyles()
		{
			//删除临时 PointStyle
			if (m_selectPointStyle != null)
			{
				if ((m_c1Chart != null) && (m_c1Chart.ChartGroups.Group0.ChartData != null) && m_c1Chart.ChartGroups.Group0.ChartData.PointStylesList.Contains(m_selectPointStyle))
				{
					m_c1Chart.ChartGroups.Group0.ChartData.PointStylesList.Remove(m_selectPointStyle);
				}
				m_selectPointStyle.Select -= new PointStyleSelectEventHandler(PointStyleSelect_Select);
				m_selectPointStyle = null;
			}
		}

		/// <summary>
		/// This works in pixel input and data output. It first sets the exact data coordinate,
		/// then, when a point is hit, moves X half a bin from that point toward the cursor. For
		/// example, with X values 0, 10, 20 and a hit on the point at 10, half spacing is 5: a
		/// cursor at 12 gives 15 and one at 8 gives 5. When no point is hit, the precise coordinate
		/// stays.
		/// </summary>
		protected override void CoordToNearestDataBoundCoord(int mouseX, int mouseY, ref double xPos, ref double yPos)
		{
			ChartGroup hGroup = m_c1Chart.ChartGroups.Group0;

			//first get the precise data coordinate
			hGroup.CoordToDataCoord(mouseX, mouseY, ref xPos, ref yPos);

			int tmpSeriesIndex = -1, tmpPointIndex = -1, tmpFlags = -1;
			if (hGroup.CoordToDataIndex(mouseX, mouseY, CoordinateFocusEnum.XandYCoord, ref tmpSeriesIndex, ref tmpPointIndex, ref tmpFlags))
			{
				ChartDataSeries hSeries = m_c1Chart.ChartGroups.Group0.ChartData[tmpSeriesIndex];
				double boundaryValue = Convert.ToDouble(hSeries.X[tmpPointIndex]);
				double halfSpaceInDataCoord = 0.0;
				// Spacing comes from the first two X values only. A single-point series gives
				// zero, which snaps X onto the point itself.
				if (hSeries.X.Length > 1)
					halfSpaceInDataCoord = global::System.Math.Abs(Convert.ToDouble(hSeries.X[1]) - Convert.ToDouble(hSeries.X[0])) / 2;

				//going nearest align, the result is more logical
				if (xPos > boundaryValue)
					xPos = boundaryValue + halfSpaceInDataCoord;
				else
					xPos = boundaryValue - halfSpaceInDataCoord;
			}
		}


		//根据选中的区间决定哪些点是选中的
		protected virtual void PointStyleSelect_Select(object pSender, PointStyleSelectEventArgs pArgs)
		{
			// The shared style is recolored on every call, so its colors reflect only the point
			// being evaluated now.
			bool rangeInsideSelectedRanges = false;//用来判断当前点是否应被变色
			ChartDataSeries hSeries = m_c1Chart.ChartGroups.Group0.ChartData[pArgs.SeriesIndex];
			double tmpOrdinate = Convert.ToDouble(hSeries.X[pArgs.PointIndex]);//当前坐标值
			// All range tests use the point's X value, not its Y value.
			switch (m_selectionType)
			{
				case SelectionTypeEnum.stMultiRange:
					rangeInsideSelectedRanges = false;
					if (m_selectedRanges.Count != 0)
                    {
						//依次比较各个区间
						for (int i = 0; i < m_selectedRanges.Count; i++)
						{
							if (tmpOrdinate > m_selectedRanges[i].Minimum && tmpOrdinate < m_selectedRanges[i].Maximum)
							{
								// A range index equal to the color count gets a newly appended
								// random color, so later calls reuse it.
								if (i >= m_selectionColors.Count)
								{
									m_selectionColors.Add(global::System.Drawing.Color.FromArgb(m_random.Next(255), m_random.Next(255), m_random.Next(255)));
								}
								//用来解决当选区用鼠标改变大小时选区内某条线的颜色与其他颜色的选区相同的情况
								if (m_duringResizing && i == m_mouseOverRangeIndex)
								{
									m_selectPointStyle.LineStyle.Color = global::System.Drawing.Color.Yellow;
									m_selectPointStyle.LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.Dash;
								}
								else
								{
									m_selectPointStyle.LineStyle.Color = m_selectionColors[i];
								}
								rangeInsideSelectedRanges = true;
							}
						}
					}

					//处理鼠标正在选择的区间
					if (tmpOrdinate > m_selectMinX && tmpOrdinate < m_selectMaxX && m_duringSelection)
					{
						m_selectPointStyle.LineStyle.Color = global::System.Drawing.Color.Yellow;
						m_selectPointStyle.LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.Dash;
						rangeInsideSelectedRanges = true;
					}
					// Outside every range, the point falls back to its series line color with a
					// solid pattern, which undoes dashes set earlier.
					if (false == rangeInsideSelectedRanges)
					{
						m_selectPointStyle.LineStyle.Color = hSeries.LineStyle.Color;
						m_selectPointStyle.LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.Solid;
					}
					break;
				case SelectionTypeEnum.stSingleRangeInverse://反向选择区间
					rangeInsideSelectedRanges = false;
					if (m_selectedRanges.Count > 0)
					{
						// Inverse selection uses non-strict bounds, so points on an edge count as
						// selected. For the range 10 to 20, points at 5, 10 and 20 are selected,
						// and 15 is not.
						if (tmpOrdinate <= m_selectedRanges[0].Minimum || tmpOrdinate >= m_selectedRanges[0].Maximum)
						{
							rangeInsideSelectedRanges = true;
						}
					}

					if ((tmpOrdinate <= m_selectMinX || tmpOrdinate >= m_selectMaxX) && m_duringSelection)
					{
						rangeInsideSelectedRanges = true;
					}

					if (rangeInsideSelectedRanges)
					{
						// Both single-range modes read the first color, so m_selectionColors must
						// hold an entry before they run.
						m_selectPointStyle.LineStyle.Color = m_selectionColors[0];
					}
					else
					{
						m_selectPointStyle.LineStyle.Color = hSeries.LineStyle.Color;
					}
					break;
				case SelectionTypeEnum.stSingleRange:
					rangeInsideSelectedRanges = false;
					if (m_selectedRanges.Count > 0)
					{
						if (tmpOrdinate > m_selectedRanges[0].Minimum && tmpOrdinate < m_selectedRanges[0].Maximum)
						{
							rangeInsideSelectedRanges = true;
						}
					}

					if (tmpOrdinate > m_selectMinX && tmpOrdinate < m_selectMaxX && m_duringSelection)
					{
						rangeInsideSelectedRanges = true;
					}

					if (rangeInsideSelectedRanges)
					{
						if (m_chartStyle.DefaultChartType == ChartTypeEnum.ctLine)
						{
							m_selectPointStyle.LineStyle.Color = m_selectionColors[0];
						}
						else
						{
							m_selectPointStyle.SymbolStyle.Color = m_selectionColors[0];
							m_selectPointStyle.SymbolStyle.OutlineColor = hSeries.SymbolStyle.OutlineColor;
							m_selectPointStyle.SymbolStyle.OutlineWidth = 1;
							m_selectPointStyle.SymbolStyle.Shape = SymbolShapeEnum.Dot;
							m_selectPointStyle.SymbolStyle.Size = 5;
						}
					}
					else
					{
						if (m_chartStyle.DefaultChartType == ChartTypeEnum.ctLine)
						{
							m_selectPointStyle.LineStyle.Color = hSeries.LineStyle.Color;
						}
						else
						{
							m_selectPointStyle.SymbolStyle.Color = hSeries.SymbolStyle.Color;
							m_selectPointStyle.SymbolStyle.OutlineColor = hSeries.SymbolStyle.OutlineColor;
							m_selectPointStyle.SymbolStyle.OutlineWidth = hSeries.SymbolStyle.OutlineWidth;
							m_selectPointStyle.SymbolStyle.Shape = hSeries.SymbolStyle.Shape;
							m_selectPointStyle.SymbolStyle.Size = hSeries.SymbolStyle.Size;
						}
					}
					break;
				// With no range mode, the style copies the series look, so points appear
				// unchanged.
				default:
					if (m_chartStyle.DefaultChartType == ChartTypeEnum.ctLine)
					{
						m_selectPointStyle.LineStyle.Color = hSeries.LineStyle.Color;
					}
					else
					{
						m_selectPointStyle.SymbolStyle.Color = hSeries.SymbolStyle.Color;
						m_selectPointStyle.SymbolStyle.OutlineColor = hSeries.SymbolStyle.OutlineColor;
						m_selectPointStyle.SymbolStyle.OutlineWidth = hSeries.SymbolStyle.OutlineWidth;
						m_selectPointStyle.SymbolStyle.Shape = hSeries.SymbolStyle.Shape;
						m_selectPointStyle.SymbolStyle.Size = hSeries.SymbolStyle.Size;
					}
					break;
			}
			// Every point is marked selected, even when its colors match the series, so the style
			// applies to all points.
			pArgs.Selected = true;
		}
	}
}
