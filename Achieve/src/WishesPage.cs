/*
 * Page that shows the wishes of one result area in a grid, beside a combo box for choosing the
 * area. Subclasses choose, through WishCollection, which filtered collection the grid binds to.
 * Choosing an area in the combo calls the form's FilterOnResultAreaId, whose change event comes
 * back to SelectedResultAreaChanged. The _settingResultArea flag keeps that echo from filtering a
 * second time.
 */
using System;
using Dalriza;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

		public partial class WishesPage : ResultAreaForm.ResultAreaPage
		{
			/// <summary>
			/// True only while SelectedResultAreaChanged moves the combo, so the combo handler
			/// ignores that change.
			/// </summary>
			private bool _settingResultArea;
			private string _wishesGridTitle;

		#region Constructors
			public WishesPage()
			{
				InitializeComponent();
			}
		#endregion Constructors

		#region Protected
			protected override void InitializeControls()
			{
				base.InitializeControls();

				// A null WishesGridTitle concatenates as empty, which leaves the grid text,
				// caption and hint unchanged.
				this.wishesGrid.Text = WishesGridTitle + this.wishesGrid.Text;
				this.wishesGrid.SetCaption(WishesGridTitle + this.wishesGrid.GetCaption());
				this.wishesGrid.SetHintText(WishesGridTitle + this.wishesGrid.GetHintText());
				RegisterRecordGrid(this.wishesGrid);
				this.DetailSyncEnabled.RegisterNonModifyControl(this.wResultAreaCombo);
				this.DetailSyncEnabled.RegisterNonModifyControl(this.wResultAreaDescriptionText);
				this.DetailSyncEnabled.RegisterNonModifyControl(this.wQuestionText);

				RegisterQuestionManager(QuestionManager, this.wQuestionText, null, null);
			}

			protected override void LoadData(bool all)
			{
				base.LoadData(all);

				// Load the Result Area combobox.
				RecordSet ResultAreaCollection = new RecordSet(this.MainDatabaseConnection(), null);
				ResultAreaCollection.AddSort(StringDecoder.Decode("ᒷᓊᓖᓎ"), true);
				ResultAreaCollection.Refresh();
				this.wResultAreaCombo.Items.Clear();
				ComboLoader.FillRecords(this.wResultAreaCombo, ResultAreaCollection, StringDecoder.Decode("ᒷᓊᓖᓎ"));
				// A valid current selection wins; otherwise the first combo item is chosen. An
				// empty combo leaves nothing selected and no filtering done.
				if (DataRecord.IsValidId(DetailSyncEnabled.SelectedResultAreaId))
					this.wResultAreaCombo.SelectMatchingItem(DetailSyncEnabled.SelectedResultAreaId, 0);
				else
				{
					// Select the first result area by default
					if (this.wResultAreaCombo.Items.Count > 0)
					{
						this.wResultAreaCombo.SelectedIndex = 0;
					}
				}
				// Filtering here raises ResultAreaChanged, so SelectedResultAreaChanged runs on
				// the pages before the description below is set.
				if (this.wResultAreaCombo.SelectedItem != null)
					DetailSyncEnabled.FilterOnResultAreaId(this.wResultAreaCombo.SelectedItem.DataValue);

				// Load the Result Description text.
				if (DetailSyncEnabled.SelectedResultArea != null)
					this.wResultAreaDescriptionText.Text = DetailSyncEnabled.SelectedResultArea.Description;

				if (all)
				{
					// Load the Wish grid.
					this.wishesGrid.SetDataSource(this.WishCollection);
					this.wishesGrid.ApplyGridLayout(this.CurrentDocument().GetGridLayout(5000L));
				}
			}

			protected override void SaveData()
			{
				base.SaveData();

				this.wishesGrid.UpdateData();
			}

            protected override bool ValidateData()
            {	// Verify that the current page validates.
                if (!base.ValidateData())
                    return false;

                return true;
            }

			protected override void SelectedResultAreaChanged()
			{
				// Always return to the first item when the result area changes
				this.CurrentItemNumber = 0;
				// The last area's row, now hidden, is no sibling for the next Insert.
				this.wishesGrid.ActiveRow = null;

				// Load the Result Area Description text.
				if (DetailSyncEnabled.SelectedResultArea != null)
					this.wResultAreaDescriptionText.Text = DetailSyncEnabled.SelectedResultArea.Description;

				// Select the proper result area in the wResultAreaCombo, without messing with the Wish filtering
				_settingResultArea = true;
				// The finally clears the flag even if selecting the item throws, so later combo
				// changes are not ignored for good.
				try
				{
					this.wResultAreaCombo.SelectMatchingItem(DetailSyncEnabled.SelectedResultAreaId, 0);
				}
				finally
				{
					_settingResultArea = false;
				}
				// Refreshes the labels and navigation buttons once more, after the combo shows the
				// new area.
				this.UpdateItemInfo();
			}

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

            protected virtual MotivationRecordSource WishCollection
            {
				get { return null; }
            }

			protected virtual string WishesGridTitle
			{
				get { return _wishesGridTitle; }
				set { _wishesGridTitle = value; }
			}
		#endregion Protected

		#region EventHandlers
			private void wResultAreaCombo_SelectedIndexChanged(object sender, EventArgs e)
			{
				// The cast reads DetailRecordController's own DetailSyncEnabled member, which this
				// class hides behind the property that returns the form. The handler also does
				// nothing during data updates or while _settingResultArea is set.
				if (((DetailRecordController)this).DetailSyncEnabled || IsDataUpdating || _settingResultArea)
					return;
				if (this.wResultAreaCombo.SelectedItem != null)
					DetailSyncEnabled.FilterOnResultAreaId(this.wResultAreaCombo.SelectedItem.DataValue);
			}
		#endregion EventHandlers
		}
