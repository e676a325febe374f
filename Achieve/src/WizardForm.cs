using System;
using System.Text;

using ActiproSoftware.UIStudio.TabStrip;
using Infragistics.Win.UltraWinToolbars;

using Dalriza.Achieve.DGP;
using Dalriza.Achieve.Model;

		public partial class WizardForm : DocumentInformationForm
		{
			private static AttributeCommandRouter commandRouter;
			private static bool commandsInitialized;

			#region template protected override member functions

			#region Tier 2 template override member functions
		protected override bool RouteFormCommand(CommandInfo command, Dalriza.Command.CommandHandleCode how, object parms)
		{
			// The wizard's own command table gets the first chance at a command; only an unhandled
			// command falls through to the base form.
			bool ok = commandRouter.Handle(this, command, how, parms);

			// If not handled by the wizard commands, pass to the base.
			if (!ok)
				ok = base.RouteFormCommand(command, how, parms);

			return ok;
		}
		public override long GetCommandContextId()
		{
			// Context id for the command table; a subclass that needs its own context must
			// override this.
			return (long)Dalriza.Achieve.CommandContexts.WizardInformationForm;
		}

		#endregion Tier 2 template override member functions
			#endregion template protected override member functions

			#region template public constructors / deconstructors

			public WizardForm(
				DocumentModel mdi, 
				bool singleInstance) :
				base(mdi, singleInstance)
			{
				// Wizard forms never notify dependent forms on their own, whichever constructor builds them.
				DetailSyncEnabled(false);
			}

			public WizardForm(
				DocumentInformationForm initialForm,
				DocumentModel mdi,
				ProjectDataSet viewUsage,
				bool singleInstance) :
				base(initialForm, mdi, viewUsage, singleInstance)
			{
				// Same rule as the other constructor: wizard forms never notify dependent forms on their own.
				DetailSyncEnabled(false);
			}

			#endregion template public constructors / deconstructors

		#region Tier 3 protected member functions
			/// <summary>
			/// Move to the next page.
			/// </summary>
			public virtual void NextPage()
			{
				// What was typed in the page's grids is theirs before the page goes.
				FlushRecordGrids();
				NextTab(false);
			}

			/// <summary>
			/// Move to the previous page.
			/// </summary>
			public virtual void PreviousPage()
			{
				FlushRecordGrids();
				PreviousTab(false);
			}

			/// <summary>
			/// Move to the next item. If there are no more items in the page, go to the next one.
			/// </summary>
			public virtual void NextItem()
			{
				// Navigation works only when the active page is a WizardPage; any other page makes
				// this a no-op.
				WizardPage wizardPage = SelectedWizardPage;
				if (wizardPage != null)
				{
					// The page moves first; the form changes page only when the page is already on
					// its last item and a later tab exists.
					if (!wizardPage.NextItem() &&
						CanMoveToNextPage)
					{
						NextPage();
						// Re-read the selection because NextPage changed the active page.
						wizardPage = SelectedWizardPage;
						// A page entered going forward starts at its first item.
						if (wizardPage != null)
							wizardPage.MoveItemCounterToStart();
					}
				}
			}

			/// <summary>
			/// Move to the previous item. If there is no previous item in the page, go to the previous one.
			/// </summary>
			public virtual void PreviousItem()
			{
				// Mirror of NextItem: change page only when the current page cannot step back.
				WizardPage wizardPage = SelectedWizardPage;
				if (wizardPage != null)
				{
					if (!wizardPage.PreviousItem() &&
						CanMoveToPreviousPage)
					{
						// A page entered going backward starts at its last item, so stepping back
						// walks the items in reverse order.
						PreviousPage();
						wizardPage = SelectedWizardPage;
						if (wizardPage != null)
						{
							// Make sure we are at the end of the page
							wizardPage.MoveItemCounterToEnd();
						}
					}
				}
			}
			/// <summary>
			/// Adds the wizard menu into the form.
			/// </summary>
			/// <param name="positionIndex">The location index to insert the menu.</param>
			/// <param name="includeBasePage">Whether the base page inclusion of items is desired.</param>
			/// <param name="includeDetailPage">Whether to inlude the detail page.</param>
			protected virtual void AddWizardMenu(int positionIndex, bool includeBasePage, bool includeDetailPage)
			{
				// A form without a toolbars manager gets no wizard menu.
				UltraToolbarsManager toolbarsManager = ToolbarsManager;
				if (toolbarsManager == null)
					return;

				// Each tool is created only if missing, so calling this again adds no duplicate
				// tools.
				if (includeBasePage)
				{
					// First the base page menu
					if (!toolbarsManager.Tools.Exists("WizardInformationPreviousPage"))
					{
						ButtonTool buttonTool = new ButtonTool("WizardInformationPreviousPage");
						buttonTool.SharedProps.Caption = "Go to &Previous Page";
						buttonTool.SharedProps.Category = "Wizard";
						buttonTool.SharedProps.CustomizerCaption = "Previous Page";
						toolbarsManager.Tools.Add(buttonTool);
					}
					if (!toolbarsManager.Tools.Exists("WizardInformationNextPage"))
					{
						ButtonTool buttonTool = new ButtonTool("WizardInformationNextPage");
						buttonTool.SharedProps.Caption = "Go to &Next Page";
						buttonTool.SharedProps.Category = "Wizard";
						buttonTool.SharedProps.CustomizerCaption = "Next Page";
						toolbarsManager.Tools.Add(buttonTool);
					}
				}
				if (includeDetailPage)
				{
					// Now the detail page menu
					string itemName = ItemName;
					if (!toolbarsManager.Tools.Exists("WizardInformationPreviousItem"))
					{
						ButtonTool buttonTool = new ButtonTool("WizardInformationPreviousItem");
						buttonTool.SharedProps.Caption = "Go to Previous " + itemName;
						buttonTool.SharedProps.Category = "Wizard";
						buttonTool.SharedProps.CustomizerCaption = "Previous " + itemName;
						toolbarsManager.Tools.Add(buttonTool);
					}
					if (!toolbarsManager.Tools.Exists("WizardInformationNextItem"))
					{
						ButtonTool buttonTool = new ButtonTool("WizardInformationNextItem");
						buttonTool.SharedProps.Caption = "Go to Next " + itemName;
						buttonTool.SharedProps.Category = "Wizard";
						buttonTool.SharedProps.CustomizerCaption = "Next " + itemName;
						toolbarsManager.Tools.Add(buttonTool);
					}
				}

				// Create the pop-up menu
				if (!toolbarsManager.Tools.Exists("WizardMenu"))
				{
					PopupMenuTool popupTool = new PopupMenuTool("WizardMenu");
					popupTool.SharedProps.Caption = "&Wizard";
					popupTool.SharedProps.Category = "Wizard";
					popupTool.SharedProps.CustomizerCaption = "WizardMenu";
					toolbarsManager.Tools.Add(popupTool);
					if (includeBasePage)
					{
						popupTool.Tools.AddTool("WizardInformationPreviousPage");
						popupTool.Tools.AddTool("WizardInformationNextPage");
					}
					if (includeDetailPage)
					{
						popupTool.Tools.AddTool("WizardInformationPreviousItem");
						popupTool.Tools.AddTool("WizardInformationNextItem");
						// Draws a separator between the page pair and the item pair; this is set
						// only when the item tools were added.
						popupTool.Tools["WizardInformationPreviousItem"].InstanceProps.IsFirstInGroup = true;
					}
				}

				UltraToolbar toolbar;
				// Without a "MenuToolbar" the popup is registered but shown on no toolbar.
				if (toolbarsManager.Toolbars.Exists("MenuToolbar"))
				{
					toolbar = toolbarsManager.Toolbars["MenuToolbar"];
					if (!toolbar.Tools.Exists("WizardMenu"))
						toolbar.Tools.InsertTool(positionIndex, "WizardMenu");
				}
			}

			/// <summary>
			/// Adds a tool of the wizard's own, such as Goal Progress, at the end of the wizard menu.
			/// </summary>
			protected virtual void AddWizardMenuTool(string key, string caption)
			{
				UltraToolbarsManager toolbarsManager = ToolbarsManager;
				if (toolbarsManager == null || !toolbarsManager.Tools.Exists("WizardMenu"))
					return;
				if (!toolbarsManager.Tools.Exists(key))
				{
					ButtonTool buttonTool = new ButtonTool(key);
					buttonTool.SharedProps.Caption = caption;
					buttonTool.SharedProps.Category = "Wizard";
					buttonTool.SharedProps.CustomizerCaption = caption.Replace("&", "");
					toolbarsManager.Tools.Add(buttonTool);
				}
				PopupMenuTool popupTool = (PopupMenuTool)toolbarsManager.Tools["WizardMenu"];
				popupTool.Tools.AddTool(key);
				popupTool.Tools[key].InstanceProps.IsFirstInGroup = true;
			}

			[Command((long)Dalriza.Achieve.Commands.WizardInformationNextPage)]
			protected void OnNextPage(CommandInfo command)
			{
				NextPage();
			}

			[Command((long)Dalriza.Achieve.Commands.WizardInformationPreviousPage)]
			protected void OnPreviousPage(CommandInfo command)
			{
				PreviousPage();
			}

			[Command((long)Dalriza.Achieve.Commands.WizardInformationNextItem)]
			protected void OnNextItem(CommandInfo command)
			{
				NextItem();
			}

			[Command((long)Dalriza.Achieve.Commands.WizardInformationPreviousItem)]
			protected void OnPreviousItem(CommandInfo command)
			{
				PreviousItem();
			}

		#endregion Tier 3 protected member functions

			#region template public / internal properties

			public virtual bool CanMoveToNextPage
			{
				get
				{
					// True unless the last tab is selected; a form with no tab strip can never
					// move.
					return TabStrip != null && TabStrip.SelectedIndex < TabStrip.Pages.Count - 1;
				}
			}

			public virtual bool CanMoveToPreviousPage
			{
				get
				{
					return TabStrip != null && TabStrip.SelectedIndex > 0;
				}
			}

			public virtual bool CanMoveToNextItem
			{
				get
				{
					WizardPage wizardPage = SelectedWizardPage;
					// If the current page is not a WizardPage, then disable this.
					return wizardPage != null && (wizardPage.CanMoveToNextItem || CanMoveToNextPage);
				}
			}

			public virtual bool CanMoveToPreviousItem
			{
				get
				{
					WizardPage wizardPage = SelectedWizardPage;
					// If the current page is not a WizardPage, then disable this.
					return wizardPage != null && (wizardPage.CanMoveToPreviousItem || CanMoveToPreviousPage);
				}
			}

			protected virtual WizardPage SelectedWizardPage
			{
				get
				{
					// Null when the active page is not a WizardPage, which disables all item
					// navigation.
					return this.ActiveFormPage as WizardPage;
				}
			}

			protected virtual string ItemName
			{
				get
				{
					return "Item";
				}
			}

			protected virtual string SubItemName
			{
				get
				{
					return "Subitem";
				}
			}

			#endregion template public / internal properties

			#region nested class

			/// <summary>
			/// This is a page in the Wizard.
			/// </summary>
			public partial class WizardPage : DetailRecordController
			{
			/// <summary>
			/// Zero-based index into ItemCollection; CurrentItemNumber clamps it to the
			/// collection's range.
			/// </summary>
			private int itemCounter;
			private System.Collections.IList itemCollection;
			private System.Collections.Specialized.StringCollection itemIsLabels;
			private System.Windows.Forms.Control itemLabel;
			private System.Windows.Forms.Control previousItemButton;
			private System.Windows.Forms.Control nextItemButton;

			#region template public constructors / deconstructors

				/// <summary>
				/// Form constructor.
				/// </summary>
			public WizardPage()
			{
			}

			#endregion template public constructors / deconstructors

			#region template public member functions

				/// <summary>
				/// Move to the next item. If there are no more items in the page, go to the next one.
				/// </summary>
				public virtual bool NextItem()
				{
					// Returns false at the last item so the form can move on to the next page.
					if (ItemCollection != null && CanMoveToNextItem)
					{
						// Save the current item info.
						SaveItemInfo();
						// Clamp keeps the counter a valid index, e.g. with 3 items it stops at 2.
						itemCounter = Math.Min(itemCounter + 1, ItemCollection.Count - 1);
						UpdateItemInfo();
						return true;
					}
					return false;
				}

				/// <summary>
				/// Move to the previous item. If there is no previous item in the page, go to the previous one.
				/// </summary>
				public virtual bool PreviousItem()
				{
					if (ItemCollection != null && CanMoveToPreviousItem)
					{
						SaveItemInfo();
						// Clamp keeps the counter from dropping below 0.
						itemCounter = Math.Max(0, itemCounter - 1);
						UpdateItemInfo();
						return true;
					}
					return false;
				}

				public virtual void SetPageToolbarItemName(string name)
				{
					// This cast throws if the owning form is not a WizardForm.
					WizardForm informationForm = (WizardForm)this.InformationForm;
					UltraToolbarsManager toolbarsManager = informationForm == null ? null : informationForm.ToolbarsManager;
					if (toolbarsManager == null)
						return;

					// Update the toolbar text according the current name
					if (toolbarsManager.Tools.Exists("WizardInformationPreviousItem"))
					{
						toolbarsManager.Tools["WizardInformationPreviousItem"].SharedProps.Caption = "Go to Previous " + name;
						toolbarsManager.Tools["WizardInformationPreviousItem"].SharedProps.CustomizerCaption = "Previous " + name;
					}
					if (toolbarsManager.Tools.Exists("WizardInformationNextItem"))
					{
						toolbarsManager.Tools["WizardInformationNextItem"].SharedProps.Caption = "Go to Next " + name;
						toolbarsManager.Tools["WizardInformationNextItem"].SharedProps.CustomizerCaption = "Next " + name;
					}
				}

				public virtual void ResetPageToolbarItemName()
				{
					WizardForm wizard = (WizardForm)this.InformationForm;
					this.SetPageToolbarItemName(wizard.ItemName);
				}

				public virtual void MoveItemCounterToStart()
				{
					// Save before the counter moves, so the data shown is stored against the item
					// it belongs to.
					SaveItemInfo();
					itemCounter = 0;
					UpdateItemInfo();
				}

				public virtual void MoveItemCounterToEnd()
				{
					if (ItemCollection != null)
					{
						// An empty collection gives index 0, not -1.
						int newItem = Math.Max(0, ItemCollection.Count - 1);
						SaveItemInfo();
						itemCounter = newItem;
						UpdateItemInfo();
					}
					else
						MoveItemCounterToStart();
				}

			#endregion template public member functions

			#region template protected properties

				protected override void OnEnter(EventArgs e)
				{
					base.OnEnter(e);

					// Update the toolbar text according the current item name
					SetPageToolbarItemName(ToolbarItemName);
				}

			#endregion template protected properties

			#region Tier 4 protected renamed template non-virtual member functions

				protected virtual void RegisterPreviousNextItemButtons(System.Windows.Forms.Control previousItem, System.Windows.Forms.Control nextItem)
				{
					// Unhook the old buttons first so a button registered twice does not fire its
					// handler twice.
					if (previousItemButton != null)
						previousItemButton.Click -= new EventHandler(previousItemButton_Click);
					if (nextItemButton != null)
						nextItemButton.Click -= new EventHandler(nextItemButton_Click);
					previousItemButton = previousItem;
					nextItemButton = nextItem;
					if (previousItemButton != null)
						previousItemButton.Click += new EventHandler(previousItemButton_Click);
					if (nextItemButton != null)
						nextItemButton.Click += new EventHandler(nextItemButton_Click);
				}

				/// <summary>
				/// Empty hook; pages that edit per-item data override it to store that data before
				/// the counter changes.
				/// </summary>
				protected virtual void SaveItemInfo()
				{
				}

				protected virtual void UpdateItemInfo()
				{
					// The label shows the text stored for the current index and needs at least one
					// entry.
					if (itemIsLabels != null && itemIsLabels.Count > 0 && itemLabel != null)
						itemLabel.Text = itemIsLabels[itemCounter];

					// Make sure we have a collection to work with
					if (ItemCollection != null)
					{
						// Enable the navigation buttons
						if (nextItemButton != null)
						{
							// The buttons follow the page's own bounds only, not the form's
							// ability to change page.
							if (CanMoveToNextItem)
								nextItemButton.Enabled = true;
							else
								nextItemButton.Enabled = false;
						}
						if (previousItemButton != null)
						{
							if (CanMoveToPreviousItem)
								previousItemButton.Enabled = true;
							else
								previousItemButton.Enabled = false;
						}
					}
				}

			#endregion Tier 4 protected renamed template non-virtual member functions

				#region Tier 7 protected renamed template non-virtual properties

				public virtual bool CanMoveToNextItem
				{
					get
					{
						// False on an empty collection, since Count - 1 is then -1.
						return ItemCollection != null && itemCounter < ItemCollection.Count - 1;
					}
				}

				public virtual bool CanMoveToPreviousItem
				{
					get
					{
						return ItemCollection != null && itemCounter > 0;
					}
				}

				protected virtual int CurrentItemNumber
				{
					get
					{
						if (ItemCollection != null)
							itemCounter = Math.Max(0, Math.Min(itemCounter, ItemCollection.Count - 1));
						return itemCounter;
					}
					set
					{
						if (ItemCollection != null)
							value = Math.Max(0, Math.Min(value, ItemCollection.Count - 1));
						// Save only when the index really changes; the display is refreshed either
						// way.
						if (itemCounter != value)
							SaveItemInfo();
						itemCounter = value;
						UpdateItemInfo();
					}
				}

				/// <summary>
				/// Obtains the item name that is used in the toolbar as a starting point. Various labels
				/// use this to initialize their text.
				/// </summary>
				/// <summary>
				/// The items the page steps through; null when the page has none.
				/// </summary>
				protected System.Collections.IList ItemCollection
				{
					get { return itemCollection; }
				}

				protected System.Collections.IList GetItemList()
				{
					return itemCollection;
				}

				protected void SetItemList(System.Collections.IList items)
				{
					itemCollection = items;
				}

				protected virtual string ToolbarItemName
				{
					get
					{
						return ((WizardForm)this.InformationForm).ItemName;
					}
				}
				
				#endregion Tier 7 protected renamed template non-virtual properties

			private void previousItemButton_Click(object sender, EventArgs e)
			{
				PreviousItem();
			}

			private void nextItemButton_Click(object sender, EventArgs e)
			{
				NextItem();
			}
		}

			#endregion nested class

		#region template internal static functions

			static WizardForm()
			{
				commandRouter = new AttributeCommandRouter(typeof (WizardForm), null, null);
				commandsInitialized = false;
			}

		#endregion template internal static functions
		}
