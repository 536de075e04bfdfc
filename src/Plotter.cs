/*
 * Maps a Vector of Tick records onto pixel positions inside a fixed width and height, then passes
 * the results to a Y axis, an X axis and a ChartGenerator for drawing. getDataToPlot picks the
 * visible index range and finds a padded minimum and maximum for the series that m_nTypeOfChart
 * and m_nYAxisData select. From these it derives the per-point scales px and py and fills
 * m_objIntraDayTicks with DataToPlotted points. When exactly one tick has arrived since the last
 * full pass and the intraday flag is set, it appends only that point and reuses the old scale.
 * updateData sets a new range before calling getDataToPlot, and paintPlotter draws from the
 * points, indexes and scales that getDataToPlot leaves behind, so it must run after it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace SOLRILIN
{
	public class Plotter
	{

		
		System.Drawing.Font f = new System.Drawing.Font("Tahoma",8.25f);
		
		/// <summary>
		/// Receives the finished point list from paintPlotter and draws the series in the style
		/// m_nTypeOfChart selects.
		/// </summary>
		ChartGenerator m_objChartGenerator = new ChartGenerator();
		int m_nNoOfTick = 0;
		int l_nWidth = 0;
		int l_nHeight = 0;
		/// <summary>
		/// Last series passed to getDataToPlot; it is stored here even when that call returns
		/// early.
		/// </summary>
		Vector m_objData;
		/// <summary>
		/// Horizontal pixels per point: the width divided by the number of visible ticks plus one.
		/// </summary>
		public float px = 0;
		/// <summary>
		/// Vertical pixels per unit of value: the height divided by the padded range m_nMax minus
		/// m_nMin.
		/// </summary>
		public float py = 0;
		/// <summary>
		/// Points that paintPlotter draws, rebuilt by each full pass of getDataToPlot.
		/// </summary>
		Vector m_objIntraDayTicks;
		/// <summary>
		/// X of the last point plotted, kept between calls so an appended tick lands one px further
		/// right.
		/// </summary>
		float m_nXPoint =0;
		float m_nYPoint =0;
		DataToPlotted f_objDataToPlotted;
		/// <summary>
		/// Padded, rounded top of the value range; it is also sent to the Y axis and to the candle
		/// and bar generators.
		/// </summary>
		public float m_nMax;
		public float m_nMin;
		/// <summary>
		/// Set to 4 in the constructor and passed as an int to both axes.
		/// </summary>
		public float m_nNoOfUnits;
		/// <summary>
		/// Selects the branch in getDataToPlot and the generator in paintPlotter; values 0, 1, 2,
		/// 3, 4 and 6 are handled.
		/// </summary>
		int m_nTypeOfChart = 1;
		CYAxis m_objYAxis;
		CXAxis m_objCXAxis;
		bool m_bXIndicator;
		/// <summary>
		/// Series for chart type 4: 1 plots each tick's LTP and 2 plots its volume.
		/// </summary>
		public int m_nYAxisData=0;
		public int m_nStartIndex = 0;
		public int m_nEndIndex = 0; 
		public int m_nNewStartIndex = 0;
		public int m_nNewEndIndex = 0;
		public bool m_bDrag = false;
		bool m_bNoData = false;
		/// <summary>
		/// Range saved by updateData, which getDataToPlot restores when called with f_bUpdate set.
		/// </summary>
		int m_nPreviousStartIndex = 0;
		int m_nPreviousEndIndex = 0;
		int m_nXIndex = 0;
		public float m_nLastLTPTick =0;
		public long m_nLastVolTick = 0;
		float m_nFirstPreviousClose =0;
		long m_nStartTime;
		int m_nTempStartIndex = 0;
		int m_nTempEndIndex = 0;
		float m_nRatio;
		float m_nInitialY;
		string m_strStartDate;
		string m_strEndDate;
		bool m_bIntraDayFlag = true;
		bool m_bCheckIndex = true;
		int m_nCheckStartIndex = 0;
		int m_nCheckEndIndex = 0;
		int m_nLastWidth = 0;
		int m_nLastHeight = 0;
		/// <summary>
		/// Holds the points of the last full pass, so that an appended tick extends them without
		/// rescaling.
		/// </summary>
		Vector m_objSaveIntradayTicks = new Vector();
		int m_nCheckTypeOfChart = 0;
		/// <summary>
		/// Series count seen at the last pass; a difference of exactly one from the new count marks
		/// a single appended tick.
		/// </summary>
		int m_nNewCheckEndIndex = 0;
		/// <summary>
		/// Builds both axes for the given drawing area and starts with an empty point list. The
		/// chart type and Y-axis series can be changed later through TypeOfChart and the public
		/// field.
		/// </summary>
		public Plotter(int f_nTypeOfChart,int f_nYAxisData,int f_nWidth,int f_nHeight)
		{
			try
			{
				m_objYAxis = new CYAxis(f_nWidth,f_nHeight);
				m_objCXAxis = new CXAxis();
				m_nTypeOfChart = f_nTypeOfChart;
				m_nYAxisData = f_nYAxisData;
				l_nWidth = f_nWidth;
				l_nHeight = f_nHeight;
				m_objIntraDayTicks = new Vector();
				m_nNoOfUnits = 4;
				m_nStartTime = Convert.ToInt64(Utilities.GetCurrentTime("01/01/1980 00:00:00"));
			}
			catch(Exception ex)
			{
				MessageBox.Show("getDataToPlot()"+ex.ToString());
			}
		}
		public void setIntradayFlag(bool f_bIntraDayFlag)
		{
			m_bIntraDayFlag = f_bIntraDayFlag;
		}
		/// <summary>
		/// Stores the latest LTP, volume and first previous close and passes the LTP and volume to
		/// the Y axis. The update is skipped if the LTP or the previous close is negative.
		/// </summary>
		public void fillLastTick(float f_nLastLTP, long f_nLastVolume,float f_nFirstPreviousClose)
		{
			if((f_nLastLTP>=0) && (f_nLastLTP>=0)  &&(f_nFirstPreviousClose>=0))
			{
				try
				{
					m_nLastLTPTick = f_nLastLTP;
					m_nLastVolTick = f_nLastVolume; 
					m_nFirstPreviousClose = f_nFirstPreviousClose;
				
					m_objYAxis.fillLastTick(m_nLastLTPTick,m_nLastVolTick);
				
				}
				catch(Exception ex)
				{
					MessageBox.Show("getDataToPlot()"+ex.ToString());
				}
			}
		}

		public void TypeOfChart(int f_nTypeOfChart)
		{
			m_nTypeOfChart = f_nTypeOfChart;
		}

		
		/// <summary>
		/// Returns -1 when the series has two or fewer ticks; in that case only the Y axis is
		/// refreshed, with the previous min and max. Otherwise it returns 0, even when an exception
		/// is caught and swallowed below.
		/// </summary>
		public short getDataToPlot(Vector f_objData,bool f_bUpdate)
		{
			m_objData = f_objData;
			
			if(f_objData.Count<=2)
			{
				DrawYAxis();
				return -1;
			}
			
			try
			{
				// With f_bUpdate set, the range last saved by updateData is restored, replacing
				// whatever earlier calls left in the index fields.
				if(f_bUpdate)
				{
					m_nStartIndex = m_nPreviousStartIndex;
					m_nEndIndex = m_nPreviousEndIndex;
				}
				// An end index of zero or less means the whole series. The saved range is also
				// reset to zero, so a later update call falls back to the whole series too.
				if(m_nEndIndex<= 0)
				{
					m_nEndIndex = f_objData.Count;
					m_nPreviousEndIndex = 0;
					m_nPreviousStartIndex = 0;
				}
				
				m_nTempEndIndex = m_nEndIndex;
				m_nTempStartIndex = m_nStartIndex;
				m_nNewStartIndex = m_nStartIndex;
				m_nNewEndIndex = m_nEndIndex;
				m_objIntraDayTicks = new Vector();
				m_nNoOfTick = m_nEndIndex - m_nStartIndex;
				// Out-of-range indexes are reset to the full series. m_nNoOfTick was already
				// computed from the unchecked values above.
				if((m_nStartIndex > f_objData.Count) || (m_nEndIndex > f_objData.Count) || (m_nStartIndex<0) || (m_nEndIndex<0))
				{
					m_nStartIndex = 0;
					m_nEndIndex   = f_objData.Count; 
				}
				float l_nDiff = 0;
				switch(m_nTypeOfChart)
				{
				case 3: 
					
					try
					{
						// Append path: exactly one new tick since the last pass. Its Y uses the
						// old m_nMin and py, so a value outside the old range is not rescaled
						// until a full pass.
						if(((f_objData.Count - m_nNewCheckEndIndex) == 1)  && (m_bIntraDayFlag == true))
						{
							m_nXPoint = m_nXPoint + px;
							m_nYPoint = py * (((Tick)f_objData.elementAt(f_objData.Count-1)).m_nLTP - m_nMin);
							f_objDataToPlotted = new DataToPlotted(((Tick)f_objData.elementAt(f_objData.Count-1)),m_nXPoint,m_nYPoint);
							m_objSaveIntradayTicks.Add(f_objDataToPlotted);
							m_objIntraDayTicks = m_objSaveIntradayTicks;
							m_nNewCheckEndIndex = f_objData.Count;
						}
						else
						{
							m_nNewCheckEndIndex = f_objData.Count;
							m_nMax = ((Tick)f_objData.elementAt(m_nStartIndex)).m_nLTP;
							m_nMin = ((Tick)f_objData.elementAt(m_nStartIndex)).m_nLTP;
							for(int i =m_nStartIndex+1;i<m_nEndIndex;i++)
							{
								if(((Tick)f_objData.elementAt(i)).m_nLTP >m_nMax)
								{
									m_nMax = ((Tick)f_objData.elementAt(i)).m_nLTP;
								}
								if(((Tick)f_objData.elementAt(i)).m_nLTP<m_nMin)
								{
									m_nMin = ((Tick)f_objData.elementAt(i)).m_nLTP;
								}
							}
							// Price range padding: a spread of 4 or less widens by 4 each way,
							// otherwise by a fifth of the spread. For example, 100 to 110 becomes
							// 98 to 112.
							if(m_nMax-m_nMin <=4)
							{
								m_nMax = m_nMax+4;
								m_nMin = m_nMin - 4;
							}
							else
							{
								l_nDiff = m_nMax - m_nMin;
								m_nMax = m_nMax + (1*l_nDiff/5);
								m_nMin = m_nMin - (1*l_nDiff/5);
							}
							// The bottom is clamped at zero, then the bounds are rounded outward
							// to whole units. For example, 97.6 to 112.4 becomes 97 to 113.
							if(m_nMin<=0)
							{
								m_nMin = 0;
							}
							m_nMax = (float)(Math.Ceiling((double)m_nMax));
							m_nMin = (float)(Math.Floor((double)m_nMin));
		
							m_strStartDate=((Tick)f_objData.elementAt(m_nStartIndex)).m_strDateTime;
							m_strEndDate=((Tick)f_objData.elementAt(m_nEndIndex-1)).m_strDateTime;

							// The +1 leaves one px step spare on the right. For example, width 400
							// and 9 ticks give px 40, so points sit at x = 40 through 360.
							px = (float)l_nWidth /(m_nEndIndex - m_nStartIndex+1); 
							// With height 200 and range 98 to 112, py is about 14.29, so an LTP of
							// 105 is placed at y = 100.
							py = l_nHeight/(m_nMax - m_nMin);
							m_nXPoint = 0;
							// Points are numbered from the left edge plus one step; the second
							// counter advances but nothing reads it.
							for(int i = m_nStartIndex,j = m_nStartIndex+1;i<(m_nEndIndex);)
							{
								m_nXPoint = m_nXPoint + px;
								m_nYPoint = py  * (((Tick)f_objData.elementAt(i)).m_nLTP - m_nMin);
								f_objDataToPlotted = new DataToPlotted(((Tick)f_objData.elementAt(i)),m_nXPoint,m_nYPoint);
								m_objIntraDayTicks.Add(f_objDataToPlotted);
								i++;
								j++;
							}
							m_objSaveIntradayTicks = m_objIntraDayTicks;
						}
					}
					catch(Exception ex)
					{
						MessageBox.Show("getDataToPlot()"+ex.ToString());
					}
					break;
				case 4:
					try
					{
						// Volume branch. On an append, break leaves the whole switch, so the
						// rebuild loop after both branches is skipped.
						if(m_nYAxisData == 2)
						{							
							if(((f_objData.Count - m_nNewCheckEndIndex) == 1)  && (m_bIntraDayFlag == true))
							{
								m_nXPoint = m_nXPoint + px;
								m_nYPoint = py * (((Tick)f_objData.elementAt(f_objData.Count-1)).m_nVolume - m_nMin);
								f_objDataToPlotted = new DataToPlotted(((Tick)f_objData.elementAt(f_objData.Count-1)),m_nXPoint,m_nYPoint);
								m_objSaveIntradayTicks.Add(f_objDataToPlotted);
								m_objIntraDayTicks = m_objSaveIntradayTicks;
								m_nNewCheckEndIndex = f_objData.Count;
								break;
							}
							else
							{
								m_nNewCheckEndIndex = f_objData.Count;
								m_nMax = ((Tick)f_objData.elementAt(m_nStartIndex)).m_nVolume;
								m_nMin = ((Tick)f_objData.elementAt(m_nStartIndex)).m_nVolume;
								for(int i =m_nStartIndex+1;i<m_nEndIndex;i++)
								{
									if(((Tick)f_objData.elementAt(i)).m_nVolume >m_nMax)
									{
										m_nMax = ((Tick)f_objData.elementAt(i)).m_nVolume;
									}
									if(((Tick)f_objData.elementAt(i)).m_nVolume<m_nMin)
									{
										m_nMin = ((Tick)f_objData.elementAt(i)).m_nVolume;
									}
								}
								// A flat series is widened by 5 each way before the 1% padding.
								// For example, 100 becomes 94.9 to 105.1, which rounds to 94 to
								// 106.
								if(m_nMax-m_nMin ==0)
								{
									m_nMax = m_nMax+5;
									m_nMin = m_nMin-5;
								}
								l_nDiff = m_nMax - m_nMin;
								m_nMax = m_nMax + ((1*l_nDiff)/100);
								m_nMin = m_nMin - ((1*l_nDiff)/100);
								if(m_nMin<=0)
								{
									m_nMin = 0;
								}
								m_nMax = (float)(Math.Ceiling((double)m_nMax));
								m_nMin = (float)(Math.Floor((double)m_nMin));
				
								m_strStartDate=((Tick)f_objData.elementAt(m_nStartIndex)).m_strDateTime;
								m_strEndDate=((Tick)f_objData.elementAt(m_nEndIndex-1)).m_strDateTime;

								px = (float)l_nWidth /(m_nEndIndex - m_nStartIndex+1); 
								py = l_nHeight/(m_nMax - m_nMin);
							}
						}
						// LTP branch of the type-4 chart. Unlike the price chart, it pads by only
						// 1% and has no widening for a flat range.
						if(m_nYAxisData == 1)
						{
							if(((f_objData.Count - m_nNewCheckEndIndex) == 1)  && (m_bIntraDayFlag == true))
							{
								m_nXPoint = m_nXPoint + px;
								m_nYPoint = py * (((Tick)f_objData.elementAt(f_objData.Count-1)).m_nLTP - m_nMin);
								f_objDataToPlotted = new DataToPlotted(((Tick)f_objData.elementAt(f_objData.Count-1)),m_nXPoint,m_nYPoint);
								m_objSaveIntradayTicks.Add(f_objDataToPlotted);
								m_objIntraDayTicks = m_objSaveIntradayTicks;
								m_nNewCheckEndIndex = f_objData.Count;
								break;
							}
							else
							{
								m_nNewCheckEndIndex = f_objData.Count;
								m_nMax = ((Tick)f_objData.elementAt(m_nStartIndex)).m_nLTP;
								m_nMin = ((Tick)f_objData.elementAt(m_nStartIndex)).m_nLTP;
								for(int i =m_nStartIndex+1;i<m_nEndIndex;i++)
								{
									if(((Tick)f_objData.elementAt(i)).m_nLTP >m_nMax)
									{
										m_nMax = ((Tick)f_objData.elementAt(i)).m_nLTP;
									}
									if(((Tick)f_objData.elementAt(i)).m_nLTP<m_nMin)
									{
										m_nMin = ((Tick)f_objData.elementAt(i)).m_nLTP;
									}
								}
								l_nDiff = m_nMax - m_nMin;
								m_nMax = m_nMax + ((1*l_nDiff)/100);
								m_nMin = m_nMin - ((1*l_nDiff)/100);
								if(m_nMin<=0)
								{
									m_nMin = 0;
								}
								m_nMax = (float)(Math.Ceiling((double)m_nMax));
								m_nMin = (float)(Math.Floor((double)m_nMin));

								m_strStartDate=((Tick)f_objData.elementAt(m_nStartIndex)).m_strDateTime;
								m_strEndDate=((Tick)f_objData.elementAt(m_nEndIndex-1)).m_strDateTime;

								px = ((float)l_nWidth /(m_nEndIndex - m_nStartIndex+1)); 
								py = (l_nHeight/(m_nMax - m_nMin));
							}

						}
						// Full rebuild, shared by both Y-axis series, using the scale just
						// computed. If m_nYAxisData is neither 1 nor 2, every point keeps the last
						// m_nYPoint.
						m_nXPoint = 0;
						for(int i = m_nStartIndex;i<(m_nEndIndex);i++)
						{
							m_nXPoint = m_nXPoint + px;
							if(m_nYAxisData == 2)
							{
								m_nYPoint = py  * (((Tick)f_objData.elementAt(i)).m_nVolume - m_nMin);
							}
							if(m_nYAxisData ==1)
							{
								m_nYPoint = py  * (((Tick)f_objData.elementAt(i)).m_nLTP - m_nMin);
							}

							f_objDataToPlotted = new DataToPlotted(((Tick)f_objData.elementAt(i)),m_nXPoint,m_nYPoint);
							m_objIntraDayTicks.Add(f_objDataToPlotted);
						}
						m_objSaveIntradayTicks = m_objIntraDayTicks;
					}
					catch(Exception ex)
					{
						
					}
					break;
				
				case 0:
				case 1:
				case 2:
						// Types 0, 1 and 2 take the range from each tick's high and low but place
						// the point by its LTP, so the scale also covers the highs and lows.
						if(((f_objData.Count - m_nNewCheckEndIndex) == 1)  && (m_bIntraDayFlag == true))
						{
							m_nXPoint = m_nXPoint + px;
							m_nYPoint = py * (((Tick)f_objData.elementAt(f_objData.Count-1)).m_nLTP - m_nMin);
							f_objDataToPlotted = new DataToPlotted(((Tick)f_objData.elementAt(f_objData.Count-1)),m_nXPoint,m_nYPoint);
							m_objSaveIntradayTicks.Add(f_objDataToPlotted);
							m_objIntraDayTicks = m_objSaveIntradayTicks;
							m_nNewCheckEndIndex = f_objData.Count;
						}
						else
						{
							m_nNewCheckEndIndex = f_objData.Count;
							m_nMax = ((Tick)f_objData.elementAt(m_nStartIndex)).m_nHigh;
							m_nMin = ((Tick)f_objData.elementAt(m_nStartIndex)).m_nLow;
							for(int i =m_nStartIndex+1;i<m_nEndIndex;i++)
							{
								float l_nTemp = ((Tick)f_objData.elementAt(i)).m_nHigh;
								float l_nTemp1 = ((Tick)f_objData.elementAt(i)).m_nLow;
								if(l_nTemp >m_nMax)
								{
									m_nMax = l_nTemp;
								}
								if(l_nTemp1<m_nMin)
								{
									m_nMin = l_nTemp1;
								}
							}
							if(m_nMax-m_nMin <=4)
							{
								m_nMax = m_nMax+4;
								m_nMin = m_nMin - 4;
							}
							else
							{
								l_nDiff = m_nMax - m_nMin;
								m_nMax = m_nMax + (1*l_nDiff/5);
								m_nMin = m_nMin - (1*l_nDiff/5);
							}
							if(m_nMin<=0)
							{
								m_nMin = 0;
							}

							m_nMax = (float)(Math.Ceiling((double)m_nMax));
							m_nMin = (float)(Math.Floor((double)m_nMin));
							m_strStartDate=((Tick)f_objData.elementAt(m_nStartIndex)).m_strDateTime;
							m_strEndDate=((Tick)f_objData.elementAt(m_nEndIndex-1)).m_strDateTime;

							px = (float)l_nWidth /(m_nEndIndex - m_nStartIndex+1); 
							py = l_nHeight/(m_nMax - m_nMin);
							m_nXPoint = 0;
							for(int i = m_nStartIndex,j = m_nStartIndex+1;i<(m_nEndIndex);)
							{
								m_nXPoint = m_nXPoint + px;
								m_nYPoint = py  * (((Tick)f_objData.elementAt(i)).m_nLTP - m_nMin);

								f_objDataToPlotted = new DataToPlotted(((Tick)f_objData.elementAt(i)),m_nXPoint,m_nYPoint);
								m_objIntraDayTicks.Add(f_objDataToPlotted);
								i++;
								j++;
							}
							m_objSaveIntradayTicks = m_objIntraDayTicks;

						}
					break;
				case 6:
					// Type 6 scales by LTP alone, with the 1% padding and the ±5 widening for a
					// flat range, as in the type-4 volume branch.
					if(((f_objData.Count - m_nNewCheckEndIndex) == 1)  && (m_bIntraDayFlag == true))
					{
						m_nXPoint = m_nXPoint + px;
						m_nYPoint = py * (((Tick)f_objData.elementAt(f_objData.Count-1)).m_nLTP - m_nMin);
						f_objDataToPlotted = new DataToPlotted(((Tick)f_objData.elementAt(f_objData.Count-1)),m_nXPoint,m_nYPoint);
						m_objSaveIntradayTicks.Add(f_objDataToPlotted);
						m_objIntraDayTicks = m_objSaveIntradayTicks;
						m_nNewCheckEndIndex = f_objData.Count;
					}
					else
					{
						m_nNewCheckEndIndex = f_objData.Count;
						m_nMax = ((Tick)f_objData.elementAt(m_nStartIndex)).m_nLTP;
						m_nMin = ((Tick)f_objData.elementAt(m_nStartIndex)).m_nLTP;
						for(int i =m_nStartIndex+1;i<m_nEndIndex;i++)
						{
							if(((Tick)f_objData.elementAt(i)).m_nLTP >m_nMax)
							{
								m_nMax = ((Tick)f_objData.elementAt(i)).m_nLTP;
							}
							if(((Tick)f_objData.elementAt(i)).m_nLTP<m_nMin)
							{
								m_nMin = ((Tick)f_objData.elementAt(i)).m_nLTP;
							}
						}
						if(m_nMax-m_nMin ==0)
						{
							m_nMax = m_nMax+5;
							m_nMin = m_nMin-5;
						}
						l_nDiff = m_nMax - m_nMin;
						m_nMax = m_nMax + ((1*l_nDiff)/100);
						m_nMin = m_nMin - ((1*l_nDiff)/100);
						if(m_nMin<=0)
						{
							m_nMin = 0;
						}
						m_nMax = (float)(Math.Ceiling((double)m_nMax));
						m_nMin = (float)(Math.Floor((double)m_nMin));
						m_strStartDate=((Tick)f_objData.elementAt(m_nStartIndex)).m_strDateTime;
						m_strEndDate=((Tick)f_objData.elementAt(m_nEndIndex-1)).m_strDateTime;

						px = (float)l_nWidth /(m_nEndIndex - m_nStartIndex+1); 
						py = l_nHeight/(m_nMax - m_nMin);
						m_nXPoint = 0;
						for(int i = m_nStartIndex,j = m_nStartIndex+1;i<(m_nEndIndex);)
						{
							m_nXPoint = m_nXPoint + px;
							m_nYPoint = py  * (((Tick)f_objData.elementAt(i)).m_nLTP - m_nMin);

							f_objDataToPlotted = new DataToPlotted(((Tick)f_objData.elementAt(i)),m_nXPoint,m_nYPoint);
							m_objIntraDayTicks.Add(f_objDataToPlotted);
							i++;
							j++;
						}
						m_objSaveIntradayTicks = m_objIntraDayTicks;
					}
					

					break;
				}
				// The point list holds only the visible range, so paintPlotter indexes it from
				// zero. A later call without f_bUpdate also starts from these values.
				m_nStartIndex = 0;
				m_nEndIndex = m_objIntraDayTicks.Count;
				// Every handled chart type sends the same bounds and date labels to the axes; for
				// an unhandled type the axes keep their old values.
				switch(m_nTypeOfChart)
				{
				
				case 3:
					m_objYAxis.AssignValues(m_nMin,m_nMax,(int)m_nNoOfUnits,1);
					
					m_objCXAxis.AssignValues(m_strStartDate,m_strEndDate,(int)m_nNoOfUnits);
					
					break;
				case 4:
					m_objYAxis.AssignValues(m_nMin,m_nMax,(int)m_nNoOfUnits,1);
					
					m_objCXAxis.AssignValues(m_strStartDate,m_strEndDate,(int)m_nNoOfUnits);
					
					break;
				case 0:
					m_objYAxis.AssignValues(m_nMin,m_nMax,(int)m_nNoOfUnits,1);
					
					m_objCXAxis.AssignValues(m_strStartDate,m_strEndDate,(int)m_nNoOfUnits);
					
					break;
				case 1:
					m_objYAxis.AssignValues(m_nMin,m_nMax,(int)m_nNoOfUnits,1);
					
					m_objCXAxis.AssignValues(m_strStartDate,m_strEndDate,(int)m_nNoOfUnits);
					
					break;
				case 2:
					m_objYAxis.AssignValues(m_nMin,m_nMax,(int)m_nNoOfUnits,1);
					
					m_objCXAxis.AssignValues(m_strStartDate,m_strEndDate,(int)m_nNoOfUnits);
					
					break;
				case 6:
					m_objYAxis.AssignValues(m_nMin,m_nMax,(int)m_nNoOfUnits,1);
					
					m_objCXAxis.AssignValues(m_strStartDate,m_strEndDate,(int)m_nNoOfUnits);
					
					break;
				}
			}
			catch(Exception ex)
			{
				
			}
			return 0;
		}
		/// <summary>
		/// Refreshes the Y axis from the stored range and last tick values. On the short-series
		/// path of getDataToPlot, these come from the previous pass.
		/// </summary>
		public void DrawYAxis()
		{
			try
			{
				if(m_objYAxis != null)
				{
					m_objYAxis.AssignValues(m_nMin,m_nMax,(int)m_nNoOfUnits,1);
					m_objYAxis.fillLastTick(m_nLastLTPTick,m_nLastVolTick);
				}
			}
			catch(Exception ex)
			{
			}
		}

		/// <summary>
		/// Stores the requested range both as current and as saved, then replots. Afterwards it
		/// refreshes the last tick from the final element's LTP and volume and the first element's
		/// previous close.
		/// </summary>
		public void updateData(Vector f_objData,int f_nStartIndex,int f_nEndIndex)
		{
			m_nStartIndex = f_nStartIndex;
			m_nEndIndex = f_nEndIndex; 
			m_nPreviousStartIndex = f_nStartIndex;
			m_nPreviousEndIndex = f_nEndIndex;
			m_nNewStartIndex = f_nStartIndex;
			m_nNewEndIndex = f_nEndIndex;
			getDataToPlot(f_objData,false);
			fillLastTick(((Tick)f_objData.lastElement()).m_nLTP,((Tick)f_objData.lastElement()).m_nVolume, ((Tick)f_objData.firstElement()).m_nPreviousClose);
		}

		/// <summary>
		/// Parses the two characters at offset 8 of the number's decimal text as the hour. Text
		/// shorter than ten characters, or a non-digit there, throws; the exception is caught and 0
		/// is returned.
		/// </summary>
		public int getHour(long f_nDate)
		{
			int l_nHour = 0;
			try
			{
				string l_strData = Convert.ToString(f_nDate).Trim();
				l_strData = l_strData.Substring(8,2);
				l_nHour = Convert.ToInt32(l_strData);
			}
			catch(Exception ex)
			{
				
			}
			return l_nHour;
		}

		public void ClearPlotter()
		{
			m_objIntraDayTicks.Clear();
		}
		/// <summary>
		/// The axes are painted first so that the series drawn afterwards lies on top of them. The
		/// candle and bar generators also receive the value range; the line, histogram and point
		/// generators receive only the scales.
		/// </summary>
		public void paintPlotter(Graphics g,bool bPointerXAxis,bool bPointerYAxis,int iPointerX,int iPointerY)
		{
			m_objCXAxis.paintXAxis(g,l_nWidth,l_nHeight);
			m_objYAxis.paintYAxis(g,l_nWidth,l_nHeight,m_nTypeOfChart);
			switch(m_nTypeOfChart)
			{
				
				case 3:
					m_objChartGenerator.LineChartGenerator(g,m_objIntraDayTicks,l_nWidth,l_nHeight,m_nStartIndex,m_nEndIndex,px,py,bPointerXAxis,bPointerYAxis,iPointerX,iPointerY);
					break;
				
				case 0:
					m_objChartGenerator.LineChartGenerator(g,m_objIntraDayTicks,l_nWidth,l_nHeight,m_nStartIndex,m_nEndIndex,px,py,bPointerXAxis,bPointerYAxis,iPointerX,iPointerY);
					break;
				
				case 1:
					m_objChartGenerator.CandleStickChartGenretor(g,m_objIntraDayTicks,l_nWidth,l_nHeight,m_nStartIndex,m_nEndIndex,px,py,m_nMin,m_nMax,bPointerXAxis,bPointerYAxis, iPointerX,iPointerY);
					break;
				
				case 2:
					m_objChartGenerator.BarChartGenerator(g,m_objIntraDayTicks,l_nWidth,l_nHeight,m_nStartIndex,m_nEndIndex,px,py,m_nMin,m_nMax);
					break;
				case 4 : 
					m_objChartGenerator.HistogramChartGenerator(g,m_objIntraDayTicks,l_nWidth,l_nHeight,m_nStartIndex,m_nEndIndex,px,py);
					break;
				case 6:
					m_objChartGenerator.PointChartGenerator(g,m_objIntraDayTicks,l_nWidth,l_nHeight,m_nStartIndex,m_nEndIndex,px,py);
					break;
			}
		}
	}

}
