// Stands in for the solar web service's handlers (SolarDataDevelopment/*.ashx) and pages (*.aspx).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace DalriNo.Server
{
    public static class SolarServer
    {
        const string Prefix = "/SolarDataDevelopment/";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
        };

        static readonly Dictionary<string, Func<SolarData, IQueryCollection, IResult>> Handlers =
            new Dictionary<string, Func<SolarData, IQueryCollection, IResult>>(StringComparer.OrdinalIgnoreCase)
        {
            ["StatusCodeData.ashx"] = (d, q) => Text("1"),
            ["VersionData.ashx"] = (d, q) => Text(Q(q, "type") == "" || Q(q, "type") == "android" ? d.AndroidVersion : "error"),
            ["LoginData.ashx"] = (d, q) => Text(d.Users.FirstOrDefault(u => u.User == Q(q, "user") && u.Pass == Q(q, "pass"))?.Id ?? "no"),
            ["EulaData.ashx"] = Eula,
            ["PowerStationPermission.ashx"] = (d, q) => ForUser(d, q, s => new { PowerStationID = s.Id, PowerStationName = s.Name, PowerStationCity = s.City, PowerStationDistrict = s.District }),
            ["PowerStationList.ashx"] = (d, q) => ForUser(d, q, s => ListItem(d, s, q.ContainsKey("ver"))),
            ["PowerStationListUpdate.ashx"] = (d, q) => ForUser(d, q, s => new { UniqueID = s.Id, InverterLive = Live(s).ToString(), TodayOutputPower = Int(d.TodayOutput(s)), TotalOutputPower = Int(s.Inverters.Sum(d.Total)), Temperature = s.Temperature }),
            ["OperationState.ashx"] = (d, q) => ForUser(d, q, s => new { PowerStation = s.Id, Normal = Count(s, "normal"), Alert = Count(s, "alert"), Error = Count(s, "error"), OffLine = Count(s, "offline") }),
            ["RealTimeData.ashx"] = RealTime,
            ["PowerStationEventLogData.ashx"] = (d, q) => Events(d, q, true),
            ["DataLoggerEventData.ashx"] = (d, q) => Events(d, q, false),
            ["EnergyReport.ashx"] = (d, q) => PeriodReport(d, q, false),
            ["RevenueReport.ashx"] = (d, q) => PeriodReport(d, q, true),
            ["InverterReport.ashx"] = InverterReport,
            ["YearCompareReport.ashx"] = YearCompare,
            ["ExportImage.ashx"] = (d, q) => d.Station(Q(q, "psid")) is StationInfo s && s.Photo && Q(q, "key").Equals("Photo", StringComparison.OrdinalIgnoreCase)
                ? Results.File(Path.Combine(AppContext.BaseDirectory, "photo.png"), "image/png") : Results.NotFound(),
            ["Eula.aspx"] = (d, q) => Page("使用者授權合約", "使用本程式前，請詳閱並同意本授權合約。"),
            ["InfoEA.aspx"] = (d, q) => Page("緊急公告", "目前沒有緊急公告。"),
            ["InfoGA.aspx"] = (d, q) => Page("一般公告", "系統例行維護時間為每月第一個星期日凌晨。"),
            ["InfoND.aspx"] = (d, q) => Page("訊息推播服務說明", "開啟通知後，案場異常時將推播訊息。"),
            ["InfoPD.aspx"] = (d, q) => Page("專利宣告", "本程式之介面與功能受專利保護。"),
            ["InfoDI.aspx"] = (d, q) => Page("免責聲明", "本程式所示數據僅供參考。"),
        };

        /// <summary>
        /// Builds the service. Options: --urls, --data-file FILE (default data.json beside the
        /// assembly), --hour N (last hour of today that has readings; default the current hour).
        /// </summary>
        public static WebApplication Build(string[] args, string dataFile = null)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            DateTime now = DateTime.Now;
            int hour = int.TryParse(builder.Configuration["hour"], out int h) ? Math.Clamp(h, 0, 23) : now.Hour;
            SolarData data = SolarData.Load(dataFile ?? builder.Configuration["data-file"] ?? Path.Combine(AppContext.BaseDirectory, "data.json"), now, hour);
            builder.Services.AddSingleton(data);
            WebApplication app = builder.Build();
            app.Run(context => Answer(data, context));
            return app;
        }

        /// <summary>The data and the in-memory state (EulaAgreed) of a built service.</summary>
        public static SolarData Data(WebApplication app)
        {
            return app.Services.GetRequiredService<SolarData>();
        }

        /// <summary>Requests may come in proxy form with any host: only the path is routed.</summary>
        static Task Answer(SolarData data, HttpContext context)
        {
            string path = context.Request.Path.Value ?? "";
            IResult result = Results.NotFound();
            if (path.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase)
                && Handlers.TryGetValue(path.Substring(Prefix.Length), out Func<SolarData, IQueryCollection, IResult> handler))
            {
                result = handler(data, context.Request.Query);
            }
            return result.ExecuteAsync(context);
        }

        static string Q(IQueryCollection q, string name)
        {
            return q[name].ToString();
        }

        static IResult Text(string text)
        {
            return Results.Content(text, "text/plain", Encoding.UTF8);
        }

        /// <summary>A JSON list, or "no" when it is empty.</summary>
        static IResult List<T>(IEnumerable<T> rows)
        {
            List<T> list = rows.ToList();
            return list.Count == 0 ? Text("no") : Results.Content(JsonSerializer.Serialize(list, JsonOptions), "application/json", Encoding.UTF8);
        }

        static IResult Page(string title, string body)
        {
            return Results.Content("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + title + "</title></head><body><h1>"
                + title + "</h1><p>" + body + "</p></body></html>", "text/html", Encoding.UTF8);
        }

        static string Int(decimal value)
        {
            return Math.Round(value, MidpointRounding.AwayFromZero).ToString(Inv);
        }

        static int Count(StationInfo s, string state)
        {
            return s.Inverters.Count(i => i.State == state);
        }

        static int Live(StationInfo s)
        {
            return s.Inverters.Count - Count(s, "offline");
        }

        static bool TryDate(string text, string format, out DateTime date)
        {
            return DateTime.TryParseExact(text, format, Inv, DateTimeStyles.None, out date);
        }

        /// <summary>One row per station the user (uid) may see; "no" for an unknown user or no stations.</summary>
        static IResult ForUser<T>(SolarData data, IQueryCollection q, Func<StationInfo, T> row)
        {
            UserInfo user = data.User(Q(q, "uid"));
            return user == null ? Text("no") : List(data.StationsOf(user).Select(row));
        }

        /// <summary>uid and ip record the agreement and answer 1; uid alone answers 1 (agreed) or 0.</summary>
        static IResult Eula(SolarData data, IQueryCollection q)
        {
            string uid = Q(q, "uid");
            if (data.User(uid) == null)
            {
                return Text("no");
            }
            if (q.ContainsKey("ip"))
            {
                data.EulaAgreed[uid] = Q(q, "ip");
                return Text("1");
            }
            return Text(data.EulaAgreed.ContainsKey(uid) ? "1" : "0");
        }

        /// <summary>
        /// A station of the list. Clients that send ver also get the fields added with it:
        /// Illumination (today's kWh per kWp), AvgIllumination (mean of the last 30 days) and ModifyNum.
        /// </summary>
        static object ListItem(SolarData data, StationInfo s, bool ver)
        {
            decimal capacity = decimal.Parse(s.Capacity, Inv);
            decimal today = data.TodayOutput(s);
            decimal month = SolarData.Sum(s, data.Today.AddDays(-30), data.Today.AddDays(-1)) ?? 0;
            return new
            {
                UniqueID = s.Id,
                PowerStationName = s.Name,
                PowerStationCapacity = s.Capacity,
                PowerStationCity = s.City.ToString(Inv),
                PowerStationDistrict = s.District.ToString(Inv),
                InverterLive = Live(s).ToString(Inv),
                InverterCount = s.Inverters.Count.ToString(Inv),
                TodayOutputPower = Int(today),
                TotalOutputPower = Int(s.Inverters.Sum(data.Total)),
                Temperature = s.Temperature,
                Illumination = ver ? (today / capacity).ToString("0.00", Inv) : null,
                AvgIllumination = ver ? (month / 30 / capacity).ToString("0.00", Inv) : null,
                ModifyNum = ver ? s.ModifyNum : null,
                Normal = Count(s, "normal"),
                Alert = Count(s, "alert"),
                Error = Count(s, "error"),
                OffLine = Count(s, "offline"),
                Style = 0
            };
        }

        /// <summary>Each inverter's latest hourly reading (kWh in that hour = mean kW) and its total.</summary>
        static IResult RealTime(SolarData data, IQueryCollection q)
        {
            StationInfo s = data.Station(Q(q, "psid"));
            if (s == null)
            {
                return Text("no");
            }
            return List(s.Inverters.Where(i => i.Hourly.Count > 0).Select(i =>
            {
                DateTime day = i.Hourly.Keys.Max();
                int hour = i.Hourly[day].Length - 1;
                decimal kw = i.Hourly[day][hour];
                return new
                {
                    InverterID = i.Id.ToString(Inv),
                    DcVol = (kw > 0 ? i.DcVol : 0).ToString(Inv),
                    DcCurrent = (kw > 0 ? Math.Round(kw * 1000 / i.DcVol, 1) : 0).ToString(Inv),
                    AcVol = i.AcVol.ToString(Inv),
                    AcCurrent = (kw > 0 ? Math.Round(kw * 1000 / (1.732m * i.AcVol), 1) : 0).ToString(Inv),
                    OutputPower = kw.ToString(Inv),
                    LogTime = day.AddHours(hour).ToString("yyyy-MM-dd HH:mm", Inv),
                    TotalOutputPower = Int(data.Total(i))
                };
            }));
        }

        /// <summary>
        /// Events of a station from sd to ed (yyyy-MM-dd, default today), newest first. The event
        /// log also filters by para, the comma-separated type indexes (0 St, 1 Al, 2 Er, 3 Ex).
        /// </summary>
        static IResult Events(SolarData data, IQueryCollection q, bool log)
        {
            StationInfo s = data.Station(Q(q, "psid"));
            DateTime sd = data.Today, ed = data.Today;
            if (s == null)
            {
                return Text("no");
            }
            if ((q.ContainsKey("sd") && !TryDate(Q(q, "sd"), "yyyy-MM-dd", out sd)) || (q.ContainsKey("ed") && !TryDate(Q(q, "ed"), "yyyy-MM-dd", out ed)))
            {
                return Text("error");
            }
            string[] types = Q(q, "para").Split(',');
            IEnumerable<EventInfo> events = data.Events
                .Where(e => e.Station == s.Id && e.At.Date >= sd && e.At.Date <= ed && (!log || types.Contains(e.Type.ToString(Inv))))
                .OrderByDescending(e => e.At);
            if (!log)
            {
                return List(events.Select(e => new { LogTime = e.At.ToString("yyyy-MM-dd HH:mm:ss", Inv), DeviceID = e.Device, Description = e.Description }));
            }
            return List(events.Select(e => new
            {
                DeviceID = e.Device,
                LogTime = e.At.ToString("yyyy-MM-dd HH:mm:ss", Inv),
                EventType = SolarData.EventTypeCodes[e.Type],
                EventIndex = e.Code,
                Description = e.Description,
                EventParameter = e.State
            }));
        }

        /// <summary>
        /// The parts of the period the reports ask for (type, para): 0 the day (yyyy-MM-dd),
        /// 1 each day of a month (yyyy-MM), 2 each month of a year (yyyy), 3 each day of a range
        /// (yyyy-MM-dd@yyyy-MM-dd). Label is the day of the month, or the month. Empty when the query is bad.
        /// </summary>
        static List<(int Label, DateTime From, DateTime To)> Periods(IQueryCollection q)
        {
            List<(int, DateTime, DateTime)> periods = new List<(int, DateTime, DateTime)>();
            string para = Q(q, "para");
            string[] range = para.Split('@');
            switch (Q(q, "type"))
            {
                case "0":
                    if (TryDate(para, "yyyy-MM-dd", out DateTime day))
                    {
                        periods.Add((day.Day, day, day));
                    }
                    break;
                case "1":
                    if (TryDate(para, "yyyy-MM", out DateTime month))
                    {
                        for (DateTime d = month; d.Month == month.Month; d = d.AddDays(1))
                        {
                            periods.Add((d.Day, d, d));
                        }
                    }
                    break;
                case "2":
                    if (TryDate(para, "yyyy", out DateTime year) && year.Year < 9999)
                    {
                        for (DateTime m = year; m.Year == year.Year; m = m.AddMonths(1))
                        {
                            periods.Add((m.Month, m, m.AddMonths(1).AddDays(-1)));
                        }
                    }
                    break;
                case "3":
                    if (range.Length == 2 && TryDate(range[0], "yyyy-MM-dd", out DateTime from) && TryDate(range[1], "yyyy-MM-dd", out DateTime to))
                    {
                        for (DateTime d = from; d <= to; d = d.AddDays(1))
                        {
                            periods.Add((d.Day, d, d));
                        }
                    }
                    break;
            }
            return periods;
        }

        /// <summary>
        /// Energy (kWh) or revenue (kWh x the station's price, rounded to 0.1) of a station per
        /// hour of a day, or per part of the period; "no" when no inverter has a reading then.
        /// </summary>
        static IResult PeriodReport(SolarData data, IQueryCollection q, bool revenue)
        {
            StationInfo s = data.Station(Q(q, "psid"));
            List<(int Label, DateTime From, DateTime To)> periods = Periods(q);
            List<(int Label, decimal? Value)> rows;
            if (s == null || periods.Count == 0)
            {
                return Text(s == null ? "no" : "error");
            }
            if (Q(q, "type") == "0")
            {
                decimal[][] hours = s.Inverters.Where(i => i.Hourly.ContainsKey(periods[0].From)).Select(i => i.Hourly[periods[0].From]).ToArray();
                rows = Enumerable.Range(0, 24).Select(h => (h, hours.Length == 0 ? null : (decimal?)hours.Sum(a => h < a.Length ? a[h] : 0))).ToList();
            }
            else
            {
                rows = periods.Select(p => (p.Label, SolarData.Sum(s, p.From, p.To))).ToList();
            }
            if (rows.All(r => r.Value == null))
            {
                return Text("no");
            }
            return List(rows.Select(r => new { LogTime = r.Label, TotalPower = revenue ? Math.Round((r.Value ?? 0) * s.Price, 1) : r.Value ?? 0 }));
        }

        /// <summary>kWh of each inverter over the whole period, rounded to whole kWh.</summary>
        static IResult InverterReport(SolarData data, IQueryCollection q)
        {
            StationInfo s = data.Station(Q(q, "psid"));
            List<(int Label, DateTime From, DateTime To)> periods = Periods(q);
            if (s == null || periods.Count == 0)
            {
                return Text(s == null ? "no" : "error");
            }
            List<(int Id, decimal? Sum)> rows = s.Inverters.Select(i => (i.Id, SolarData.Sum(i, periods[0].From, periods[^1].To))).ToList();
            if (rows.All(r => r.Sum == null))
            {
                return Text("no");
            }
            return List(rows.Select(r => new { InverterID = r.Id, OutPutCount = (int)Math.Round(r.Sum ?? 0, MidpointRounding.AwayFromZero) }));
        }

        /// <summary>kWh of a station per month of y1, then per month of y2 (24 rows).</summary>
        static IResult YearCompare(SolarData data, IQueryCollection q)
        {
            StationInfo s = data.Station(Q(q, "psid"));
            if (s == null)
            {
                return Text("no");
            }
            if (!TryDate(Q(q, "y1"), "yyyy", out DateTime y1) || !TryDate(Q(q, "y2"), "yyyy", out DateTime y2) || y1.Year == 9999 || y2.Year == 9999)
            {
                return Text("error");
            }
            var rows = new[] { y1, y2 }.SelectMany(y => Enumerable.Range(0, 12).Select(m => y.AddMonths(m)))
                .Select(m => new { YearTime = m.Year, MonthTime = m.Month, OutPut = SolarData.Sum(s, m, m.AddMonths(1).AddDays(-1)) }).ToList();
            if (rows.All(r => r.OutPut == null))
            {
                return Text("no");
            }
            return List(rows.Select(r => new { r.YearTime, r.MonthTime, OutPut = r.OutPut ?? 0 }));
        }
    }
}
