/*
 * Builds the collections that back the charts. The pie and column methods return fixed sample
 * points. The two import methods convert the report and real-time lists held in GlobalDeclare into
 * chart-ready collections. Each call creates a new collection, so separate calls never share one
 * list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Com.Syncfusion.Charts;

namespace DalriNo
{
    public class DataSrc
    {
        /// <summary>
        /// Three status categories, each with value 1, so a pie chart shows them as equal thirds.
        /// </summary>
        public static ObservableArrayList GetPieData()
        {
            ObservableArrayList List = new ObservableArrayList();
            List.Add(new ChartDataPoint("健康", 1));
            List.Add(new ChartDataPoint("異常", 1));
            List.Add(new ChartDataPoint("警告", 1));
            return List;
        }

        /// <summary>
        /// The three column methods use the same five country categories in the same order, so
        /// their series can be drawn side by side as grouped columns.
        /// </summary>
        public static ObservableArrayList GetColumnData1()
        {
            ObservableArrayList List = new ObservableArrayList();
            List.Add(new ChartDataPoint("USA", 50));
            List.Add(new ChartDataPoint("China", 40));
            List.Add(new ChartDataPoint("Japan", 70));
            List.Add(new ChartDataPoint("Australia", 60));
            List.Add(new ChartDataPoint("France", 50));
            return List;
        }

        public static ObservableArrayList GetColumnData2()
        {
            ObservableArrayList List = new ObservableArrayList();
            List.Add(new ChartDataPoint("USA", 70));
            List.Add(new ChartDataPoint("China", 60));
            List.Add(new ChartDataPoint("Japan", 60));
            List.Add(new ChartDataPoint("Australia", 56));
            List.Add(new ChartDataPoint("France", 45));
            return List;
        }

        public static ObservableArrayList GetColumnData3()
        {
            ObservableArrayList List = new ObservableArrayList();
            List.Add(new ChartDataPoint("USA", 45));
            List.Add(new ChartDataPoint("China", 55));
            List.Add(new ChartDataPoint("Japan", 50));
            List.Add(new ChartDataPoint("Australia", 40));
            List.Add(new ChartDataPoint("France", 35));
            return List;
        }

        /// <summary>
        /// Maps each inverter report item, in list order, to a point labelled by InverterID. Its
        /// value is OutPutCount converted to float by Convert.ToSingle. An empty source list yields
        /// an empty collection.
        /// </summary>
        public static ObservableArrayList ImportInverterReportData()
        {
            ObservableArrayList List = new ObservableArrayList();

            if (GlobalDeclare.InverterReportItemList.Count > 0)
            {

                for (int i = 0; i < GlobalDeclare.InverterReportItemList.Count; i++)
                {
                    List.Add(new ChartDataPoint(GlobalDeclare.InverterReportItemList[i].InverterID, Convert.ToSingle(GlobalDeclare.InverterReportItemList[i].OutPutCount)));
                }
            }

            return List;
        }

        /// <summary>
        /// Builds a new RealTimeObj for each real-time item and assigns its eight fields from that
        /// item, keeping list order. An empty source list gives an empty collection. Because the
        /// collection is new, adding or removing its items does not alter
        /// GlobalDeclare.RealTimeItemList.
        /// </summary>
        public static ObservableCollection<RealTimeObj> ImportRealTimeData()
        {
            ObservableCollection<RealTimeObj> List = new ObservableCollection<RealTimeObj>();

            if (GlobalDeclare.RealTimeItemList.Count > 0)
            {
                for (int i = 0; i < GlobalDeclare.RealTimeItemList.Count; i++)
                {
                    RealTimeObj _RealTimeObj = new RealTimeObj();
                    _RealTimeObj.InverterID = GlobalDeclare.RealTimeItemList[i].InverterID;
                    _RealTimeObj.DcVol = GlobalDeclare.RealTimeItemList[i].DcVol;
                    _RealTimeObj.DcCurrent = GlobalDeclare.RealTimeItemList[i].DcCurrent;
                    _RealTimeObj.AcVol = GlobalDeclare.RealTimeItemList[i].AcVol;
                    _RealTimeObj.AcCurrent = GlobalDeclare.RealTimeItemList[i].AcCurrent;
                    _RealTimeObj.OutputPower = GlobalDeclare.RealTimeItemList[i].OutputPower;
                    _RealTimeObj.LogTime = GlobalDeclare.RealTimeItemList[i].LogTime;
                    _RealTimeObj.TotalOutputPower = GlobalDeclare.RealTimeItemList[i].TotalOutputPower;
                    List.Add(_RealTimeObj);
                }
            }

            return List;

        }

    }
}
