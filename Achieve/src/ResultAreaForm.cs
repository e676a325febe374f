/*
 * Wizard form that works on cloned result areas and wishes and shows them through six record
 * sources: four split by motivation type and two with no type filter. FilterOnResultAreaId narrows
 * all six sources to one area, records the selection and raises ResultAreaChanged. Each
 * ResultAreaPage subscribes to that event when its controls are initialized and answers through
 * its SelectedResultAreaChanged override, so the pages follow one another's selection.
 * LoadFormGeneralData must succeed first, because it is where the six source fields are assigned.
 */
using System;
using Dalriza;
using System.Windows.Forms;

using Dalriza.Achieve.Model;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using ActiproSoftware.UIStudio.TabStrip;
using Dalriza.Command;
using Infragistics.Win.UltraWinStatusBar;
using Dalriza.Achieve.DGP;

		public partial class ResultAreaForm : WizardForm
		{
		/// <summary>
		/// Base for the form's pages: it gives them the owning ResultAreaForm and turns the form's
		/// ResultAreaChanged event into a call to the overridable SelectedResultAreaChanged.
		/// </summary>
		public class ResultAreaPage : WizardForm.WizardPage
		{
			public ResultAreaPage()
			{
			}

			protected override void InitializeControls()
			{
				// Subscribing here, before base.InitializeControls, means the page hears every
				// later FilterOnResultAreaId call on its form.
				DetailSyncEnabled.ResultAreaChanged += new EventHandler(ResultAreaForm_SelectedResultAreaChanged);

				base.InitializeControls();
			}

			protected virtual void SelectedResultAreaChanged()
			{
			}

			protected ResultAreaForm DetailSyncEnabled
			{
				// A direct cast, so a page whose InformationForm is some other form type throws
				// InvalidCastException here.
				get { return (ResultAreaForm)base.InformationForm; }
			}

			private void ResultAreaForm_SelectedResultAreaChanged(object sender, System.EventArgs e)
			{
				SelectedResultAreaChanged();
			}
		}

		#region Class Data
			Infragistics.Win.UltraWinToolbars.UltraToolbarsManager _toolbarsManager;
			
			Infragistics.Win.UltraWinStatusBar.UltraStatusBar _statusBar;
			
			ActiproSoftware.UIStudio.TabStrip.TabStrip _tabStrip;

			MotivationRecordSource _wantHaveResultAreaItemCollection;
			MotivationRecordSource _dontWantHaveResultAreaItemCollection;
			MotivationRecordSource _wantDontHaveResultAreaItemCollection;
			MotivationRecordSource _dontWantDontHaveResultAreaItemCollection;
			MotivationRecordSource _blankResultAreaItemCollection;
			MotivationRecordSource _blankSubAreaItemCollection;
			object _selectedResultAreaId;
			ResultArea _selectedResultArea;
			EventHandler _selectedResultAreaChanged;
		#endregion Class Data

		#region Protected
        protected override bool LoadFormGeneralData()
		{
			// With no result areas the method shows the message and returns false before anything
			// is cloned or any record source is created.
			if (MainDatabase.ResultAreas.Count == 0)
			{
				AppInfo.ShowMessage(
					"This form displays a view of all of the results and requires at least 1 employee (osit) with" +
					"\r\nresults and one results summary observation to be setup.\r\n" +
					"\r\nFor additional information refer to the User Guide.",
					"Missing Data",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				return false;
			}

			// Clone all the result areas into this database.
			ClonedDatabase.ResultAreas.LoadRecords(MainDatabase.ResultAreas, null);
			RegisterRecordTable(ClonedDatabase.ResultAreas);
			// and their wishes, which the pages show and edit.
			ClonedDatabase.Wishes.LoadRecords(MainDatabase.Wishes, null);
			RegisterRecordTable(ClonedDatabase.Wishes);

			// Display is predicated upon the following members and subsequent filters.
			_wantHaveResultAreaItemCollection = new MotivationRecordSource(this.ClonedDatabase, null);
			_wantHaveResultAreaItemCollection.FilterOnType(true, MotivationType.WantAndDontHave);
			_wantDontHaveResultAreaItemCollection = new MotivationRecordSource(this.ClonedDatabase, null);
			_wantDontHaveResultAreaItemCollection.FilterOnType(true, MotivationType.WantAndHave);
			_dontWantHaveResultAreaItemCollection = new MotivationRecordSource(this.ClonedDatabase, null);
			_dontWantHaveResultAreaItemCollection.FilterOnType(true, MotivationType.DontWantAndHave);
			_dontWantDontHaveResultAreaItemCollection = new MotivationRecordSource(this.ClonedDatabase, null);
			_dontWantDontHaveResultAreaItemCollection.FilterOnType(true, MotivationType.DontWantAndDontHave);

			// These two get no type filter, so only the result area narrows them.
			_blankResultAreaItemCollection = new MotivationRecordSource(this.ClonedDatabase, null);
			_blankSubAreaItemCollection = new MotivationRecordSource(this.ClonedDatabase, null);
			return true;
		}

		/// <summary>
		/// Refreshes the views at the Model change level, and does nothing when no document is
		/// attached.
		/// </summary>
		protected override void UpdateDocumentViews()
		{
			// Repaint the graphics.
			if (Document != null)
				Document.UpdateDocumentViews(null, DocumentChangeLevel.Model);
		}
		#endregion Protected

		#region Public
			public virtual void SetInitialResultArea(ResultArea group)
			{
				// Goes through the full filtering path using the area's RecordId, so
				// ResultAreaChanged fires as it does for any later selection.
				this.FilterOnResultAreaId(group.RecordId);
			}

			public virtual void FilterOnResultAreaId(object resultAreaId)
			{
				this._wantHaveResultAreaItemCollection.FilterOnResultAreaId(resultAreaId);
				this._wantDontHaveResultAreaItemCollection.FilterOnResultAreaId(resultAreaId);
				this._dontWantHaveResultAreaItemCollection.FilterOnResultAreaId(resultAreaId);
				this._dontWantDontHaveResultAreaItemCollection.FilterOnResultAreaId(resultAreaId);
				this._blankResultAreaItemCollection.FilterOnResultAreaId(resultAreaId);
				this._blankSubAreaItemCollection.FilterOnResultAreaId(resultAreaId);
				// The id is stored even when invalid. The ResultArea itself is looked up in
				// MainDatabase, not the clone, and is left null for an invalid id.
				this._selectedResultAreaId = resultAreaId;
				if (DataRecord.IsValidId(resultAreaId))
					this._selectedResultArea = this.MainDatabase.ResultAreas.FindById(resultAreaId);
				else
					this._selectedResultArea = null;

				// Raised only after every source is filtered and both selection fields are set, so
				// handlers read a consistent selection.
				OnSelectedResultAreaChanged(EventArgs.Empty);
			}

			public virtual void GoToStep1()
			{
				// Selects the first tab directly rather than through PreviousPage, so the record
				// grids are not flushed on the way.
				TabStrip.SelectedIndex = 0;
			}
		#endregion Public

		#region Protected
			protected override void Dispose(bool disposing)
			{
				// Check to see if Dispose has already been called.
				if(disposing)
				{
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
		#endregion Protected

		#region Result Area Changed
			public event System.EventHandler ResultAreaChanged
			{
				// Handlers live in a plain delegate field that OnSelectedResultAreaChanged
				// invokes.
				add { this._selectedResultAreaChanged += value; }
				remove { this._selectedResultAreaChanged -= value; }
			}

			protected virtual void OnSelectedResultAreaChanged(EventArgs e)
			{
				if (_selectedResultAreaChanged != null)
					_selectedResultAreaChanged(this, e);
			}
		#endregion Result Area Changed

		#region Properties
			public MotivationRecordSource WantAndDontHaveFilter
			{
				get { return this._wantHaveResultAreaItemCollection; }
			}
			
			public MotivationRecordSource TypedInformationForm
			{
				get { return this._dontWantHaveResultAreaItemCollection; }
			}

			public MotivationRecordSource WantAndHaveFilter
			{
				get { return this._wantDontHaveResultAreaItemCollection; }
			}
			
			public MotivationRecordSource DontWantAndDontHaveFilter
			{
				get { return this._dontWantDontHaveResultAreaItemCollection; }
			}
			
			public MotivationRecordSource PlainFilter
			{
				get { return this._blankResultAreaItemCollection; }
			}
			
			public MotivationRecordSource SecondaryFilter
			{
				get { return this._blankSubAreaItemCollection; }
			}

			public object SelectedResultAreaId
			{
				get { return this._selectedResultAreaId; }
			}
			
			public ResultArea SelectedResultArea
			{
				get { return this._selectedResultArea; }
			}

			protected override Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager
			{
				get { return this._toolbarsManager; }
			}

			protected override Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar
			{
				get { return this._statusBar; }
			}

			protected override ActiproSoftware.UIStudio.TabStrip.TabStrip TabStrip
			{
				get { return this._tabStrip; }
			}

			protected override int ApplicationFormId
			{
				get { return 110; }
			}

			protected override string ItemName
			{
				// An empty name makes the wizard's item captions read Go to Previous and Go to
				// Next followed by only a space.
				get { return "";}
			}
		#endregion Properties
		}
