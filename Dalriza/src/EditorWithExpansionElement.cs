/*
 * Lays out and draws one record grid cell. The text is shifted right by the record's outline
 * indent, an optional expand/collapse toggle follows the indent, and notification icons are
 * stacked from the right edge. PositionChildElements rebuilds the child elements on each layout,
 * reusing existing ones. It asks the RecordGridEditor for the outline level, child records,
 * expansion state, edit state and notifications. In edit mode the text element is not added; its
 * bounds go to the editor's TextBoxBounds instead. The toggle's rectangle is cached so
 * HitTestIndicator can test points against it, and the positioning flag keeps OnBeforeDraw from
 * dirtying children during layout.
 */
using System;
using Infragistics.Win;
using System.Drawing;

// Editor element that draws a record's text with its outline indent, an
// expansion indicator and the record's cell notification icons.
//
internal class EditorWithExpansionElement : EmbeddableUIElementBase
{
	/// <summary>
	/// Holds the editor cast to RecordGridEditor; it is null if the editor is of another type.
	/// </summary>
	private RecordGridEditor editor;

	// set while the child elements are being positioned
	private bool positioning;

	// area of the expansion indicator, empty when it is not shown
	private Rectangle indicatorRect = Rectangle.Empty;

	public EditorWithExpansionElement( UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
		: base( parent, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
	{
		this.editor = editor as RecordGridEditor;
	}

	/// <summary>
	/// Converts an outline level to pixels by passing the editor's per-level indent width to
	/// RecordGridEditor.ComputeIndentWidth.
	/// </summary>
	public int MeasureWidthFor( int outlineLevel )
	{
		return RecordGridEditor.ComputeIndentWidth( editor.GetIndentWidth( this ), outlineLevel );
	}

	public bool HitTestIndicator( Point point )
	{
		Rectangle area = indicatorRect;
		if( area.IsEmpty )
			return false;

		// Grows the hit area by 4 pixels on each side. A 9x9 toggle at (10,5) becomes (6,1,17,17)
		// and accepts x from 6 up to 23 and y from 1 up to 18, both upper bounds excluded.
		int tolerance = 4;
		area.Inflate( tolerance, tolerance );
		return area.Contains( point );
	}

	protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags flags )
	{
		// In OfficeXP style the border takes the highlight colour, and clearing the BorderColor
		// flag marks that property as already resolved.
		if( GetDisplayStyle() == EmbeddableElementDisplayStyle.OfficeXP )
		{
			appearance.BorderColor = SystemColors.Highlight;
			flags &= ~AppearancePropFlags.BorderColor;
		}

		// When the owner does not resolve the text area appearance, the editor supplies its
		// defaults.
		if( !Owner.ResolveAppearance( OwnerContext, ref appearance, ref flags, EmbeddableEditorArea.Text, IsHotTracking ) )
			editor.ApplyDefaultAppearance( ref appearance, ref flags );
	}

	protected override void PositionChildElements()
	{
		try
		{
			// Stays set for the whole layout, so OnBeforeDraw does not dirty children while they
			// are being rebuilt. The finally block clears it even if layout throws.
			positioning = true;

			UIElementsCollection oldElements = childElementsCollection;
			RecordGridEditor recordEditor = Editor as RecordGridEditor;
			EmbeddableElementDisplayStyle displayStyle = GetDisplayStyle();

			// Dropping the collection makes the children added below start fresh. The old elements
			// stay in oldElements so ExtractExistingElement can reuse them.
			if( childElementsCollection != null )
				childElementsCollection = null;

			EditorWithTextUIElement textElement = (EditorWithTextUIElement)UIElement.ExtractExistingElement( oldElements, typeof( EditorWithTextUIElement ), true );
			if( textElement == null )
				textElement = new EditorWithTextUIElement( this, Owner, Editor, OwnerContext, IncludeEditElements, ReserveSpaceForEditElements, DrawOuterBorders, IsToolTip );
			else
				textElement.Initialize( Owner, Editor, OwnerContext, IncludeEditElements, ReserveSpaceForEditElements, DrawOuterBorders, IsToolTip );

			bool showIndicator = true;
			bool omitIndicatorSpace = false;

			// Border width feeds the icon and text geometry: 2 for Office2000, 1 for OfficeXP and
			// 0 for any other style.
			int borderWidth = 0;
			if( displayStyle == EmbeddableElementDisplayStyle.Office2000 )
				borderWidth = 2;
			else if( displayStyle == EmbeddableElementDisplayStyle.OfficeXP )
				borderWidth = 1;

			int indicatorSize = 0;
			int indentWidth = MeasureWidthFor( editor.GetElementOutlineLevel( this ) );
			bool showNotifications = true;

			// Tooltips drop the indent, the toggle, the toggle's reserved space and the icons,
			// leaving only the text.
			if( IsToolTip )
			{
				omitIndicatorSpace = true;
				showIndicator = false;
				showNotifications = false;
				indentWidth = 0;
			}

			if( !recordEditor.HasChildRecords( this ) )
				showIndicator = false;

			// While this element is being edited, the toggle and icons are hidden and the indent
			// is capped at three fifths of the inner width. With a 100 pixel width and a 90 pixel
			// indent, the indent becomes 60.
			if( recordEditor.IsInEditMode && recordEditor.ElementBeingEdited == this )
			{
				showIndicator = false;
				showNotifications = false;
				indentWidth = Math.Min( indentWidth, RectInsideBorders.Width * 3 / 5 );
			}

			int indicatorGap = 0;
			if( showIndicator )
			{
				ExpansionToggleElement toggle = (ExpansionToggleElement)UIElement.ExtractExistingElement( oldElements, typeof( ExpansionToggleElement ), true );
				if( toggle == null )
					toggle = new ExpansionToggleElement( this );

				indicatorSize = ExpansionToggleElement.GetDefaultSize();
				// With the default size of 9, the gap between the indent and the toggle is 9 / 4 =
				// 2 pixels.
				indicatorGap = indicatorSize / 4;

				// Clamps the toggle to the available height so it fits a short row.
				if( displayStyle == EmbeddableElementDisplayStyle.Standard )
					indicatorSize = Math.Min( indicatorSize, RectInsideBorders.Height );
				else if( displayStyle == EmbeddableElementDisplayStyle.OfficeXP || displayStyle == EmbeddableElementDisplayStyle.Office2000 )
					indicatorSize = Math.Min( indicatorSize, Rect.Height - borderWidth * 2 );

				// Centres the toggle vertically: a 9 pixel toggle in a 17 pixel inner height gets
				// a top offset of 4.
				int indicatorTop = Math.Max( 0, ( RectInsideBorders.Height - indicatorSize ) / 2 );
				toggle.Rect = new Rectangle( RectInsideBorders.Left + indentWidth + indicatorGap, RectInsideBorders.Top + indicatorTop, indicatorSize, indicatorSize );
				indicatorRect = toggle.Rect;

				toggle.SetIsExpanded( recordEditor.IsRecordExpanded( this ) );

				ChildElements.Add( toggle );
			}
			else
			{
				indicatorRect = Rectangle.Empty;
				// Without a toggle, the same space is still reserved outside tooltips, so text in
				// rows with and without children lines up.
				if( !omitIndicatorSpace )
				{
					indicatorSize = ExpansionToggleElement.GetDefaultSize();
					indicatorGap = indicatorSize / 4;
				}
			}

			// the notification icons are stacked from the right edge
			int notificationWidth = 0;
			if( showNotifications )
			{
				IRecordGridNotifiable record = recordEditor.GetRecordOptions( this );
				if( record != null && record.HasRecordGridCellNotifications )
				{
					RecordGrid grid = Control as RecordGrid;
					if( grid != null )
					{
						short[] notifications = record.RecordGridCellNotifications;
						if( notifications != null )
						{
							foreach( short notification in notifications )
							{
								Image icon = grid.GetRowIcon( notification );
								if( icon == null )
									continue;

								ImageUIElement imageElement = (ImageUIElement)UIElement.ExtractExistingElement( oldElements, typeof( ImageUIElement ), true );
								if( imageElement == null )
									imageElement = new ImageUIElement( this, icon );
								else
									imageElement.Image = icon;

								int spacing = 2;
								imageElement.Scaled = true;
								imageElement.MaintainAspectRatio = true;

								Size imageSize = imageElement.ImageRect.Size;
								int iconHeight = imageSize.Height;
								if( displayStyle == EmbeddableElementDisplayStyle.Standard )
									iconHeight = Math.Min( iconHeight, RectInsideBorders.Height );
								else if( displayStyle == EmbeddableElementDisplayStyle.OfficeXP || displayStyle == EmbeddableElementDisplayStyle.Office2000 )
									iconHeight = Math.Min( iconHeight, Rect.Height - borderWidth * 2 );

								int iconWidth = imageSize.Width;
								if( imageSize.Height > 0 )
									iconWidth = (int)Math.Round( iconWidth * (iconHeight / (double)imageSize.Height ), 0 );

								int iconTop = Math.Max( 0, ( RectInsideBorders.Height - iconHeight ) / 2 );
								// Each icon sits to the left of those already placed.
								// notificationWidth grows by the icon width, the border and 2
								// pixels of spacing, so two 12 pixel icons with border 1 total 30.
								imageElement.Rect = new Rectangle( RectInsideBorders.Right - iconWidth - notificationWidth - borderWidth - spacing, RectInsideBorders.Top + iconTop, iconWidth, iconHeight );
								notificationWidth += iconWidth + borderWidth + spacing;

								ChildElements.Add( imageElement );
							}
						}
					}
				}
			}

			int indicatorSpace = 0;
			// Outside tooltips this is the toggle size plus its gap, for example 9 + 2 = 11; in
			// tooltips it is 0.
			if( showIndicator || !omitIndicatorSpace )
				indicatorSpace = indicatorSize + indicatorGap;

			int padding = omitIndicatorSpace ? 0 : 1;

			// Standard style places the text after the indent, a 1 pixel pad, the toggle space and
			// another pad, and reserved counts the same widths plus the icons. With indent 16,
			// toggle space 11 and no icons, the text starts at the inner left plus 29 and is 29
			// plus the border width narrower.
			if( displayStyle == EmbeddableElementDisplayStyle.Standard )
			{
				int textLeft = RectInsideBorders.Left + indentWidth;
				int reserved = indentWidth + notificationWidth;
				if( !IsToolTip )
				{
					textLeft += padding;
					reserved += padding;
				}

				textLeft += indicatorSpace;
				if( indicatorSpace > 0 )
				{
					textLeft += padding;
					reserved += indicatorSpace + padding;
				}

				textElement.Rect = new Rectangle( textLeft, RectInsideBorders.Top, RectInsideBorders.Width - reserved - borderWidth, RectInsideBorders.Height );
			}
			else
			{
				// Office styles measure from the outer Rect: one pixel plus border, indent and
				// toggle space. The width also subtracts the icons and a fixed 4 pixels.
				int textLeft = Rect.Left + 1 + borderWidth + indentWidth + indicatorSpace;
				textElement.Rect = new Rectangle( textLeft, Rect.Top + borderWidth, Rect.Width - ( indicatorSpace + indentWidth + borderWidth + notificationWidth ) - 4, Rect.Height - borderWidth * 2 );
			}

			// In edit mode the text element is not added as a child. Its rectangle, inset 3 pixels
			// on the left and clipped to ClipRect, becomes the editor's text box bounds.
			if( IsInEditMode )
			{
				if( recordEditor == null )
					return;

				int textInset = 3;
				recordEditor.TextBoxBounds = new Rectangle( textElement.Rect.Left + textInset, textElement.Rect.Top, textElement.Rect.Width - textInset, textElement.Rect.Height );

				Rectangle bounds = recordEditor.TextBoxBounds;
				ClipToClipRect( ref bounds );
				recordEditor.TextBoxBounds = bounds;
			}
			else
			{
				ChildElements.Add( textElement );
			}
		}
		finally
		{
			positioning = false;
		}
	}

	public override bool Enabled
	{
		get
		{
			// Enabled state is read from the owner for this context; the setter only forwards to
			// the base.
			return Owner.IsEnabled( OwnerContext );
		}
		set
		{
			base.Enabled = value;
		}
	}

	public override bool IsDataFullyVisible
	{
		get
		{
			// Returns false when there is no text element or control. Multi-line text is checked
			// against the height and single-line text against the width. Then the toggle size and
			// indent are added, and the total is compared with the inner width.
			EditorWithTextDisplayTextUIElement textElement = GetDescendant( typeof( EditorWithTextDisplayTextUIElement ) ) as EditorWithTextDisplayTextUIElement;
			if( textElement == null )
				return false;

			System.Windows.Forms.Control control = Owner.GetControl( OwnerContext );
			if( control == null )
				return false;

			AppearanceData appearance = new AppearanceData();
			// Only the fore colour and font are requested, since those are all the measurement
			// needs.
			AppearancePropFlags flags = AppearancePropFlags.ForeColor | AppearancePropFlags.FontData;
			InitAppearance( ref appearance, ref flags );

			Graphics graphics = control.CreateGraphics();
			Font font = appearance.CreateFont( control.Font );
			Font measureFont = font != null ? font : control.Font;

			Size textSize;
			if( textElement.MultiLine )
				textSize = graphics.MeasureString( textElement.Text, measureFont, textElement.RectInsideBorders.Width ).ToSize();
			else
				textSize = graphics.MeasureString( textElement.Text, measureFont ).ToSize();

			textSize.Width -= textElement.Padding.Width;
			textSize.Height -= textElement.Padding.Height;

			// Only the font created here is disposed; the control's own font is left alone.
			if( font != null )
				font.Dispose();
			graphics.Dispose();

			if( textElement.MultiLine )
			{
				if( textSize.Height > textElement.RectInsideBorders.Height )
					return false;
			}
			else if( textSize.Width > textElement.RectInsideBorders.Width )
			{
				return false;
			}

			RecordGridEditor recordEditor = Editor as RecordGridEditor;
			int outlineLevel = 0;
			if( recordEditor != null )
				outlineLevel = recordEditor.GetElementOutlineLevel( this );

			textSize.Width += ExpansionToggleElement.GetDefaultSize();
			textSize.Width += MeasureWidthFor( outlineLevel );

			return textSize.Width <= RectInsideBorders.Width;
		}
	}

	protected override void OnBeforeDraw()
	{
		// Outside layout, each draw marks the children dirty so they are positioned again.
		if( !positioning )
			DirtyChildElements( false );

		base.OnBeforeDraw();
	}

	protected override bool DrawTheme( ref UIElementDrawParams drawParams )
	{
		// Draws the OS themed edit box only when the control uses themes, the style is Standard
		// and outer borders are drawn; otherwise returns false.
		UltraControlBase control = Control as UltraControlBase;
		if( control == null || control.UseOsThemes == DefaultableBoolean.False )
			return false;

		if( GetDisplayStyle() != EmbeddableElementDisplayStyle.Standard )
			return false;

		if( !DrawOuterBorders )
			return false;

		ThemedEdit.EditState state = ThemedEdit.EditState.Normal;
		if( Owner.IsReadOnly( OwnerContext ) )
			state = ThemedEdit.EditState.ReadOnly;
		// A disabled state overrides read-only when both apply.
		if( !Owner.IsEnabled( OwnerContext ) )
			state = ThemedEdit.EditState.Disabled;

		return XPThemes.Edit.DrawEditArea( state, ref drawParams, Rect, drawParams.InvalidRect );
	}

	private void ClipToClipRect( ref Rectangle rect )
	{
		// Intersects rect with ClipRect in place, keeping the overlapping part.
		Rectangle clip = ClipRect;
		int left = Math.Max( rect.Left, clip.Left );
		int top = Math.Max( rect.Top, clip.Top );
		int right = Math.Min( rect.Right, clip.Right );
		int bottom = Math.Min( rect.Bottom, clip.Bottom );
		rect = new Rectangle( left, top, right - left, bottom - top );
	}

	internal EmbeddableElementDisplayStyle GetDisplayStyle()
	{
		return Owner.GetDisplayStyle( OwnerContext );
	}
}

// expansion indicator shown inside the editor element; it only keeps
// its own expansion state.
//
internal class ExpansionToggleElement : ExpansionIndicatorUIElement
{
	// cache the expansion state of this element
	private bool expanded;

	public ExpansionToggleElement( Infragistics.Win.UIElement parent )
		: base( parent )
	{
	}

	/// <summary>
	/// Flips only the local flag, which IsOpen reports. PositionChildElements resets it from the
	/// editor through SetIsExpanded on each layout.
	/// </summary>
	protected override void Toggle()
	{
		expanded = !expanded;
	}

	public override bool IsOpen
	{
		get
		{
			return expanded;
		}
	}

	public bool GetIsExpanded()
	{
		return expanded;
	}

	public void SetIsExpanded( bool expand )
	{
		this.expanded = expand;
	}

	public static int GetDefaultSize()
	{
		// The fixed 9 pixel size is used for layout, the indicator gap and the IsDataFullyVisible
		// width check.
		return 9;
	}
}
