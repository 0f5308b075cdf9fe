/*
 * Calls the MVC controllers directly against a new database, with no web server, and casts each
 * ViewResult to its model to inspect it. HomeController lists and adds initiatives,
 * ChartsController builds weekly cost points with target costs, and ReportsController splits
 * initiatives by end date. Rows are seeded through InitiativeService with the helper below.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using ProjectManagement.EF;
using ProjectManagement.Service;
using ProjectManagement.Service.Model;
using ProjectManagement.Web.Controllers;
using ProjectManagement.Web.Models;
using Xunit;

namespace ProjectManagement.Tests
{
    public class WebTests : Database
    {
        /// <summary>
        /// Each call uses and disposes its own service, so the controllers later read rows that are
        /// already written.
        /// </summary>
        private static void AddInitiative(string name, DateTime? endDate, params WeeklyStatus[] weeks)
        {
            using (var service = new InitiativeService())
                service.AddInitiative(new InitiativeData { Name = name, EndDate = endDate, WeeklyStatus = weeks.ToList() });
        }

        [Fact]
        public void HomeIndexListsTheInitiativesByName()
        {
            AddInitiative("Zeta", null);
            AddInitiative("Alpha", new DateTime(2027, 1, 31));

            var result = (ViewResult)new HomeController().Index();

            var initiatives = ((HomeModel)result.Model).Initiatives;
            Assert.Equal(new[] { "Alpha", "Zeta" }, initiatives.Select(i => i.InitiativeName));
            Assert.Equal(new DateTime(2027, 1, 31), initiatives[0].EndDate);
            // The view data must carry today's date under startDate.
            Assert.Equal(DateTime.Today, result.ViewData["startDate"]);
        }

        [Fact]
        public void AddInitiativeStoresValidInputOnlyAndShowsTheIndexView()
        {
            var result = (ViewResult)new HomeController().AddInitiative(new InitiativeModel
            {
                InitiativeName = "Alpha",
                BudgetAmount = 1200m,
                StartDate = new DateTime(2026, 12, 1),
                EndDate = new DateTime(2027, 3, 31)
            });
            Assert.Equal("Index", result.ViewName);
            Assert.Equal("Alpha", ((HomeModel)result.Model).Initiatives.Single().InitiativeName);

            var invalid = new HomeController();
            // Adding a model error stands in for failed binding, so the action must skip storing
            // "Bad" yet still return the Index view with the existing list.
            invalid.ModelState.AddModelError("BudgetAmount", "The value 'abc' is not valid for BudgetAmount.");
            result = (ViewResult)invalid.AddInitiative(new InitiativeModel { InitiativeName = "Bad" });
            Assert.Equal("Index", result.ViewName);
            Assert.Equal(new[] { "Alpha" }, ((HomeModel)result.Model).Initiatives.Select(i => i.InitiativeName));
        }

        [Fact]
        public void ChartsIndexGivesInitiativeOnesWeeksInOrderWithTheirTargetCosts()
        {
            // With no initiatives, the chart has no points.
            Assert.Empty(((ChartsModel)((ViewResult)new ChartsController().Index()).Model).Status);
            Assert.Empty(ChartsModel.CalculateChartData(new List<ChartData>()));
            // A single point with cost 100 gets a target cost of 50.
            Assert.Equal(50m, ChartsModel.CalculateChartData(new List<ChartData> { new ChartData { Cost = 100m } }).Single().TargetCost);

            // Alpha's weeks are inserted out of date order, so the chart must sort them by WeekOf.
            AddInitiative("Alpha", null,
                new WeeklyStatus { WeekOf = new DateTime(2026, 11, 16), Cost = 900m },
                new WeeklyStatus { WeekOf = new DateTime(2026, 11, 2), Cost = 200m },
                new WeeklyStatus { WeekOf = new DateTime(2026, 11, 9), Cost = 500m });
            AddInitiative("Beta", null);

            var model = (ChartsModel)((ViewResult)new ChartsController().Index()).Model;

            // Both initiatives are listed, but Status holds only Alpha's three weeks.
            Assert.Equal(2, model.Initiatives.Count);
            // Week labels use a short month name and a two-digit day, such as Nov 02.
            Assert.Equal(new[] { "Nov 02", "Nov 09", "Nov 16" }, model.Status.Select(s => s.WeekOfString));
            Assert.Equal(new[] { 200m, 500m, 900m }, model.Status.Select(s => s.Cost));
            // The expected targets are 100, 450 and 800, rising by 350 each week.
            Assert.Equal(new[] { 100m, 450m, 800m }, model.Status.Select(s => s.TargetCost));
        }

        [Fact]
        public void ReportsIndexSplitsTheInitiativesByEndDate()
        {
            // An end date of today still counts as in progress; only a date before today counts as
            // completed.
            AddInitiative("Ended yesterday", DateTime.Today.AddDays(-1));
            AddInitiative("Ends today", DateTime.Today);

            var model = (ReportsModel)((ViewResult)new ReportsController().Index()).Model;

            Assert.Equal(new[] { "Ends today" }, model.InProgressInitiatives.Select(i => i.InitiativeName));
            Assert.Equal(new[] { "Ended yesterday" }, model.CompletedInitiatives.Select(i => i.InitiativeName));
        }
    }
}
