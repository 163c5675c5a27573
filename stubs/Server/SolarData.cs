// Stands in for the solar web service's data: users, stations, inverters, readings and events, read from data.json.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace DalriNo.Server
{
    public class UserInfo
    {
        public string Id { get; set; }
        public string User { get; set; }
        public string Pass { get; set; }
        public bool All { get; set; }
        public List<int> Stations { get; set; } = new List<int>();
        public bool EulaAgreed { get; set; }
    }

    public class InverterInfo
    {
        public int Id { get; set; }
        public decimal Base { get; set; }
        public int DcVol { get; set; }
        public int AcVol { get; set; }
        public string State { get; set; }
        /// <summary>kWh per day, by date; days without readings are missing.</summary>
        public Dictionary<DateTime, decimal> Daily { get; } = new Dictionary<DateTime, decimal>();
        /// <summary>kWh per hour, by date, for the last few days; today only up to the current hour.</summary>
        public Dictionary<DateTime, decimal[]> Hourly { get; } = new Dictionary<DateTime, decimal[]>();
    }

    public class StationInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int City { get; set; }
        public int District { get; set; }
        public string Capacity { get; set; }
        public decimal Price { get; set; }
        public bool Photo { get; set; }
        public string ModifyNum { get; set; }
        public string Temperature { get; set; }
        public List<InverterInfo> Inverters { get; set; } = new List<InverterInfo>();
    }

    public class EventInfo
    {
        public int Station { get; set; }
        public int Day { get; set; }
        public string Time { get; set; }
        public string Device { get; set; }
        public int Type { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string State { get; set; }
        public DateTime At { get; set; }
    }

    public class SolarData
    {
        public static readonly string[] EventTypeCodes = { "St", "Al", "Er", "Ex" };

        public string AndroidVersion { get; set; }
        public int Days { get; set; }
        public int HourlyDays { get; set; }
        public decimal[] Season { get; set; }
        public decimal[] Weather { get; set; }
        public decimal[] HourShare { get; set; }
        public List<UserInfo> Users { get; set; }
        public List<StationInfo> Stations { get; set; }
        public List<EventInfo> Events { get; set; }

        /// <summary>Day 0 of the data file.</summary>
        public DateTime Today { get; private set; }
        /// <summary>Last hour of today that has readings.</summary>
        public int Hour { get; private set; }
        /// <summary>Users who agreed to the EULA (user id to the ip sent), kept for this server instance.</summary>
        public ConcurrentDictionary<string, string> EulaAgreed { get; } = new ConcurrentDictionary<string, string>();

        public static SolarData Load(string file, DateTime now, int hour)
        {
            SolarData data = JsonSerializer.Deserialize<SolarData>(File.ReadAllText(file), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            data.Today = now.Date;
            data.Hour = hour;
            foreach (UserInfo user in data.Users.Where(u => u.EulaAgreed))
            {
                data.EulaAgreed[user.Id] = "";
            }
            foreach (EventInfo e in data.Events)
            {
                e.At = data.Today.AddDays(-e.Day) + TimeSpan.Parse(e.Time);
            }
            foreach (InverterInfo inv in data.Stations.SelectMany(s => s.Inverters))
            {
                for (int d = (inv.State == "offline" ? 1 : 0); d < data.Days; d++)
                {
                    DateTime date = data.Today.AddDays(-d);
                    decimal day = Math.Round(inv.Base * data.Season[date.Month - 1] * data.Weather[d % data.Weather.Length], 1);
                    if (d < data.HourlyDays)
                    {
                        decimal[] hours = new decimal[d == 0 ? hour + 1 : 24];
                        for (int h = 0; h < hours.Length; h++)
                        {
                            hours[h] = Math.Round(day * data.HourShare[h], 1);
                        }
                        inv.Hourly[date] = hours;
                        day = hours.Sum();
                    }
                    inv.Daily[date] = day;
                }
            }
            return data;
        }

        public UserInfo User(string id)
        {
            return Users.FirstOrDefault(u => u.Id == id);
        }

        public StationInfo Station(string id)
        {
            return Stations.FirstOrDefault(s => s.Id.ToString() == id);
        }

        /// <summary>The stations a user may see, in the order of the data file (or of the user's list).</summary>
        public List<StationInfo> StationsOf(UserInfo user)
        {
            return user.All ? Stations : user.Stations.Select(id => Stations.FirstOrDefault(s => s.Id == id)).Where(s => s != null).ToList();
        }

        /// <summary>kWh of one inverter from day 'from' to day 'to' (inclusive), or null when it has no reading then.</summary>
        public static decimal? Sum(InverterInfo inv, DateTime from, DateTime to)
        {
            decimal? sum = null;
            for (DateTime d = from; d <= to; d = d.AddDays(1))
            {
                if (inv.Daily.TryGetValue(d, out decimal v))
                {
                    sum = (sum ?? 0) + v;
                }
            }
            return sum;
        }

        /// <summary>kWh of a station from day 'from' to day 'to' (inclusive), or null when no inverter has a reading then.</summary>
        public static decimal? Sum(StationInfo s, DateTime from, DateTime to)
        {
            decimal?[] sums = s.Inverters.Select(i => Sum(i, from, to)).Where(v => v != null).ToArray();
            return sums.Length == 0 ? null : sums.Sum();
        }

        public decimal Total(InverterInfo inv)
        {
            return inv.Daily.Values.Sum();
        }

        public decimal TodayOutput(StationInfo s)
        {
            return Sum(s, Today, Today) ?? 0;
        }
    }
}
