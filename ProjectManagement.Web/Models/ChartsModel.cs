using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using ProjectManagement.EF;
using ProjectManagement.Service;

namespace ProjectManagement.Web.Models
{
    public class ChartData
    {
        public DateTime WeekOf { get; set; }

        /// <summary>
        /// The actual spend amount
        /// </summary>
        public decimal Cost { get; set; }

        /// <summary>
        /// The target cost starts at half of the first week's cost and
        /// grows each week by the average weekly change in cost.
        /// </summary>
        public decimal TargetCost { get; set; }

        public string WeekOfString { get; set; }
    }

    public class ChartsModel : BaseModel
    {
        public ChartsModel()
        {
            Initiatives = new List<InitiativeModel>();
        }

        public List<InitiativeModel> Initiatives { get; set; }

        public BindingList<ChartData> Status { get;set; }

        public static List<ChartData> CalculateChartData(List<ChartData> data)
        {
            if (data == null || data.Count == 0)
                return new List<ChartData>();

            var weeks = data.OrderBy(d => d.WeekOf).ToArray();

            decimal totalChange = 0;
            for (int i = 0; i < data.Count() -1; i++)
            {
                totalChange += weeks[i + 1].Cost - weeks[i].Cost;
            }

            // A single week has no weekly change, so its target stays at the initial cost.
            var averageChange = data.Count() > 1 ? totalChange/(data.Count() - 1) : 0;

            var chartData = new List<ChartData>();
            var initialCost = weeks.First().Cost/2;
            int week = 0;
            foreach (var item in data.OrderBy(d => d.WeekOf))
            {
                item.TargetCost = initialCost + (averageChange * week++);
                item.WeekOfString = item.WeekOf.ToString("MMM dd");
                chartData.Add(item);
            }
            return chartData.OrderBy(d => d.WeekOf).ToList();

        }
    }
}
