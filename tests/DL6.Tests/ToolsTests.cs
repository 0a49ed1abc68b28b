/*
 * Exercises the tools windows for custom area types, building types and utility rate schedules on
 * a fresh database, with no server. TypesAddChangeDelete runs one scripted sequence of add, change
 * and delete against either the area or the building form, and the calling test supplies the step
 * that puts a type in use. Items, Pick and Enter read list texts, select an item by prefix, and
 * fill the name and code boxes. The rate test builds a company, a schedule and two rates through
 * frmURates, then checks the stored values through UtilityConnection.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DB.Client;
using DB.ServerAdmin;
using DL6.DataStruct;
using DL6.DBObj;
using Xunit;

namespace DL6.Tests
{
    /// <summary>
    /// Custom area types, building types and utility rates, through their windows.
    /// </summary>
    public class ToolsTests : IDisposable
    {
        public ToolsTests()
        {
            TestDb.Fresh();
        }

        public void Dispose()
        {
            UI.CloseAll();
        }

        [Fact]
        public void ToolsOpenFromTheJobListAndOpenTheirFourWindows()
        {
            frmMain main = new frmMain();
            main.Show();
            UI.Click(main, "btnTools");
            frmTools tools = UI.Open<frmTools>();
            // All four buttons are clicked before any check, so the four windows are expected to
            // be open at the same time.
            foreach (string button in new[] { "btnArea", "btnBuilding", "btnURates", "btnTime" })
                UI.Click(tools, button);
            Assert.NotNull(UI.Open<frmArea>());
            Assert.NotNull(UI.Open<frmBuilding>());
            Assert.NotNull(UI.Open<frmURates>());
            Assert.NotNull(UI.Open<frmUtilities>());
        }

        private static string[] Items(object form, string list)
        {
            return UI.Get<ListBox>(form, list).Items.Cast<ListItem>().Select(i => i.Text).ToArray();
        }

        private static void Pick(object form, string list, string text)
        {
            ListBox l = UI.Get<ListBox>(form, list);
            // Single throws unless exactly one item starts with text. Each prefix used must
            // therefore match only one entry when it is picked.
            l.SelectedItem = l.Items.Cast<ListItem>().Single(i => i.Text.StartsWith(text));
        }

        private static void Enter(object form, string name, string code)
        {
            UI.Get<TextBox>(form, "txtName").Text = name;
            UI.Get<TextBox>(form, "txtCode").Text = code;
        }

        /// <summary>
        /// Runs the same steps in frmArea and frmBuilding: standard is a standard type with its
        /// code; inUse makes the given type used.
        /// </summary>
        private static void TypesAddChangeDelete(Form form, string list, string standard, string used, Action<int> inUse, string inUseMessage)
        {
            form.Show();
            // Entries appear as "Name (CODE)". The used code is a standard type's code, and the
            // test later tries to take it.
            Assert.Contains(standard + " (" + used + ")", Items(form, list));
            Pick(form, list, standard);
            // Standard types cannot be changed or deleted, so picking one disables Save and
            // Delete.
            Assert.False(UI.Get<Button>(form, "btnSave").Enabled);
            Assert.False(UI.Get<Button>(form, "btnDelete").Enabled);

            // A name of one space counts as empty.
            Enter(form, " ", "KI");
            Assert.Equal(new[] { "Must give name." }, UI.Answer(() => UI.Click(form, "btnAdd")));
            // Reusing a standard type's code is refused, with a message that starts the same way
            // as for custom codes.
            Enter(form, "Kitchen", used);
            Assert.Single(UI.Answer(() => UI.Click(form, "btnAdd")), m => m.StartsWith("That code is already used"));
            Enter(form, "Kitchen", "KI");
            UI.Click(form, "btnAdd");
            Enter(form, "Lobby", "LO");
            UI.Click(form, "btnAdd");
            // The type just added becomes the selected item.
            Assert.Equal("Lobby (LO)", UI.Get<ListBox>(form, list).SelectedItem.ToString());

            Pick(form, list, "Kitchen");
            // Renaming Kitchen is allowed, but taking Lobby's code LO is refused. Only the later
            // change to KT is saved, replacing the old entry.
            Enter(form, "Kitchenette", "LO");
            Assert.Single(UI.Answer(() => UI.Click(form, "btnSave")), m => m.StartsWith("That code is already used"));
            Enter(form, "Kitchenette", "KT");
            UI.Click(form, "btnSave");
            Assert.Contains("Kitchenette (KT)", Items(form, list));
            Assert.DoesNotContain("Kitchen (KI)", Items(form, list));

            // Makes Kitchenette, the selected type, used by something else, so deleting it is
            // refused and it stays listed. Lobby, which is unused, then deletes normally.
            inUse(SelectCombo.SelectedValue(UI.Get<ListBox>(form, list)));
            Assert.Equal(new[] { inUseMessage }, UI.Answer(() => UI.Click(form, "btnDelete")));
            Assert.Contains("Kitchenette (KT)", Items(form, list));
            Pick(form, list, "Lobby");
            UI.Click(form, "btnDelete");
            Assert.DoesNotContain("Lobby (LO)", Items(form, list));
        }

        [Fact]
        public void AreaTypesAddChangeAndDeleteRefusingEmptyNamesDuplicateCodesAndTypesInUse()
        {
            TypesAddChangeDelete(new frmArea(), "lstAreas", "Conference Room", "CR", area =>
            {
                int job = TestDb.Job("Acme", "Tower", new DateTime(2025, 1, 1), new DateTime(2025, 2, 1));
                new LoggerConnection().InsertLogger(job, "A1", "Room", area, 0, 100, 50, 0, 0, 0, true, DateTime.Now, DateTime.Now, false);
            }, "This area type is used by a logger and can't be deleted.");
            // After the shared steps, Kitchenette (KT) is the only type not marked Fixed, since
            // Lobby was deleted.
            Assert.Equal(new[] { "KT" }, new ObjectDB().GetAreaTypes().Where(t => !t.Fixed).Select(t => t.Code));
        }

        [Fact]
        public void BuildingTypesAddChangeAndDeleteRefusingEmptyNamesDuplicateCodesAndTypesInUse()
        {
            TypesAddChangeDelete(new frmBuilding(), "lstBuildings", "School", "SC", type =>
            {
                JobConnection jc = new JobConnection();
                jc.InsertJob(jc.GetCompanyId("Acme"), "Tower", 1, type, new DateTime(2025, 1, 1), new DateTime(2025, 2, 1), 1);
            }, "This building type is used by a job and can't be deleted.");
            // A new job window is expected to offer the custom building type in its list.
            frmJob job = new frmJob(null, 0);
            Assert.Contains("Kitchenette", UI.Get<ComboBox>(job, "ddlBuildingType").Items.Cast<ListItem>().Select(i => i.Text));
        }

        [Fact]
        public void CustomScheduleGetsTwoRatesOneChangedOneRemovedAndRefusesWrongEntries()
        {
            frmURates form = new frmURates();
            form.Show();
            ComboBox company = UI.Get<ComboBox>(form, "ddlCompany");
            // A fresh database has no utility companies, so an empty name is the first thing
            // tried.
            Assert.Empty(company.Items);
            Assert.Equal(new[] { "Must give name." }, UI.Answer(() => UI.Click(form, "btnAddCompany")));
            UI.Get<TextBox>(form, "txtNewCompany").Text = "City Power";
            UI.Click(form, "btnAddCompany");
            Assert.Equal("City Power", company.Text);
            Assert.Equal(new[] { "Must give name." }, UI.Answer(() => UI.Click(form, "btnAddSchedule")));
            UI.Get<TextBox>(form, "txtNewSchedule").Text = "Small Business";
            UI.Click(form, "btnAddSchedule");
            Assert.Equal("Small Business", UI.Get<ComboBox>(form, "ddlSchedule").Text);

            UI.Get<TextBox>(form, "txtConsumption").Text = "cheap";
            UI.Get<TextBox>(form, "txtDemand").Text = "10";
            // Both rate boxes must parse as numbers, and each day box must be a time or "(none)",
            // before a rate is added.
            Assert.Equal(new[] { "The consumption and demand rates must be numbers." }, UI.Answer(() => UI.Click(form, "btnAddRate")));
            UI.Get<TextBox>(form, "txtConsumption").Text = "0.2";
            UI.Get<TextBox>(form, "txtMon").Text = "noon";
            Assert.Single(UI.Answer(() => UI.Click(form, "btnAddRate")), m => m.StartsWith("A start time must be a time"));
            UI.Get<TextBox>(form, "txtMon").Text = "8:00";
            UI.Click(form, "btnAddRate");
            UI.Get<ComboBox>(form, "ddlRateType").SelectedIndex = 2;
            UI.Get<TextBox>(form, "txtConsumption").Text = "0.05";
            UI.Get<TextBox>(form, "txtDemand").Text = "0";
            UI.Get<TextBox>(form, "txtMon").Text = "(none)";
            UI.Get<TextBox>(form, "txtSun").Text = "00:00";
            UI.Click(form, "btnAddRate");
            // Each rate line gives the type, consumption / demand, then seven start times from
            // Sunday to Saturday. Days that were not set show as "(none)". For example, Monday
            // 8:00 is the second time, and Sunday 00:00 is the first.
            Assert.Equal(new[] { "On Peak  0.2 / 10  (none) 08:00 (none) (none) (none) (none) (none)",
                "Off Peak  0.05 / 0  00:00 (none) (none) (none) (none) (none) (none)" }, Items(form, "lstRates"));

            Pick(form, "lstRates", "On Peak");
            Assert.Equal("08:00", UI.Get<TextBox>(form, "txtMon").Text);
            UI.Get<TextBox>(form, "txtDemand").Text = "x";
            // A non-numeric demand is refused on save as well as on add.
            Assert.Single(UI.Answer(() => UI.Click(form, "btnSaveRate")));
            UI.Get<TextBox>(form, "txtDemand").Text = "12.5";
            UI.Get<TextBox>(form, "txtFri").Text = "13:30";
            UI.Click(form, "btnSaveRate");
            Pick(form, "lstRates", "Off Peak");
            UI.Click(form, "btnRemoveRate");
            // The save changed demand to 12.5 and set Friday, the sixth time, to 13:30. Removing
            // Off Peak leaves one line.
            Assert.Equal(new[] { "On Peak  0.2 / 12.5  (none) 08:00 (none) (none) (none) 13:30 (none)" }, Items(form, "lstRates"));

            UtilityConnection uc = new UtilityConnection();
            int city = uc.GetUtilityCompanyNames(false).Single().Key;
            int schedule = uc.GetUtilityScheduleNames(city, false).Single().Key;
            RateData rate = uc.GetDefaultUtilityRateData(schedule).Single();
            Assert.Equal(1, rate.RateType);
            // A day with no start time is stored as the default DateTime, 1 January of year 1. Set
            // days keep their time of day.
            Assert.Equal(new DateTime(1, 1, 1), rate.Sunday);
            Assert.Equal(new TimeSpan(13, 30, 0), rate.Friday.TimeOfDay);

            form.Close();
            form = new frmURates();
            // A new form reloads its companies from the database, so the custom company persists
            // after the first window closes.
            Assert.Equal("City Power", UI.Get<ComboBox>(form, "ddlCompany").Items.Cast<ListItem>().Single().Text);
        }
    }
}
