/*
 * A document view form that shows a record grid filling its client area, a main menu bar, a hidden
 * context-menu toolbar and a left-docked pane holding an explorer bar panel. The model's
 * CmplDocAutoHidden setting ties the pane's state across sessions: ActivateChart sets it true, the
 * PaneHidden handler sets it false, and the constructor reads it to decide whether to show the
 * pane. The docking layout is saved into the view container data under a fixed key and applied
 * again once that data has been loaded. Find requests reach the grid through ShowFindObject.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;

public class MainWindow : ViewContainerForm, IFindObjectDisplay {
	private System.ComponentModel.IContainer components;
	/// <summary>
	/// Created in InitializeComponent with the components container, so Dispose releases it; the
	/// constructor registers it with the base after that call.
	/// </summary>
	private UltraToolbarsManager _toolbarsManager;
	private UltraToolbarsDockArea leftDockArea;
	private UltraToolbarsDockArea rightDockArea;
	private UltraToolbarsDockArea topDockArea;
	private UltraToolbarsDockArea bottomDockArea;
	/// <summary>
	/// Owns the single dock area, which holds the explorer bar pane; layout saving, layout loading,
	/// pane lookup and the PaneHidden event all go through this manager.
	/// </summary>
	private UltraDockManager _dockArea;
	private UnpinnedTabArea _unpinnedTabAreaLeft;
	private UnpinnedTabArea _unpinnedTabAreaRight;
	private UnpinnedTabArea _unpinnedTabAreaTop;
	private UnpinnedTabArea _unpinnedTabAreaBottom;
	private AutoHideControl _autoHideControl;
	private ExplorerBarPanel _explorerBarPanel;
	private WindowDockingArea dockableWindowYearPlan;
	private DockableWindow _taskListYearDockableWindow;
	/// <summary>
	/// Set only by CreateChildView and stays null until then.
	/// </summary>
	private RecordGridView _taskListVw;

	#region Constructor
	/// <summary>
	/// Constructs a new view object.
	/// </summary>
	/// <param name="editor">Model object providing Controller functionality</param>
	/// <param name="isInDialog">Indicates whether the new view should be created within a dialog</param>
	public MainWindow(DocumentModel editor, bool isInDialog)
		: base(editor, isInDialog) {
		// This must run before the next line, because _toolbarsManager is still null until
		// InitializeComponent creates it.
		InitializeComponent(); // Create and initialize the controls
		this.RegisterToolbarsManager(this._toolbarsManager); // Register toolbar managers

		// The pane is opened at construction only when a model exists and its setting is true; a
		// null editor leaves the pane as the designer laid it out.
		if (editor != null && editor.Settings.CmplDocAutoHidden) {
			DockPaneHelper.ShowPane(
				this._dockArea,
				_explorerBarPanel, true, true);
		}
	} // End of constructor

        /// <summary>
        /// Determines whether the specified object provides functionality 
        /// for displaying itself on the current view.
        /// </summary>
        /// <param name="obj">Object that should be displayed on the current view.</param>
        /// <returns>True if <paramref name="obj"/> can be displayed on the current view,
        /// false otherwise.</returns>
        public bool ShowFindObject(Object obj)
        {
            // Only records can be shown; any other type, or null, returns false without
            // touching the grid.
            DataRecord findObjProvider = obj as DataRecord;
            if ( findObjProvider != null)
            {
                // The result is whatever the grid reports for activating the row, so a record that
                // is not in the grid can still produce false.
                return _taskListVw.ActivateRecordRow(findObjProvider);
            }
            return false;
        }

        /// <summary>
        /// Brings the explorer bar pane into view and records this in the settings; nothing happens
        /// if the dock manager has no pane for the panel.
        /// </summary>
        public void ActivateChart()
        {
            // A null result means the dock manager has no pane for the panel, and the method then
            // changes nothing.
            DockablePaneBase pane =
                _dockArea.PaneFromControl(this._explorerBarPanel);

            if (pane != null)
            {
               // The setting is written only when a model is present; the pane is shown either
               // way.
               if (this.Model != null)
               {
                   this.Model.Settings.CmplDocAutoHidden = true;
               }
               
               DockPaneHelper.ShowPane(this._dockArea,
                   this._explorerBarPanel,
                   true,
                   true);
            }
        }


        #endregion // Constructor
        /// <summary>
        /// Stores the docking layout in the view container data before
		/// the container layout is returned.
		/// </summary>
		/// <returns>Container layout information.</returns>
		public override ContainerRecord GetContainerLayoutData() {
            // The docking layout is written into the container data before the base builds the
            // layout, so the base result includes it.
            if (this.ViewContainerData != null) {
                // Save dockings
                this.ViewContainerData.SetProperty(
                    StringDecoder.Decode("ᒭᓘᓌᓔᒶᓊᓗᓊᓐᓎᓛᒵᓊᓢᓘᓞᓝᒭᓊᓝᓊ"),
                    DockPaneHelper.SaveLayout(_dockArea));
            }

			// The base builds the returned layout from ViewContainerData, which already holds the
			// docking entry.
			return base.GetContainerLayoutData(); // Return the current layout
		} // End of GetContainerLayoutData method

        /// <summary>
        /// This method is called after the loading of view container data has been completed.
        /// </summary>
        /// <param name="loadingSucceeded">Indicates whether the container data have been succesfully loaded before
        /// this method was called.</param>
        protected override void OnViewContainerDataLoaded(bool loadingSucceeded)
        {
            // The base runs first so that ViewContainerData is in place before it is read below.
            base.OnViewContainerDataLoaded(loadingSucceeded);

            // The layout is applied only when loading succeeded and a layout entry exists, so a
            // view with no saved layout keeps the designer docking.
            if (loadingSucceeded && this.ViewContainerData != null)
            {
                // This key must match the one written in GetContainerLayoutData; if either
                // changes, saved layouts stop being restored.
                string rawData = ViewContainerData.HasProperty(StringDecoder.Decode("ᒭᓘᓌᓔᒶᓊᓗᓊᓐᓎᓛᒵᓊᓢᓘᓞᓝᒭᓊᓝᓊ"))
                    ? this.ViewContainerData.GetProperty(StringDecoder.Decode("ᒭᓘᓌᓔᒶᓊᓗᓊᓐᓎᓛᒵᓊᓢᓘᓞᓝᒭᓊᓝᓊ")) as string
                    : null;
                // Only load dockings if docking data present
                if (rawData != null)
                {
                    // rawData is null when the entry is missing or is not a string, so either case
                    // skips the load.
                    DockPaneHelper.LoadLayout(_dockArea, rawData);
                }
            }
        }

        /// <summary>
        /// The grid is kept in a field so that ShowFindObject, OnActivated and View can reach it;
        /// until this runs those members see null.
        /// </summary>
        protected override ChildViewBase CreateChildView(DocumentModel editor) {
			this._taskListVw = new RecordGridView(editor);
			// Parenting and Fill docking make the grid take up the form's client area that the
			// docked bars and the pane leave free.
			this._taskListVw.Parent = this;
			this._taskListVw.Dock = System.Windows.Forms.DockStyle.Fill;
			return this._taskListVw;
		} // End of CreateChildView method

        /// <summary>
        /// Each time the form is activated, keyboard focus moves to the grid, unless focus is
        /// already on the grid or one of its children.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (this._taskListVw != null &&
                !this._taskListVw.ContainsFocus)
            {
                this._taskListVw.Focus();
            }
        }

		protected override void Dispose(bool disposing) {
			// Only the components container is released here; the controls added to Controls are
			// left to the base Dispose.
			if (disposing) {
				if (this.components != null) {
					this.components.Dispose();
				}
			}

			base.Dispose(disposing);
		} // End of Dispose method

        #region Model - View - Editor integration functionality
		/// <summary>
		/// Gets an integer value designating the container type of this view
		/// when it is loaded using the view container mechanism.
		/// </summary>
		public override Object ModelViewContainerId {
			get {
				// This fixed id identifies the container type when the view is reloaded, so it
				// must not change while saved containers use it.
				return (int)DocumentViewContainerId.MasterOutline;
            }
		}

        /// <summary>
        /// Exposes the same grid instance that CreateChildView stored, or null before that method
        /// runs.
        /// </summary>
        public RecordGridView View { 
            get {
                return this._taskListVw;
            }
        }
			#endregion // Model - View - Editor integration functionality

        /// <summary>
        /// Builds the toolbars and the docking pane. Layout is suspended and the managers are
        /// wrapped in BeginInit/EndInit so the settings are applied together. The explorer panel
        /// sits inside _taskListYearDockableWindow, and the dockable control pane in the one left
        /// dock area also points at it. This is the pane that the settings flag and the saved
        /// layout refer to. The method also subscribes _dockArea_PaneHidden.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ"));
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒿᓒᓎᓠᒶᓎᓗᓞ"));
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒶᓊᓒᓗᒶᓎᓗᓞ"));
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞᓜ"));
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒰᓛᓒᓍᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"));
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒿᓒᓎᓠᒶᓎᓗᓞ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᓃᓘᓘᓖᒲᓗ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᓃᓘᓘᓖᒸᓞᓝ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒬᓕᓎᓊᓛᓃᓘᓘᓖ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒿᓒᓎᓠᒬᓘᓖᓖᓊᓗᓍᓜᒹᓊᓗᓎ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᓃᓘᓘᓖᒲᓗ"));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᓃᓘᓘᓖᒸᓞᓝ"));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒬᓕᓎᓊᓛᓃᓘᓘᓖ"));
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒽᓊᓜᓔᓜ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒬᓘᓖᓙᓕᓎᓝᓎ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒻᓎᓌᓘᓛᓍᓀᓘᓛᓔᒮᓡᓙᓎᓗᓜᓎᓜ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒶᓘᓟᓎᒲᓝᓎᓖ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒬᓘᓗᓟᓎᓛᓝᒽᓘᒰᓘᓊᓕ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒬᓘᓗᓟᓎᓛᓝᒽᓘᒹᓛᓘᓓᓎᓌᓝ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒬᓘᓗᓟᓎᓛᓝᒽᓘᒽᓊᓜᓔ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒲᓝᓎᓖ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒮᓖᓊᓒᓕ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒪᓝᓝᓊᓌᓑᓖᓎᓗᓝᓜ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒬᓘᓖᓙᓕᓎᓝᓎ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒻᓎᓌᓘᓛᓍᓀᓘᓛᓔᒮᓡᓙᓎᓗᓜᓎᓜ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒬᓘᓗᓟᓎᓛᓝᒽᓘᒹᓛᓘᓓᓎᓌᓝ"));
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒬᓘᓗᓟᓎᓛᓝᒽᓘᒽᓊᓜᓔ"));
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒲᓝᓎᓖ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒮᓖᓊᓒᓕ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒪᓝᓝᓊᓌᓑᓖᓎᓗᓝᓜ"));
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒰᓛᓒᓍᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒲᓝᓎᓖ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒬᓁᓈᓈᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒬᓘᓖᓙᓕᓎᓝᓎ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒬᓁᓈᓈᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒻᓎᓌᓘᓛᓍᓀᓘᓛᓔᒮᓡᓙᓎᓗᓜᓎᓜ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒬᓁᓈᓈᒪᓌᓝᓒᓘᓗᓜᒼᓌᓑᓎᓍᓞᓕᓎᒫᓕᓘᓌᓔ"));
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒰᓛᓒᓍᒬᓘᓗᓝᓎᓡᓝᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᓃᓘᓘᓖᒲᓗ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᓃᓘᓘᓖᒸᓞᓝ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒬᓕᓎᓊᓛᓃᓘᓘᓖ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒬᓁᓈᓈᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒬᓘᓖᓙᓕᓎᓝᓎ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒬᓁᓈᓈᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒻᓎᓌᓘᓛᓍᓀᓘᓛᓔᒮᓡᓙᓎᓗᓜᓎᓜ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒬᓁᓈᓈᒪᓌᓝᓒᓘᓗᓜᒼᓌᓑᓎᓍᓞᓕᓎᒫᓕᓘᓌᓔ"));
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒰᓛᓒᓍᒬᓘᓗᓝᓎᓡᓝᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒬᓘᓗᓟᓎᓛᓝᒽᓘᒹᓛᓘᓓᓎᓌᓝ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒬᓘᓗᓟᓎᓛᓝᒽᓘᒽᓊᓜᓔ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒬᓘᓗᓟᓎᓛᓝᒽᓘᒰᓘᓊᓕ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒮᓖᓊᓒᓕ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒪᓝᓝᓊᓌᓑᓖᓎᓗᓝᓜ"));
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒶᓊᓒᓗᒶᓎᓗᓞ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒸᒵᓈᓈᒿᓒᓎᓠᓃᓘᓘᓖᒲᓗ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒸᒵᓈᓈᒿᓒᓎᓠᓃᓘᓘᓖᒸᓞᓝ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒸᒵᓈᓈᒿᓒᓎᓠᒬᓕᓎᓊᓛᓃᓘᓘᓖ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool43 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᓃᓘᓘᓖᒽᓘᒲᓝᓎᓖ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool44 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒶᓘᓟᓎᒲᓝᓎᓖ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool45 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒸᒵᓈᓈᒿᓒᓎᓠᓃᓘᓘᓖᒲᓗ"));
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool46 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒸᒵᓈᓈᒿᓒᓎᓠᓃᓘᓘᓖᒸᓞᓝ"));
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool47 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒸᒵᓈᓈᒿᓒᓎᓠᒬᓕᓎᓊᓛᓃᓘᓘᓖ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool48 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒬᓘᓗᓟᓎᓛᓝᒽᓘᒰᓘᓊᓕ"));
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool49 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᓃᓘᓘᓖᒽᓘᒲᓝᓎᓖ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool50 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒽᓊᓜᓔᓜ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool51 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒿᓒᓎᓠᒬᓘᓖᓖᓊᓗᓍᓜᒹᓊᓗᓎ"));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool52 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒪᓌᓝᓒᓘᓗᓜᒶᓘᓟᓎᒲᓝᓎᓖ"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid(StringDecoder.Decode("ᒢᓊᒛᒟᒛᒢᒡᒟᒖᒠᒠᒙᒟᒖᒝᒡᓌᒝᒖᒡᒛᒜᒝᒖᒞᒠᒟᓏᒞᓍᒡᒝᒡᒠᒡᒟ")));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid(StringDecoder.Decode("ᒡᒢᓍᒜᒠᒝᒡᒜᒖᒚᒚᓋᒡᒖᒝᓌᓍᒡᒖᒡᓏᒚᓎᒖᓏᒝᒛᓋᓎᓍᓋᓏᓎᓏᒡᓌ")), new System.Guid(StringDecoder.Decode("ᒙᒙᒙᒙᒙᒙᒙᒙᒖᒙᒙᒙᒙᒖᒙᒙᒙᒙᒖᒙᒙᒙᒙᒖᒙᒙᒙᒙᒙᒙᒙᒙᒙᒙᒙᒙ")), -1, new System.Guid(StringDecoder.Decode("ᒢᓊᒛᒟᒛᒢᒡᒟᒖᒠᒠᒙᒟᒖᒝᒡᓌᒝᒖᒡᒛᒜᒝᒖᒞᒠᒟᓏᒞᓍᒡᒝᒡᒠᒡᒟ")), -1);
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            this._explorerBarPanel = new ExplorerBarPanel();
            this._toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.leftDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.rightDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.topDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.bottomDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._dockArea = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._unpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._unpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._unpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._unpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._autoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.dockableWindowYearPlan = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this._taskListYearDockableWindow = new Infragistics.Win.UltraWinDock.DockableWindow();
            ((System.ComponentModel.ISupportInitialize)(this._toolbarsManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dockArea)).BeginInit();
            this.dockableWindowYearPlan.SuspendLayout();
            this._taskListYearDockableWindow.SuspendLayout();
            this.SuspendLayout();
            // 
            // _explorerBarPanel
            // 
            this._explorerBarPanel.Location = new System.Drawing.Point(0, 18);
            this._explorerBarPanel.Name = StringDecoder.Decode("ᓖᒸᓞᓝᓕᓒᓗᓎᒬᓘᓖᓖᓊᓗᓍᓜᒹᓊᓗᓎᓕ");
            this._explorerBarPanel.Size = new System.Drawing.Size(176, 528);
            this._explorerBarPanel.TabIndex = 0;
            // 
            // _toolbarsManager
            // 
            this._toolbarsManager.DesignerFlags = 1;
            this._toolbarsManager.DockWithinContainer = this;
            this._toolbarsManager.DockWithinContainerBaseType = typeof(ViewContainerForm);
            this._toolbarsManager.ShowFullMenusDelay = 500;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.IsMainMenuBar = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            popupMenuTool2,
            popupMenuTool3});
            ultraToolbar1.Text = StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ");
            ultraToolbar2.DockedColumn = 0;
            ultraToolbar2.DockedRow = 1;
            ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool4});
            ultraToolbar2.ShowInToolbarList = false;
            ultraToolbar2.Text = StringDecoder.Decode("ᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞᓜ");
            ultraToolbar2.Visible = false;
            this._toolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2});
            popupMenuTool5.SharedProps.Caption = StringDecoder.Decode("ᒏᒿᓒᓎᓠ");
            popupMenuTool5.SharedProps.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
            popupMenuTool5.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒶᓎᓗᓞ");
            buttonTool1.InstanceProps.IsFirstInGroup = true;
            buttonTool4.InstanceProps.IsFirstInGroup = true;
            popupMenuTool5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4});
            appearance1.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒚᒗᒲᓖᓊᓐᓎ"));
            buttonTool5.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonTool5.SharedProps.Caption = StringDecoder.Decode("ᓃᓘᓘᓖᒉᒏᒲᓗ");
            buttonTool5.SharedProps.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
            buttonTool5.SharedProps.CustomizerCaption = StringDecoder.Decode("ᓃᓘᓘᓖᒉᒲᓗ");
            buttonTool5.SharedProps.MergeOrder = 120;
            appearance2.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒛᒗᒲᓖᓊᓐᓎ"));
            buttonTool6.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool6.SharedProps.Caption = StringDecoder.Decode("ᓃᓘᓘᓖᒉᒏᒸᓞᓝ");
            buttonTool6.SharedProps.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
            buttonTool6.SharedProps.CustomizerCaption = StringDecoder.Decode("ᓃᓘᓘᓖᒉᒸᓞᓝ");
            buttonTool6.SharedProps.MergeOrder = 120;
            buttonTool7.SharedProps.Caption = StringDecoder.Decode("ᒬᒏᓕᓎᓊᓛᒉᓃᓘᓘᓖ");
            buttonTool7.SharedProps.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
            buttonTool7.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒬᓕᓎᓊᓛᒉᓃᓘᓘᓖ");
            buttonTool7.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            buttonTool7.SharedProps.MergeOrder = 120;
            popupMenuTool6.SharedProps.Caption = StringDecoder.Decode("ᒏᒪᓌᓝᓒᓘᓗᓜ");
            popupMenuTool6.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
            popupMenuTool6.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒉᒶᓎᓗᓞ");
            buttonTool12.InstanceProps.IsFirstInGroup = true;
            buttonTool15.InstanceProps.IsFirstInGroup = true;
            popupMenuTool6.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11,
            buttonTool12,
            buttonTool13,
            buttonTool14,
            buttonTool15,
            buttonTool16,
            buttonTool17});
            buttonTool18.SharedProps.Caption = StringDecoder.Decode("ᒏᒬᓘᓖᓙᓕᓎᓝᓎᒉᒲᓝᓎᓖᒑᓜᒒᒗᒗᒗ");
            buttonTool18.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
            buttonTool18.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒬᓘᓖᓙᓕᓎᓝᓎᒉᒸᓞᓝᓕᓒᓗᓎᒉᒲᓝᓎᓖᒑᓜᒒ");
            buttonTool18.SharedProps.MergeOrder = 5;
            buttonTool19.SharedProps.Caption = StringDecoder.Decode("ᒻᓎᓌᓘᓛᓍᒉᒏᓀᓘᓛᓔᒘᒮᓡᓙᓎᓗᓜᓎᓜ");
            buttonTool19.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
            buttonTool19.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒉᒻᓎᓌᓘᓛᓍᒉᓀᓘᓛᓔᒘᒮᓡᓙᓎᓗᓜᓎᓜ");
            buttonTool19.SharedProps.MergeOrder = 5;
            appearance3.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒜᒗᒲᓖᓊᓐᓎ"));
            buttonTool20.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonTool20.SharedProps.Caption = StringDecoder.Decode("ᒬᓘᓗᓟᓎᓛᓝᒉᓒᓗᓝᓘᒉᒏᒹᓛᓘᓓᓎᓌᓝ");
            buttonTool20.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
            buttonTool20.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒬᓘᓗᓟᓎᓛᓝᒉᓒᓗᓝᓘᒉᒹᓛᓘᓓᓎᓌᓝ");
            buttonTool20.SharedProps.MergeOrder = 5;
            appearance4.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒝᒗᒲᓖᓊᓐᓎ"));
            buttonTool21.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool21.SharedProps.Caption = StringDecoder.Decode("ᒬᓘᓗᓟᓎᓛᓝᒉᓒᓗᓝᓘᒉᒏᒽᓊᓜᓔ");
            buttonTool21.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
            buttonTool21.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒬᓘᓗᓟᓎᓛᓝᒉᓒᓗᓝᓘᒉᒽᓊᓜᓔ");
            buttonTool21.SharedProps.MergeOrder = 5;
            buttonTool22.SharedProps.Caption = StringDecoder.Decode("ᒏᒿᓒᓎᓠᒉᓍᓎᓝᓊᓒᓕᓜ");
            buttonTool22.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
            buttonTool22.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒉᒲᓝᓎᓖᒉᒭᓎᓝᓊᓒᓕᓜ");
            buttonTool22.SharedProps.MergeOrder = 4;
            buttonTool23.SharedProps.Caption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒏᒮᓖᓊᓒᓕᒗᒗᒗ");
            buttonTool23.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
            buttonTool23.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒉᒿᓒᓎᓠᒉᒮᓖᓊᓒᓕ");
            buttonTool23.SharedProps.MergeOrder = 5;
            buttonTool24.SharedProps.Caption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒏᒪᓝᓝᓊᓌᓑᓖᓎᓗᓝᓜᒗᒗᒗ");
            buttonTool24.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
            buttonTool24.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒉᒿᓒᓎᓠᒉᒪᓝᓝᓊᓌᓑᓖᓎᓗᓝᓜ");
            buttonTool24.SharedProps.MergeOrder = 5;
            popupMenuTool7.SharedProps.Caption = StringDecoder.Decode("ᒰᓛᓒᓍᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ");
            popupMenuTool7.SharedProps.ShowInCustomizer = false;
            buttonTool25.InstanceProps.IsFirstInGroup = true;
            popupMenuTool8.InstanceProps.IsFirstInGroup = true;
            buttonTool29.InstanceProps.IsFirstInGroup = true;
            popupMenuTool7.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool25,
            buttonTool26,
            buttonTool27,
            buttonTool28,
            popupMenuTool8,
            buttonTool29,
            buttonTool30,
            buttonTool31});
            buttonTool32.SharedProps.Caption = StringDecoder.Decode("ᒏᒬᓘᓖᓙᓕᓎᓝᓎᒉᒲᓝᓎᓖᒑᓜᒒᒗᒗᒗ");
            buttonTool32.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
            buttonTool32.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒬᓘᓖᓙᓕᓎᓝᓎᒉᒸᓞᓝᓕᓒᓗᓎᒉᒲᓝᓎᓖᒑᓜᒒ");
            buttonTool32.SharedProps.MergeOrder = 4;
            buttonTool32.SharedProps.ShowInCustomizer = false;
            buttonTool33.SharedProps.Caption = StringDecoder.Decode("ᒻᓎᓌᓘᓛᓍᒉᒏᓀᓘᓛᓔᒘᒮᓡᓙᓎᓗᓜᓎᓜ");
            buttonTool33.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
            buttonTool33.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒉᒻᓎᓌᓘᓛᓍᒉᓀᓘᓛᓔᒘᒮᓡᓙᓎᓗᓜᓎᓜ");
            buttonTool33.SharedProps.MergeOrder = 4;
            buttonTool33.SharedProps.ShowInCustomizer = false;
            buttonTool34.SharedProps.Caption = StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒉᒏᒫᓕᓘᓌᓔᒉᓒᓗᒉᒬᓊᓕᓎᓗᓍᓊᓛᒗᒗᒗ");
            buttonTool34.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
            buttonTool34.SharedProps.MergeOrder = 4;
            buttonTool34.SharedProps.ShowInCustomizer = false;
            popupMenuTool9.SharedProps.Caption = StringDecoder.Decode("ᒏᒪᓌᓝᓒᓘᓗᓜ");
            popupMenuTool9.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
            popupMenuTool9.SharedProps.MergeOrder = 5;
            popupMenuTool9.SharedProps.ShowInCustomizer = false;
            buttonTool38.InstanceProps.IsFirstInGroup = true;
            popupMenuTool9.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool35,
            buttonTool36,
            buttonTool37,
            buttonTool38,
            buttonTool39});
            popupMenuTool10.SharedProps.Caption = StringDecoder.Decode("ᒏᒸᓞᓝᓕᓒᓗᓎ");
            popupMenuTool10.SharedProps.Category = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎ");
            popupMenuTool10.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒉᒶᓎᓗᓞ");
            popupMenuTool10.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool40,
            buttonTool41,
            buttonTool42,
            buttonTool43,
            buttonTool44});
            appearance5.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒞᒗᒲᓖᓊᓐᓎ"));
            buttonTool45.SharedProps.AppearancesSmall.Appearance = appearance5;
            buttonTool45.SharedProps.Caption = StringDecoder.Decode("ᓃᓘᓘᓖᒉᒏᒲᓗ");
            buttonTool45.SharedProps.Category = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎ");
            buttonTool45.SharedProps.CustomizerCaption = StringDecoder.Decode("ᓃᓘᓘᓖᒉᒲᓗ");
            appearance6.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒟᒗᒲᓖᓊᓐᓎ"));
            buttonTool46.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonTool46.SharedProps.Caption = StringDecoder.Decode("ᓃᓘᓘᓖᒉᒏᒸᓞᓝ");
            buttonTool46.SharedProps.Category = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎ");
            buttonTool46.SharedProps.CustomizerCaption = StringDecoder.Decode("ᓃᓘᓘᓖᒉᒸᓞᓝ");
            buttonTool47.SharedProps.Caption = StringDecoder.Decode("ᒬᒏᓕᓎᓊᓛᒉᓃᓘᓘᓖ");
            buttonTool47.SharedProps.Category = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎ");
            buttonTool47.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒬᓕᓎᓊᓛᒉᓃᓘᓘᓖ");
            appearance7.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒠᒗᒲᓖᓊᓐᓎ"));
            buttonTool48.SharedProps.AppearancesSmall.Appearance = appearance7;
            buttonTool48.SharedProps.Caption = StringDecoder.Decode("ᒬᓘᓗᓟᓎᓛᓝᒉᓒᓗᓝᓘᒉᒏᒰᓘᓊᓕ");
            buttonTool48.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
            buttonTool48.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒬᓘᓗᓟᓎᓛᓝᒉᒲᓗᓝᓘᒉᒰᓘᓊᓕ");
            buttonTool48.SharedProps.MergeOrder = 5;
            buttonTool49.SharedProps.Caption = StringDecoder.Decode("ᓃᓘᓘᓖᒉᓝᓘᒉᒲᓝᓎᓖᒗᒗᒗ");
            buttonTool49.SharedProps.Category = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎ");
            buttonTool49.SharedProps.CustomizerCaption = StringDecoder.Decode("ᓃᓘᓘᓖᒉᓝᓘᒉᒲᓝᓎᓖᒗᒗᒗ");
            buttonTool50.SharedProps.Caption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒽᓊᓜᓔᓜᒗᒗᒗ");
            buttonTool50.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
            buttonTool50.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒽᓊᓜᓔᓜ");
            buttonTool51.SharedProps.Caption = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒉᒬᓘᓖᓖᓊᓗᓍᓜᒉᒹᓊᓗᓎᓕ");
            buttonTool51.SharedProps.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
            buttonTool51.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒸᓞᓝᓕᓒᓗᓎᒉᒬᓘᓖᓖᓊᓗᓍᓜᒉᒹᓊᓗᓎᓕ");
            buttonTool51.SharedProps.MergeOrder = 1000;
            buttonTool52.SharedProps.Caption = StringDecoder.Decode("ᒏᒶᓘᓟᓎᒉᒲᓝᓎᓖᒑᓜᒒᒗᒗᒗ");
            buttonTool52.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
            buttonTool52.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒶᓘᓟᓎᒉᒲᓝᓎᓖᓜ");
            buttonTool52.SharedProps.MergeOrder = 5;
            this._toolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool5,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            popupMenuTool6,
            buttonTool18,
            buttonTool19,
            buttonTool20,
            buttonTool21,
            buttonTool22,
            buttonTool23,
            buttonTool24,
            popupMenuTool7,
            buttonTool32,
            buttonTool33,
            buttonTool34,
            popupMenuTool9,
            popupMenuTool10,
            buttonTool45,
            buttonTool46,
            buttonTool47,
            buttonTool48,
            buttonTool49,
            buttonTool50,
            buttonTool51,
            buttonTool52});
            // 
            // leftDockArea
            // 
            this.leftDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.leftDockArea.BackColor = System.Drawing.SystemColors.Control;
            this.leftDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this.leftDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
            this.leftDockArea.Location = new System.Drawing.Point(0, 56);
            this.leftDockArea.Name = StringDecoder.Decode("ᓈᒶᓊᓜᓝᓎᓛᒸᓞᓝᓕᓒᓗᓎᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ");
            this.leftDockArea.Size = new System.Drawing.Size(0, 546);
            this.leftDockArea.ToolbarsManager = this._toolbarsManager;
            // 
            // rightDockArea
            // 
            this.rightDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.rightDockArea.BackColor = System.Drawing.SystemColors.Control;
            this.rightDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this.rightDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rightDockArea.Location = new System.Drawing.Point(832, 56);
            this.rightDockArea.Name = StringDecoder.Decode("ᓈᒶᓊᓜᓝᓎᓛᒸᓞᓝᓕᓒᓗᓎᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ");
            this.rightDockArea.Size = new System.Drawing.Size(0, 546);
            this.rightDockArea.ToolbarsManager = this._toolbarsManager;
            // 
            // topDockArea
            // 
            this.topDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.topDockArea.BackColor = System.Drawing.SystemColors.Control;
            this.topDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this.topDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
            this.topDockArea.Location = new System.Drawing.Point(0, 0);
            this.topDockArea.Name = StringDecoder.Decode("ᓈᒶᓊᓜᓝᓎᓛᒸᓞᓝᓕᓒᓗᓎᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ");
            this.topDockArea.Size = new System.Drawing.Size(832, 56);
            this.topDockArea.ToolbarsManager = this._toolbarsManager;
            // 
            // bottomDockArea
            // 
            this.bottomDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.bottomDockArea.BackColor = System.Drawing.SystemColors.Control;
            this.bottomDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this.bottomDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bottomDockArea.Location = new System.Drawing.Point(0, 602);
            this.bottomDockArea.Name = StringDecoder.Decode("ᓈᒶᓊᓜᓝᓎᓛᒸᓞᓝᓕᓒᓗᓎᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ");
            this.bottomDockArea.Size = new System.Drawing.Size(832, 0);
            this.bottomDockArea.ToolbarsManager = this._toolbarsManager;
            // 
            // _dockArea
            // 
            dockableControlPane1.Control = this._explorerBarPanel;
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(8, 56, 256, 528);
            dockableControlPane1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            appearance8.ForeColor = System.Drawing.Color.White;
            dockableControlPane1.Settings.CaptionAppearance = appearance8;
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            dockableControlPane1.Text = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒉᒬᓘᓖᓖᓊᓗᓍᓜ");
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane1.Size = new System.Drawing.Size(176, 546);
            this._dockArea.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1});
            this._dockArea.HostControl = this;
            this._dockArea.PaneHidden += new Infragistics.Win.UltraWinDock.PaneHiddenEventHandler(this._dockArea_PaneHidden);
            // 
            // _unpinnedTabAreaLeft
            // 
            this._unpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._unpinnedTabAreaLeft.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._unpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 56);
            this._unpinnedTabAreaLeft.Name = StringDecoder.Decode("ᓈᒶᓊᓜᓝᓎᓛᒸᓞᓝᓕᓒᓗᓎᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒾᓗᓙᓒᓗᓗᓎᓍᒽᓊᓋᒪᓛᓎᓊᒵᓎᓏᓝ");
            this._unpinnedTabAreaLeft.Owner = this._dockArea;
            this._unpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 546);
            this._unpinnedTabAreaLeft.TabIndex = 4;
            // 
            // _unpinnedTabAreaRight
            // 
            this._unpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._unpinnedTabAreaRight.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._unpinnedTabAreaRight.Location = new System.Drawing.Point(832, 56);
            this._unpinnedTabAreaRight.Name = StringDecoder.Decode("ᓈᒶᓊᓜᓝᓎᓛᒸᓞᓝᓕᓒᓗᓎᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒾᓗᓙᓒᓗᓗᓎᓍᒽᓊᓋᒪᓛᓎᓊᒻᓒᓐᓑᓝ");
            this._unpinnedTabAreaRight.Owner = this._dockArea;
            this._unpinnedTabAreaRight.Size = new System.Drawing.Size(0, 546);
            this._unpinnedTabAreaRight.TabIndex = 5;
            // 
            // _unpinnedTabAreaTop
            // 
            this._unpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._unpinnedTabAreaTop.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._unpinnedTabAreaTop.Location = new System.Drawing.Point(0, 56);
            this._unpinnedTabAreaTop.Name = StringDecoder.Decode("ᓈᒶᓊᓜᓝᓎᓛᒸᓞᓝᓕᓒᓗᓎᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒾᓗᓙᓒᓗᓗᓎᓍᒽᓊᓋᒪᓛᓎᓊᒽᓘᓙ");
            this._unpinnedTabAreaTop.Owner = this._dockArea;
            this._unpinnedTabAreaTop.Size = new System.Drawing.Size(832, 0);
            this._unpinnedTabAreaTop.TabIndex = 6;
            // 
            // _unpinnedTabAreaBottom
            // 
            this._unpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._unpinnedTabAreaBottom.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._unpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 602);
            this._unpinnedTabAreaBottom.Name = StringDecoder.Decode("ᓈᒶᓊᓜᓝᓎᓛᒸᓞᓝᓕᓒᓗᓎᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒾᓗᓙᓒᓗᓗᓎᓍᒽᓊᓋᒪᓛᓎᓊᒫᓘᓝᓝᓘᓖ");
            this._unpinnedTabAreaBottom.Owner = this._dockArea;
            this._unpinnedTabAreaBottom.Size = new System.Drawing.Size(832, 0);
            this._unpinnedTabAreaBottom.TabIndex = 7;
            // 
            // _autoHideControl
            // 
            this._autoHideControl.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._autoHideControl.Location = new System.Drawing.Point(0, 0);
            this._autoHideControl.Name = StringDecoder.Decode("ᓈᒶᓊᓜᓝᓎᓛᒸᓞᓝᓕᓒᓗᓎᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᒪᓞᓝᓘᒱᓒᓍᓎᒬᓘᓗᓝᓛᓘᓕ");
            this._autoHideControl.Owner = this._dockArea;
            this._autoHideControl.Size = new System.Drawing.Size(0, 0);
            this._autoHideControl.TabIndex = 8;
            // 
            // dockableWindowYearPlan
            // 
            this.dockableWindowYearPlan.Controls.Add(this._taskListYearDockableWindow);
            this.dockableWindowYearPlan.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockableWindowYearPlan.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.dockableWindowYearPlan.Location = new System.Drawing.Point(0, 56);
            this.dockableWindowYearPlan.Name = StringDecoder.Decode("ᓠᓒᓗᓍᓘᓠᒭᓘᓌᓔᓒᓗᓐᒪᓛᓎᓊᒚ");
            this.dockableWindowYearPlan.Owner = this._dockArea;
            this.dockableWindowYearPlan.Size = new System.Drawing.Size(181, 546);
            this.dockableWindowYearPlan.TabIndex = 9;
            // 
            // _taskListYearDockableWindow
            // 
            this._taskListYearDockableWindow.Controls.Add(this._explorerBarPanel);
            this._taskListYearDockableWindow.Location = new System.Drawing.Point(0, 0);
            this._taskListYearDockableWindow.Name = StringDecoder.Decode("ᓍᓘᓌᓔᓊᓋᓕᓎᓀᓒᓗᓍᓘᓠᒚ");
            this._taskListYearDockableWindow.Owner = this._dockArea;
            this._taskListYearDockableWindow.Size = new System.Drawing.Size(176, 546);
            this._taskListYearDockableWindow.TabIndex = 14;
            // 
            // MainWindow
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(832, 602);
            this.Controls.Add(this._autoHideControl);
            this.Controls.Add(this.dockableWindowYearPlan);
            this.Controls.Add(this._unpinnedTabAreaTop);
            this.Controls.Add(this._unpinnedTabAreaBottom);
            this.Controls.Add(this._unpinnedTabAreaLeft);
            this.Controls.Add(this._unpinnedTabAreaRight);
            this.Controls.Add(this.leftDockArea);
            this.Controls.Add(this.rightDockArea);
            this.Controls.Add(this.topDockArea);
            this.Controls.Add(this.bottomDockArea);
            this.Name = StringDecoder.Decode("ᒶᓊᓜᓝᓎᓛᒸᓞᓝᓕᓒᓗᓎᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛ");
            this.Text = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎ");
            ((System.ComponentModel.ISupportInitialize)(this._toolbarsManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dockArea)).EndInit();
            this.dockableWindowYearPlan.ResumeLayout(false);
            this._taskListYearDockableWindow.ResumeLayout(false);
            this.ResumeLayout(false);

        } // End of InitializeComponent method

        #region Event Handling methods

        /// <summary>
        /// Raised by _dockArea whenever a pane is hidden.
        /// </summary>
        private void _dockArea_PaneHidden(Object sender, PaneHiddenEventArgs e) {
            // Acts only when the hidden pane is pinned and no longer visible, so auto-hide does
            // not clear the setting; without a model nothing is recorded.
            if (!e.Pane.IsVisible && e.Pane.Pinned && this.Model != null) {
                this.Model.Settings.CmplDocAutoHidden = false;
            }
        }
        #endregion // Event Handling methods
    } // End of MainWindow class
