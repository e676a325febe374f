using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Command;
using Infragistics.Win.UltraWinGrid;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Views and filters: a list view's saved filters, filter shortcuts and filter row, through the
    /// main window's commands on a document holding records.
    /// </summary>
    public class FiltersTests
    {
        private static AchieveMainForm Show(DocumentModel model)
        {
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            AchieveMainForm main = new AchieveMainForm(model);
            main.Show();
            return main;
        }

        /// <summary>The records of the grid's rows that its filters leave visible.</summary>
        private static ArrayList Visible(RecordGrid grid)
        {
            ArrayList records = new ArrayList();
            foreach (UltraGridRow row in grid.Rows)
                if (!row.IsFilteredOut && !row.Hidden)
                    records.Add(grid.GetRecord(row));
            return records;
        }

        // A column filter saved as a named filter of the contact list, bound to shortcut 1,
        // hides the other contacts again when View > Filter Shortcut 1 applies it; View > Customize
        // Current View keeps the grid's changed filters in it; View > Toggle Filter Row shows the
        // grid's filter row.
        [Fact]
        public void Contacts_SavedFilterAppliedByShortcutHidesRows()
        {
            DocumentModel model = new DocumentModel();
            Contact miller = new Contact(model.GetDatabase());
            miller.LastName = "Miller";
            Contact smith = new Contact(model.GetDatabase());
            smith.LastName = "Smith";
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ViewGotoContacts);
                ChildViewBase view = ((ViewContainerForm)main.FindViewContainer((int)DocumentViewContainerId.Contacts)).ChildView;
                view.ActivateView();
                RecordGrid grid = Find<RecordGrid>(view);
                Assert.Same(model.GetGridLayout(view.GetCommandContextId()), grid.GetRowStateSource());
                Assert.Equal(2, Visible(grid).Count);

                grid.DisplayLayout.Bands[0].ColumnFilters["LastName"].FilterConditions.Add(FilterComparisionOperator.Equals, "Miller");
                Run(main, Commands.ViewViewsAndFilters, "Millers");
                Run(main, Commands.ViewViewsAndFiltersFavorites, 1);
                grid.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters();
                Application.DoEvents();
                Assert.Equal(2, Visible(grid).Count);

                Run(main, Commands.ViewFilterShortcut1);
                ArrayList shown = Visible(grid);
                Assert.Single(shown);
                Assert.Equal(miller.ContactId, ((Contact)shown[0]).ContactId);
                Assert.Equal("Millers", ((IRecordViewSelector)view).GetCurrentRecordViewFilter().GetDisplayName());

                grid.DisplayLayout.Bands[0].ColumnFilters["LastName"].FilterConditions.Clear();
                Run(main, Commands.ViewCustomizeCurrentView);
                Run(main, Commands.ViewFilterShortcut1);
                Assert.Equal(2, Visible(grid).Count);

                Assert.False(grid.IsFilterUiTypeCustom());
                Run(main, Commands.ViewToggleFilterRow);
                Assert.True(grid.IsFilterUiTypeCustom());
            }
        }

        // A contact or record view read from its row alone finds its table through the data set's
        // "Database" entry (both looked under other keys and were left without a table).
        [Fact]
        public void RecordsReadFromTheirRowFindTheirTable()
        {
            ProjectDataSet database = new ProjectDataSet();
            Contact contact = new Contact(database);
            CustomRecordViewData recordView = new CustomRecordViewData(database);
            Assert.Same(database, new Contact(contact.DataRow).Database);
            Assert.Same(database, new CustomRecordViewData(recordView.DataRow).Database);
        }

        // A saved filter is read back only for its own record view, with its name, operator and
        // sorts; the shortcut table holds only the filters of the view's own record views.
        [Fact]
        public void SavedFiltersStayWithTheirRecordViewAndShortcutsWithTheirView()
        {
            DocumentModel model = new DocumentModel();
            ChildViewBase view = new ChildViewBase(model);
            IRecordViewSelector selector = view;
            CustomRecordView first = (CustomRecordView)selector.GetRecordViewList()[0];
            CustomRecordViewData second = new CustomRecordViewData(model.GetDatabase());
            second.ViewId = view.GetCommandContextId();
            CustomRecordViewData elsewhere = new CustomRecordViewData(model.GetDatabase());
            elsewhere.ViewId = 3L;

            GridFilterState open = selector.CreateNewRecordViewFilter(first);
            open.SetDisplayName("Open");
            open.SetOrOperator(true);
            open.SetFirstOperand("Name");
            open.SetFirstFlag(true);
            selector.SaveRecordViewFilterSnapshot(open);
            GridFilterState other = selector.CreateNewRecordViewFilter(second);
            GridFilterState foreign = selector.CreateNewRecordViewFilter(elsewhere);

            ArrayList filters = selector.GetRecordViewFilters(first);
            Assert.Single(filters);
            GridFilterState read = (GridFilterState)filters[0];
            Assert.Equal(open.GetId(), read.GetId());
            Assert.Equal("Open", read.GetDisplayName());
            Assert.True(read.IsOrOperator());
            Assert.Equal("Name", read.GetFirstOperand());
            Assert.True(read.GetFirstFlag());
            Assert.Equal(2, selector.GetRecordViewList().Count);

            selector.SetRecordViewFilterShortcut(other, 2);
            selector.SetRecordViewFilterShortcut(foreign, 3);
            Hashtable shortcuts = selector.GetRecordViewFilterShortcutTable();
            Assert.Single(shortcuts);
            Assert.Equal(other.GetId(), ((GridFilterState)shortcuts[2]).GetId());
        }
    }
}
