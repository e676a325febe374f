/*
 * Grid cell editor for DataRecord.GridRecord values that shows and edits a record's name with an
 * outline indent. Elements and the grid control supply outline level, depth, child, expansion and
 * notification data. While a cell is in edit mode the record taken from the owner on entry is held
 * in groupByRecord; Value and IsValid read it, and it is cleared when edit mode ends. Sizing
 * narrows the text width by the outline indent plus notification icons.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

#region RecordGridEditor

/// <summary>
/// Text editor that also acts as listener for its embedded text box, which calls OnTextChanged as
/// text is typed.
/// </summary>
public class RecordGridEditor : Infragistics.Win.EditorWithText,
    Infragistics.Win.IEmbeddableTextBoxListener
{
    #region Private Variables

    /// <summary>
    /// Record being edited; set on entering edit mode or by the Value setter, and cleared on
    /// leaving edit mode or when Value is set to null.
    /// </summary>
    private DataRecord.GridRecord groupByRecord = null;

    /// <summary>
    /// Text box font saved on entering edit mode and put back on leaving it.
    /// </summary>
    private Font cachedFont = null;
    private Rectangle cachedTextBounds;

    #endregion Private Variables

    //
    // constructors
    //
    #region constructors

    public RecordGridEditor()
    {
    }

    public RecordGridEditor(Infragistics.Win.EmbeddableEditorOwnerBase owner) :
        base(owner)
    {
    }

    #endregion  // constructors


    /// <summary>
    /// Integer arithmetic: with maximum level 3, a 17 px scroll bar width and outline level 2, the
    /// indent is 5*17*2/4 = 170/4 = 42 px; level 0 gives 0.
    /// </summary>
    public static int ComputeIndentWidth(int maxOutlineLevel, int outlineLevel)
    {
        return (2 + maxOutlineLevel) * SystemInformation.VerticalScrollBarWidth * outlineLevel / 4;
    }
    
    //
    // properties and methods
    //
    #region properties and methods

    public override bool CanEditType(System.Type dataType)
    {
        // Any type assignable to GridRecord, subclasses included, can be edited and rendered.
        return typeof(DataRecord.GridRecord).IsAssignableFrom(dataType);
    }

    public override bool CanRenderType(System.Type dataType)
    {
        return typeof(DataRecord.GridRecord).IsAssignableFrom(dataType);
    }

    public override System.Type GetEmbeddableElementType()
    {
        return typeof(EditorWithExpansionElement);
    }


    /// <summary>
    /// Reuses an existing element where possible so its state survives layout passes; otherwise
    /// builds a new EditorWithExpansionElement.
    /// </summary>
    public override EmbeddableUIElementBase GetEmbeddableElement(
        UIElement	parent, 
        EmbeddableEditorOwnerBase	owner, 
        object ownerContext,
        bool includeClonableElements,
        bool textOnlyNeeded,
        bool renderingOnly,
        bool isPrintLayout,
        EmbeddableUIElementBase	existingElement)
    {
        EditorWithExpansionElement element = null;

        // Only an element of exactly this type qualifies for reuse by parent; a subclass instance
        // does not.
        if ( existingElement != null && 
             existingElement.GetType() == typeof(EditorWithExpansionElement) )
            element = existingElement as EditorWithExpansionElement;

        // The element under edit is reused whatever its type or parent, so the active edit is not
        // replaced.
        if ( existingElement != null && this.ElementBeingEdited == existingElement )
        {
            existingElement.Initialize( owner, this, ownerContext, includeClonableElements,
                textOnlyNeeded, renderingOnly, isPrintLayout);

            return existingElement;
        }
        else if ( element != null && element.Parent == parent )
        {
            existingElement.Initialize( owner, this, ownerContext, includeClonableElements,
                textOnlyNeeded, renderingOnly, isPrintLayout);

            return existingElement;
        }
        else
        {
            // Any other case, including a null existing element, gets a new element.
            return new EditorWithExpansionElement(
                parent, 
                owner, 
                this, 
                ownerContext,
                includeClonableElements,
                textOnlyNeeded,
                renderingOnly,
                isPrintLayout);
        }
    }

    /// <summary>
    /// The copy takes its settings through InitializeFrom; the edited record and cached font are
    /// not part of it.
    /// </summary>
    public RecordGridEditor CreateCopy()
    {
        RecordGridEditor clone = new RecordGridEditor();

        clone.InitializeFrom( this );

        return clone;
    }

    /// <summary>
    /// Returns the grid's maximum depth, or 1 when there is no element, the element's editor is not
    /// a RecordGridEditor, or the control is not a RecordGrid.
    /// </summary>
    public int GetIndentWidth(EmbeddableUIElementBase uiElement)
    {
        if (uiElement == null)
            return 1;
        
        RecordGridEditor outlookEditor = uiElement.Editor as RecordGridEditor;

        if (outlookEditor == null)
            return 1;

        RecordGrid calendar = uiElement.Control as RecordGrid;

        if (calendar != null)
            return calendar.GetMaximumDepth();

        return 1;
    }

    /// <summary>
    /// The helpers below read the element's value the same way: for the element under edit the held
    /// record wins, otherwise the owner supplies the value.
    /// </summary>
    public int GetElementOutlineLevel(EmbeddableUIElementBase uiElement)
    {
        if (uiElement == null)
            return 0;
        
        RecordGridEditor outlookEditor = uiElement.Editor as RecordGridEditor;

        if (outlookEditor == null)
            return 0;

        Object val = null;

        if ( uiElement == this.ElementBeingEdited && groupByRecord != null )
            val = groupByRecord;
        else
            val = uiElement.Owner.GetValue( uiElement.OwnerContext );

        return this.GetOutlineLevel(val);
    }

    /// <summary>
    /// Null, DBNull and values that are not GridRecord all count as outline level 0.
    /// </summary>
    public int GetOutlineLevel(object val)
    {
        if ( val == null || val is System.DBNull )
            return 0;

        DataRecord.GridRecord newRow = val as DataRecord.GridRecord;

        if (newRow != null)
            return newRow.OutlineLevel;

        return 0;
    }

    /// <summary>
    /// Returns null unless the value is a GridRecord whose template implements
    /// IRecordGridNotifiable.
    /// </summary>
    public IRecordGridNotifiable GetRecordOptions(EmbeddableUIElementBase uiElement)
    {
        if (uiElement == null)
            return null;
        
        RecordGridEditor outlookEditor = uiElement.Editor as RecordGridEditor;

        if (outlookEditor == null)
            return null;

        Object val = null;

        if ( uiElement == this.ElementBeingEdited && groupByRecord != null )
            val = groupByRecord;
        else
            val = uiElement.Owner.GetValue( uiElement.OwnerContext );

        if ( val == null || val is System.DBNull )
            return null;

        DataRecord.GridRecord newRow = val as DataRecord.GridRecord;

        if ( newRow != null )
            return newRow.Template as IRecordGridNotifiable;

        return null;
    }

    /// <summary>
    /// Without a usable record this reports no children.
    /// </summary>
    public bool HasChildRecords(EmbeddableUIElementBase uiElement)
    {
        if (uiElement == null)
            return false;
        
        RecordGridEditor outlookEditor = uiElement.Editor as RecordGridEditor;

        if (outlookEditor == null)
            return false;

        Object val = null;

        if ( uiElement == this.ElementBeingEdited && groupByRecord != null )
            val = groupByRecord;
        else
            val = uiElement.Owner.GetValue( uiElement.OwnerContext );

        if ( val == null || val is System.DBNull )
            return false;

        DataRecord.GridRecord newRow = val as DataRecord.GridRecord;

        if ( newRow != null )
            return newRow.HasChildren;

        return false;
    }
    
    /// <summary>
    /// Unlike the other helpers, missing data here defaults to true, so the row counts as expanded.
    /// </summary>
    public bool IsRecordExpanded(EmbeddableUIElementBase uiElement)
    {
        if (uiElement == null)
            return true;
        
        RecordGridEditor outlookEditor = uiElement.Editor as RecordGridEditor;

        if (outlookEditor == null)
            return true;

        Object val = null;

        if ( uiElement == this.ElementBeingEdited && groupByRecord != null )
            val = groupByRecord;
        else
            val = uiElement.Owner.GetValue( uiElement.OwnerContext );

        if ( val == null || val is System.DBNull )
            return true;


        DataRecord.GridRecord newRow = val as DataRecord.GridRecord;

        if ( newRow != null )
            return newRow.IsExpanded;

        return true;
    }



    /// <summary>
    /// For each requested property that the appearance has not set yet, a system default is filled
    /// in.
    /// </summary>
    public virtual void ApplyDefaultAppearance(
        ref Infragistics.Win.AppearanceData appearance,
        ref Infragistics.Win.AppearancePropFlags requestedProps)
    {
        if ( 0 != (requestedProps & AppearancePropFlags.BackColor) && 
            !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
        {
            appearance.BackColor = SystemColors.Window;
            // Clearing the request bit marks the property as resolved, so later steps will not set
            // it again.
            requestedProps &= ~AppearancePropFlags.BackColor;
        }

        if ( 0 != (requestedProps & AppearancePropFlags.ForeColor) &&
            !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) )
        {
            appearance.ForeColor = SystemColors.WindowText;
            requestedProps &= ~AppearancePropFlags.ForeColor;
        }

        if ( 0 != (requestedProps & AppearancePropFlags.BackColorDisabled) && 
            !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled) )
        {
            appearance.BackColorDisabled = SystemColors.Window;
            requestedProps &= ~AppearancePropFlags.BackColorDisabled;
        }

        if ( 0 != (requestedProps & AppearancePropFlags.ForeColorDisabled) &&
            !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled) )
        {
            appearance.ForeColorDisabled = SystemColors.ControlDark;
            requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
        }

        if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) &&
            !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) )
        {
            appearance.BorderColor = SystemColors.WindowText;
            requestedProps &= ~AppearancePropFlags.BorderColor;
        }

        if ( 0 != (requestedProps & AppearancePropFlags.TextHAlign) &&
            !appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) )
        {
            appearance.TextHAlign = HAlign.Left;
            requestedProps &= ~AppearancePropFlags.TextHAlign;
        }

        if ( 0 != (requestedProps & AppearancePropFlags.TextVAlign) &&
            !appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) )
        {
            appearance.TextVAlign = VAlign.Middle;
            requestedProps &= ~AppearancePropFlags.TextVAlign;
        }

        if ( 0 != (requestedProps & AppearancePropFlags.ImageHAlign) &&
            !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) )
        {
            appearance.ImageHAlign = HAlign.Left;
            requestedProps &= ~AppearancePropFlags.ImageHAlign;
        }

        if ( 0 != (requestedProps & AppearancePropFlags.ImageVAlign) &&
            !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) )
        {
            appearance.ImageVAlign = VAlign.Middle;
            requestedProps &= ~AppearancePropFlags.ImageVAlign;
        }
    }

    public override void ApplyValueAppearance(ref Infragistics.Win.AppearanceData appearance,
        ref Infragistics.Win.AppearancePropFlags requestedProps,
        Object val,
        EmbeddableEditorOwnerBase owner,
        Object ownerContext)
    {
        base.ApplyValueAppearance(ref appearance, ref requestedProps,val,owner, ownerContext);
    }

    /// <summary>
    /// Tool tips keep the base text size; cell sizing reserves room for the indent and icons before
    /// measuring.
    /// </summary>
    protected override System.Drawing.Size GetSize(ref Infragistics.Win.EmbeddableEditorBase.EditorSizeInfo sizeInfo)
    {
        // redirect to base.GetSize for the tool tips since all we want is text size
        if (sizeInfo.IsToolTip)
            return base.GetSize(ref sizeInfo);

        int currentGroupByLevelWidth = sizeInfo.MaxTextWidth;
        Infragistics.Win.EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
        Object ownerContext = sizeInfo.OwnerContext;
        RecordGrid calendar = owner.GetControl(ownerContext) as RecordGrid;

        int maxGroupByLevels = 1;

        if (calendar != null)
            maxGroupByLevels = calendar.GetMaximumDepth();

        Object val = owner.GetValue( ownerContext );
        int currentGroupByLevel = this.GetOutlineLevel(val);

        // The 13 px is added on top of the outline indent before the notification icons.
        int newRowIndent = ComputeIndentWidth (maxGroupByLevels, currentGroupByLevel) + 13;

        // Add room for the record grid cell notifications.
        newRowIndent += this.GetCellNotificationWidth (val, calendar);

        // make sure the max text width isn't too big
        // and end up constraining the width.
        int oldMaxTextWidth = currentGroupByLevelWidth;
        // Example: MaxTextWidth 200 and an indent of 55 leave 145; an indent of 190 would give 10,
        // so the floor of 30 applies.
        int newMaxTextWidth = Math.Max(30, currentGroupByLevelWidth - newRowIndent);
        sizeInfo.MaxTextWidth = newMaxTextWidth;

        Size preferredSize = base.GetSize(ref sizeInfo);

        // The caller's width is put back unless base.GetSize changed MaxTextWidth itself.
        if (sizeInfo.MaxTextWidth == newMaxTextWidth)
            sizeInfo.MaxTextWidth = oldMaxTextWidth;

        return preferredSize;
    }


    // Width taken by the record grid cell notification images.
    //
    protected int GetCellNotificationWidth (object val, RecordGrid calendar)
    {
        // Each icon the grid returns adds its width plus a 3 px gap: two 16 px icons add 38; codes
        // with no icon add nothing.
        int addedIndent = 0;
        IRecordGridNotifiable notifiable = null;

        DataRecord.GridRecord nrr = val as DataRecord.GridRecord;
        if ( nrr != null )
            notifiable = nrr.Template as IRecordGridNotifiable;

        if ( notifiable != null && notifiable.HasRecordGridCellNotifications && null != calendar )
        {
            short [] notifs = notifiable.RecordGridCellNotifications;
            if ( null != notifs )
            {
                foreach ( short notif in notifs )
                {
                    Image image = calendar.GetRowIcon( notif );
                    if ( null != image )
                        addedIndent += image.Width + 3;
                }
            }
        }

        return addedIndent;
    }


    /// <summary>
    /// Returns the held record with its name updated from the edit text, not the text itself.
    /// </summary>
    public override Object Value
    {
        get 
        {
            Object tempValue = base.EditorValue;

            // Null only when the editor has neither a value nor a record.
            if ( tempValue == null && groupByRecord == null )
                return null;

            // With no editor value, the current text in the edit box is used.
            if (tempValue == null)  
                tempValue = this.CurrentEditText;

            if ( tempValue is string )
            {
                // update the groupByRecord
                string asString = ((string)tempValue);

                if (this.groupByRecord != null)
                    this.groupByRecord.Name = asString;
            }

            // A non-null value with no held record still returns null here.
            return this.groupByRecord;

        }

        set
        {
            // A record becomes the held record and its name becomes the text value; the return
            // skips the name update below.
            if ( value is DataRecord.GridRecord )
            {
                DataRecord.GridRecord newGR = (DataRecord.GridRecord)value;

                groupByRecord = newGR;
                base.Value = groupByRecord.Name;
                return;
            }
            // Any other value goes to the base editor and renames the held record, so it must then
            // be a string for the cast; a null value drops the held record.
            base.Value = value;
            if ( groupByRecord != null && value != null )
                groupByRecord.Name = (String)value;
            if ( value == null )
                groupByRecord = null;
        }

    }

    /// <summary>
    /// Valid whenever a record is held; otherwise the answer rests on ElementBeingEdited, so this
    /// is read during editing.
    /// </summary>
    public override bool IsValid
    {
        get 
        {
            //If we are in edit mode and we contain a groupByRecord then return valid

            if ( groupByRecord != null)
                return true;
            
            // If we are in edit mode and we do not contain an groupByRecord return
            // if the owner allows for null values ( eg in the situation of a new
            // row)
            
            Infragistics.Win.EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
            Object ownerContext = this.ElementBeingEdited.OwnerContext;

            // Without a record, the cell is valid only if its owner allows null values.
            return owner.IsNullable(ownerContext);
        }
    }

    protected override void OnAfterEnterEditMode()
    {
        // Cache the text box font so it can be restored when edit mode ends.
        //
        this.cachedFont = this.TextBox.Font;

        base.OnAfterEnterEditMode();

        // The owner's value is only taken when an element is being edited and that value is a
        // GridRecord; the name is then put into the editor.
        if ( null != this.ElementBeingEdited )
        {
            Object ownerValue = this.ElementBeingEdited.Owner.GetValue( this.ElementBeingEdited.OwnerContext );
            if (ownerValue is DataRecord.GridRecord)
            {
                groupByRecord = (DataRecord.GridRecord)ownerValue;
                base.EditorValue = groupByRecord.Name;
            }
        }
    }

    /// <summary>
    /// Puts back the font saved in OnAfterEnterEditMode and clears the cache.
    /// </summary>
    protected override void OnBeforeExitEditMode( ref bool forceExit, bool cancel, bool isAutoExit )
    {
        // Restore the font cached in OnAfterEnterEditMode.
        //
        this.TextBox.Font = this.cachedFont;
		this.cachedFont = null;

        base.OnBeforeExitEditMode( ref forceExit, cancel, isAutoExit );

        // The record is cleared only after the base call, so anything the base exit reads through
        // Value or IsValid still sees it.
        groupByRecord = null;
    }

    protected override void OnBeforeEnterEditMode( ref bool forceEnter )
    {
        base.OnBeforeEnterEditMode (ref forceEnter);
    }


    protected override void DisplayTextBox()
	{
		
		base.DisplayTextBox ();

		// Focus is only given to the text box when it is shown for editing.
		if (!this.IsInEditMode)
			return;   
        
        this.TextBox.Focus();
	}

	protected override void RepositionTextBox()
	{
		base.RepositionTextBox ();

		if (this.IsInEditMode)
		{
			// The text box is placed at TextBoxBounds after the base layout, so those bounds must
			// be current before a reposition in edit mode.
			this.TextBox.PositionControl( this.TextBoxBounds );
			this.TextBox.Focus();
		}
	}

    #endregion	// properties and methods

    #region IEmbeddableTextBoxListener implememtation

   
	void IEmbeddableTextBoxListener.OnTextChanged( )
	{
		try 
		{
			// Setting the editor value to null causes it to be re-read from
			// the control.  The idea here is that we may wind up with some
			// normalization of the text in the edit.
			if (this.IsInEditMode) 
				this.EditorValue = null;
		} 
		finally 
		{
            // Raised in finally, so listeners hear of the change even if clearing the editor value
            // throws.
            base.RaiseValueChangedEvent();
		}
	}
	#endregion IEmbeddableTextBoxListener implememtation

    /// <summary>
    /// Stored bounds that RepositionTextBox uses for the text box; this class only reads them.
    /// </summary>
    public Rectangle TextBoxBounds
    {
        get { return this.cachedTextBounds; }
        set { this.cachedTextBounds = value; }
    }
}
#endregion RecordGridEditor
