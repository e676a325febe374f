using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

/// <summary>
/// RecordTreeBinder fills a tree and a combo with master records and passes the user's choice on to the host
/// </summary>
public class RecordTreeBinder
{
	/// <summary>
	/// A function supplied by a client to determine whether a master record should appear in the list.
	/// </summary>
	public delegate bool RecordFilter(DataRecord record);

	/// <summary>
	/// Initializes a new instance of the RecordTreeBinder class.
	/// </summary>
	/// <param name="caption">A caption for the menu or query tree, often the name of the master record type</param>
	/// <param name="mainNavWindow">The host that receives the selected master record</param>
	/// <param name="records">The records listed as master records</param>
	/// <param name="recordTypeOfInterest">The type of the master records</param>
	/// <param name="quickAccess">A button supplying quick access and selection from a list</param>
	/// <param name="masterInformationTree">A treeview providing list access to master records</param>
	/// <param name="masterComboBox">A valuelist combo providing a third option for listing master records</param>
	/// <param name="formattedNameField">A field name to use for the formatted name for the records</param>
	public RecordTreeBinder(string caption,
		IMasterSelectionHost mainNavWindow,
		RecordListBase records,
		int recordTypeOfInterest,
		Infragistics.Win.Misc.UltraButtonBase quickAccess,
		Infragistics.Win.UltraWinTree.UltraTree masterInformationTree,
		AutoCompleteCombo masterComboBox,
		string formattedNameField)
	{
		this.caption = caption;
		this.mainNavWindow = mainNavWindow;
		this.records = records;
		this.recordTypeOfInterest = recordTypeOfInterest;
		this.quickAccess = quickAccess;
		this.masterInformationTree = masterInformationTree;
		this.masterComboBox = masterComboBox;
		this.formattedNameField = formattedNameField;

		records.AddListChangedHandler(new System.ComponentModel.ListChangedEventHandler(this.OnRecordSelectionChanged));
		
		// Hook things up
		if (masterInformationTree != null)
		{
			masterInformationTree.Visible = false;

			masterInformationTree.AfterActivate += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.OnMasterInformationTreeActivated);
			masterInformationTree.KeyDown += new KeyEventHandler(this.OnMasterInformationTreeKeyDown);
			masterInformationTree.MouseUp += new MouseEventHandler(this.OnMasterInformationTreeMouseUp);
		
			masterInformationTree.HideSelection = false;									
			masterInformationTree.Override.ActiveNodeAppearance.BackColor = System.Drawing.SystemColors.Highlight;
			masterInformationTree.Override.ActiveNodeAppearance.ForeColor = System.Drawing.SystemColors.HighlightText;

			masterInformationTree.Override.Sort = SortType.Ascending;
			masterInformationTree.Override.SelectionType = SelectType.None;
		}
		
		// Hook things up
		if (quickAccess is Infragistics.Win.Misc.UltraDropDownButton)
		{
			Infragistics.Win.Misc.UltraDropDownButton qaBtn = (Infragistics.Win.Misc.UltraDropDownButton)quickAccess;
			qaBtn.DroppingDown += new System.ComponentModel.CancelEventHandler(this.OnQuickAccessDropDown);

			qaBtn.KeyUp +=new KeyEventHandler(this.OnQuickAccessKeyUp);
		}

		if (masterComboBox != null)
		{
			masterComboBox.SelectionChanged += new EventHandler(this.OnMasterComboBoxSelectionChanged);
		}
	}

	/// <summary>
	/// True if the given record type is the type of the master records.
	/// </summary>
	public virtual bool MatchesRecordType(int v)
	{
		return recordTypeOfInterest == v;
	}

	/// <summary>
	/// True if a special entry or a record in the collection carries the given record id.
	/// </summary>
	public virtual bool HasRecordId(object v)
	{
		foreach (TreeEntry entry in specialEntries)
		{
			if (entry.GetValue().Equals(v))
			{
				return true;
			}
		}

		return records.FindRecordMatchingId(v) != null;
	}

	/// <summary>
	/// Reload the tree (now or when it next drops down) and the combo, and optionally reapply the selection to the host.
	/// </summary>
	public void Rebuild(bool reapply, bool loadTree)
	{
		suppressClientKBAndMouseEvents = true;
		try
		{
			if (masterInformationTree != null)
			{
				if (!loadTree)
					enqueuedMITReload = true;
				else 
					enqueuedMITReload = false;

				if (!enqueuedMITReload)
				{
					masterInformationTree.BeginUpdate();
					try
					{
						masterInformationTree.Nodes.Clear();
						masterInformationTree.Override.SelectionType = SelectType.ExtendedAutoDrag;

						CancelEventArgs cancelArg = new CancelEventArgs();
						OnMasterInformationTreeLoading(cancelArg);

						// Dynamically insert and remove sorting; generally considerably faster
						SortType cachedSortStyle = masterInformationTree.Override.Sort;
						masterInformationTree.Override.Sort = SortType.None;
						try
						{
							if (!cancelArg.Cancel)
							{
								// Add special entries
								UltraTreeNode node = null;
								foreach (TreeEntry se in specialEntries) 
								{
									node = masterInformationTree.Nodes.Add(se.GetValue().ToString(), se.GetKey());
									node.Expanded = true;
									node.Tag = se.GetValue();
								}
								
								// Add real entries
								foreach (DataRecord fl in records) 
								{
									AddRecordNode(node, fl, true);
								}
							}
							OnMasterInformationTreeLoaded(EventArgs.Empty);
						} 
						finally
						{
							masterInformationTree.Override.Sort = cachedSortStyle;
						}

						if (masterInformationTree.Nodes.Count > 0)
						{
							masterInformationTree.TopNode = masterInformationTree.Nodes[0];
						}

						if (selectedRecordId != null) 
						{
							// Reflect the selection
							UltraTreeNode node = masterInformationTree.GetNodeByKey(selectedRecordId.ToString());
							if (node != null)
							{
								masterInformationTree.ActiveNode = node;
								// Scroll the tree so the node is at the top of the display
								if (masterInformationTree.Nodes.Count > 0)
								{
									masterInformationTree.Nodes[0].BringIntoView(false);
								}
								node.BringIntoView();
							}					
						}
					}
					finally
					{
						masterInformationTree.EndUpdate();
					}
				}
			}

			if (masterComboBox != null)
			{
				masterComboBox.Items.Clear();

				foreach (TreeEntry se in specialEntries) 
				{
					masterComboBox.Items.Add(se.GetValue(), se.GetKey());
				}

				foreach (DataRecord fl in records) 
				{
					bool matches = true;
					if (selectionCriteriaFilter != null)
					{
						matches = selectionCriteriaFilter(fl);
					}

					if (matches)
					{
						object foobar = fl.GetFieldValue(formattedNameField);
						if (foobar is string) 
						{
							masterComboBox.Items.Add(fl.RecordId, (string)foobar);
						} 
						else if (foobar != null)
						{
							masterComboBox.Items.Add(fl.RecordId, foobar.ToString());
						}
						else
						{
							masterComboBox.Items.Add(fl.RecordId, fl.RecordId.ToString());
						}
					}
				}
				masterComboBox.ReactivateValueListOwner();

				if (selectedRecordId != null)
				{
					string displayValue = null;
					foreach (ValueListItem foo in masterComboBox.Items)
					{
						if (foo.DataValue != null && foo.DataValue.Equals(selectedRecordId))
						{
							displayValue = foo.DisplayText;
							masterComboBox.SelectedItem = foo;
							break;
						}
					}

					if (displayValue != null && quickAccess != null)
					{
						quickAccess.Text = displayValue;
					}
				}
			}
		}
		finally
		{
			suppressClientKBAndMouseEvents = false;
		}
		
		if (reapply)
			Reapply();
	}

	/// <summary>
	/// Pass the selected master record on to the host.
	/// </summary>
	public virtual void Reapply()
	{
		suppressClientKBAndMouseEvents = true;
		try 
		{
			mainNavWindow.SetSelectedMasterId(new MasterId(this.recordTypeOfInterest, selectedRecordId), false);
		}
		finally 
		{
			suppressClientKBAndMouseEvents = false;
		}
	}

	/// <summary>
	/// Add an entry that is listed before the records.
	/// </summary>
	/// <param name="caption">The text shown for the entry</param>
	/// <param name="recordId">The value carried by the entry</param>
	/// <param name="v">True to reload the lists at once</param>
	public virtual void AddSpecialEntry(string caption, object recordId, bool v)
	{
		specialEntries.Add(new TreeEntry(caption, recordId));
		if (v)
		{
			Rebuild(true, false);
		}
	}

	/// <summary>
	/// Suspend reloads on record list changes; calls nest.
	/// </summary>
	public void BeginSuspend()
	{
		if (suspendDepth == 0)			// Only on the way in
		{
			enqueuedRLCChange = false;
		}
		suspendDepth++;
	}

	/// <summary>
	/// Resume reloads on record list changes, reloading if a change came in meanwhile.
	/// </summary>
	public void EndSuspend()
	{
		if (suspendDepth > 0)
		{
			suspendDepth--;
		}
		else 
		{
			suspendDepth = 0;
		}
		if (suspendDepth == 0 && enqueuedRLCChange) 
		{
			Rebuild(true, false);
			enqueuedRLCChange = false;
		}
	}

	/// <summary>
	/// Insert a node for a record id at the given position.
	/// </summary>
	public UltraTreeNode InsertNode(UltraTreeNode parentNode, int pos, string caption, object recordId)
	{
		UltraTreeNode newNode;
		if (parentNode == null) 
		{
			newNode = masterInformationTree.Nodes.Insert(pos, recordId.ToString(), caption);
		} 
		else 
		{
			newNode = parentNode.Nodes.Insert(pos, recordId.ToString(), caption);
		}
		newNode.Tag = recordId;
		return newNode;
	}

	/// <summary>
	/// Stop listening to the record collection.
	/// </summary>
	public void Detach()
	{
		if (records != null) 
		{
			records.RemoveListChangedHandler(new System.ComponentModel.ListChangedEventHandler(this.OnRecordSelectionChanged));
			records = null;
		}
	}

	public void AddDroppingDown(System.ComponentModel.CancelEventHandler handler)
	{
		droppingDown += handler;
	}

	public void RemoveDroppingDown(System.ComponentModel.CancelEventHandler handler)
	{
		droppingDown -= handler;
	}

	protected virtual void OnDroppingDown(System.ComponentModel.CancelEventArgs e)
	{
		if (droppingDown != null)
			droppingDown(this, e);
	}

	public void AddTreeLoading(System.ComponentModel.CancelEventHandler handler)
	{
		masterInformationTreeLoading += handler;
	}

	public void RemoveTreeLoading(System.ComponentModel.CancelEventHandler handler)
	{
		masterInformationTreeLoading -= handler;
	}

	//
	// This method must be run BEFORE refreshing 
	protected virtual void OnMasterInformationTreeLoading(System.ComponentModel.CancelEventArgs e)
	{
		if (masterInformationTreeLoading != null)
			masterInformationTreeLoading(this, e);
	}

	public void AddTreeLoaded(EventHandler handler)
	{
		masterInformationTreeLoaded += handler;
	}

	public void RemoveTreeLoaded(EventHandler handler)
	{
		masterInformationTreeLoaded -= handler;
	}

	protected virtual void OnMasterInformationTreeLoaded(EventArgs e)
	{
		if (masterInformationTreeLoaded != null)
			masterInformationTreeLoaded(this, e);
	}

	/// <summary>
	/// Add a node for a record, and for its children where the collection supports parent-child relationships.
	/// </summary>
	/// <param name="parent"></param>
	/// <param name="fl"></param>
	/// <param name="expandChildren"></param>
	protected void AddRecordNode(Infragistics.Win.UltraWinTree.UltraTreeNode parent, DataRecord fl, bool expandChildren)
	{
		// Check the criteria list explicitly 
		if (selectionCriteriaFilter != null && !selectionCriteriaFilter(fl))
			return;			
		
		string name = fl.GetFieldValue(formattedNameField) as string;
		if (name == null)
		{
			name = fl.RecordId.ToString();
		}
		bool isParent = fl.HasPotentialParentInCollection();

		if (!records.SupportsParentChildRelationships || !expandChildren || !isParent)
		{
			UltraTreeNode node = new UltraTreeNode(fl.RecordId.ToString(), name);
			node.Expanded = true;
			node.Tag = fl.RecordId;
			try
			{
				if (parent != null) 
				{
					parent.Nodes.Add(node);
				}
				else
				{
					masterInformationTree.Nodes.Add(node);
				}
				
				if (records.SupportsParentChildRelationships)
				{
					ArrayList children = records.GetChildrenInCollection(fl);
					if (children != null)
					{
						foreach (DataRecord childfl in children)
						{
							AddRecordNode(node, childfl, false);
						}
					}
				}
			}
			catch (Exception)	// We do this to avoid adding nodes that already exist
			{
			}
		}
	}

	public string GetLabel()
	{
		return caption;
	}

	public void SetLabel(string v)
	{
		caption = v;
	}

	public object GetSelectedValue()
	{
		return selectedRecordId;
	}

	public void SetSelectedValue(object v)
	{
		selectedRecordId = v;
	}

	public int GetMasterType()
	{
		return recordTypeOfInterest;
	}

	public void SetMasterType(int v)
	{
		recordTypeOfInterest = v;
	}

	public ArrayList GetSpecialEntries()
	{
		return specialEntries;
	}

	/// <summary>
	/// True while reloads on record list changes are suspended
	/// </summary>
	public bool IsSuspended()
	{
		return suspendDepth > 0;
	}

	public RecordFilter GetFilter()
	{
		return selectionCriteriaFilter;
	}

	public void SetFilter(RecordFilter v)
	{
		selectionCriteriaFilter = v;
	}

	public Infragistics.Win.UltraWinTree.UltraTree GetTree()
	{
		return masterInformationTree;
	}

	public void SetTree(Infragistics.Win.UltraWinTree.UltraTree v)
	{
		masterInformationTree = v;
	}

	public AutoCompleteCombo GetCombo()
	{
		return masterComboBox;
	}

	public void SetCombo(AutoCompleteCombo v)
	{
		masterComboBox = v;
	}

	public string GetDisplayField()
	{
		return formattedNameField;
	}

	public void SetDisplayField(string v)
	{
		formattedNameField = v;
	}

	private void OnMasterInformationTreeKeyDown(object source, System.Windows.Forms.KeyEventArgs arg)
	{
		if (suppressClientKBAndMouseEvents || busyHandlingEvent)
			return;

		bool oldBusyHandlingEvent = busyHandlingEvent;
		busyHandlingEvent = true;

		try
		{
			if (arg.KeyCode == Keys.Return)
			{
				arg.Handled = true;
				if (masterInformationTree.ActiveNode != null)
				{
					object newVal = masterInformationTree.ActiveNode.Tag;
					mainNavWindow.SetSelectedMasterId(new MasterId(this.recordTypeOfInterest, newVal));
					mainNavWindow.RestoreClientFocus();
				}
			}
			else if (arg.KeyCode == Keys.Escape)
			{
				if (quickAccess is Infragistics.Win.Misc.UltraDropDownButton)
				{
					((Infragistics.Win.Misc.UltraDropDownButton)quickAccess).CloseUp();
				}
				mainNavWindow.RestoreClientFocus();
			}
		}
		finally
		{
			busyHandlingEvent = oldBusyHandlingEvent;
		}
	}
	
	private void OnMasterInformationTreeActivated(object source, Infragistics.Win.UltraWinTree.NodeEventArgs arg)
	{
		if (suppressClientKBAndMouseEvents || busyHandlingEvent)
			return;

		bool oldBusyHandlingEvent = busyHandlingEvent;
		busyHandlingEvent = true;

		try
		{
		}
		finally
		{
			busyHandlingEvent = oldBusyHandlingEvent;
		}
	}
	
	private void OnMasterInformationTreeMouseUp(object source, System.Windows.Forms.MouseEventArgs arg)
	{
		UIElement element = masterInformationTree.UIElement.ElementFromPoint(new Point(arg.X, arg.Y), true);

		if (element is NodeClientAreaUIElement ||
			element is NodeConnectorUIElement ||
			element is PreNodeAreaUIElement ||
			element is NodeSelectableAreaUIElement ||
			element is NodeCheckBoxUIElement ||
			element is NodeOptionButtonUIElement ||
			element is NodeTextUIElement ||
			element is TreeNodeUIElement)
		{
			if (masterInformationTree.ActiveNode != null)
			{
				object newVal = masterInformationTree.ActiveNode.Tag;
				mainNavWindow.SetSelectedMasterId(new MasterId(this.recordTypeOfInterest, newVal));
				mainNavWindow.RestoreClientFocus();
			}
		}
	}
	
	private void OnMasterComboBoxSelectionChanged(object source, EventArgs arg)
	{
		if (suppressClientKBAndMouseEvents || busyHandlingEvent)
			return;

		bool oldBusyHandlingEvent = busyHandlingEvent;
		busyHandlingEvent = true;

		try
		{
			object comboValue = masterComboBox.GetSelectedValue();
			if (comboValue != null)
			{
				mainNavWindow.SetSelectedMasterId(new MasterId(this.recordTypeOfInterest, comboValue));
			}
		}
		finally
		{
			busyHandlingEvent = oldBusyHandlingEvent;
		}
	}

	private void OnRecordSelectionChanged(object source, System.ComponentModel.ListChangedEventArgs arg)
	{
		switch (arg.ListChangedType)
		{
			case System.ComponentModel.ListChangedType.Reset:
			case System.ComponentModel.ListChangedType.ItemDeleted:
				if (!IsSuspended())
					Rebuild(true, false);
				else
					enqueuedRLCChange = true;
				break;
			case System.ComponentModel.ListChangedType.ItemAdded:
			case System.ComponentModel.ListChangedType.ItemMoved:
			case System.ComponentModel.ListChangedType.ItemChanged:
				if (!IsSuspended())
					Rebuild(false, false);
				else
					enqueuedRLCChange = true;
				break;
			default:
				break;
		}
	}

	private void OnQuickAccessDropDown(object source, System.ComponentModel.CancelEventArgs arg)
	{
		if (!arg.Cancel)
		{
			OnDroppingDown(arg);
		}

		// When the dropdown decides to drop down, load the master tree if a load is pending.
		if (!arg.Cancel && masterInformationTree != null && enqueuedMITReload)
		{
			Rebuild(false, true);
		}

		// Put the cursor at the active item in the tree, if there is one active item (to assist pgup/pgdn branch nav)! But just select it.
		if (!arg.Cancel && masterInformationTree != null && selectedRecordId != null)
		{
			if (masterInformationTree.ActiveNode != null)
			{
				masterInformationTree.ActiveNode.Selected = true;				
			}
			if (!masterInformationTree.ContainsFocus)
			{
				masterInformationTree.Focus();				// Necessary to get PageUp/Down to hover, rather than follow.
			}
		} 
	}

	private void OnQuickAccessKeyUp(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Down) {
			Infragistics.Win.Misc.UltraDropDownButton b = sender as Infragistics.Win.Misc.UltraDropDownButton;
			if (b != null && b.IsDroppedDown && masterInformationTree != null && !masterInformationTree.ContainsFocus) {
				masterInformationTree.Focus();		// Necessary to get PageUp/Down to hover, rather than follow.
			}
		}
	}

	private System.ComponentModel.CancelEventHandler droppingDown;
	private System.ComponentModel.CancelEventHandler masterInformationTreeLoading;
	private EventHandler masterInformationTreeLoaded;
	private IMasterSelectionHost mainNavWindow;
	private RecordListBase records;
	private int recordTypeOfInterest;
	private Infragistics.Win.Misc.UltraButtonBase quickAccess;
	private Infragistics.Win.UltraWinTree.UltraTree masterInformationTree;
	private AutoCompleteCombo masterComboBox;
	private string formattedNameField;
	private object selectedRecordId;
	private bool suppressClientKBAndMouseEvents = false;
	private bool busyHandlingEvent = false;
	private int suspendDepth = 0;
	private bool enqueuedRLCChange = false;
	private RecordFilter selectionCriteriaFilter = null;
	private bool enqueuedMITReload = false;
	private string caption = string.Empty;
	private ArrayList specialEntries = new ArrayList();
}

/// <summary>
/// An entry listed before the records, with its caption and value
/// </summary>
public class TreeEntry
{
	/// <summary>
	/// 
	/// </summary>
	/// <param name="capt">The caption to display</param>
	/// <param name="id">The value carried by the entry</param>
	public TreeEntry(string capt, object id)
	{
		caption = capt;
		recordId = id;
	}

	/// <summary>
	/// The caption to display for this special entry.
	/// </summary>
	private string caption;

	public string GetKey()
	{
		return caption;
	}

	public void SetKey(string v)
	{
		caption = v;
	}

	private object recordId;

	public object GetValue()
	{
		return recordId;
	}

	public void SetValue(object v)
	{
		recordId = v;
	}
}
