/*
 * Turns the application's document settings into one of two looks and pushes that look onto
 * Infragistics toolbars, tabbed MDI managers and grids, Actipro tab strips and plain panels. The
 * constructor and UpdateVisualStyle read the DocumentModel to pick the stored visual style. The
 * Get methods and every Apply method then branch on that stored value, and several also read the
 * classic-colours setting afresh on each call. Within this class only UpdateVisualStyle fires the
 * Changed notification, so listeners added through AddChangedListener learn of a switch and can
 * call the Apply methods again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabbedMdi;
using ActiproSoftware.UIStudio.TabStrip;
using Infragistics.Win;
using Dalriza.Achieve.Model;

/// <summary>
/// Holds the settings object and the derived style but no references to the controls it styles, so
/// restyling after a change means calling the Apply methods again for each control.
/// </summary>
public class ThemeStyler
{
	#region Properties..

		#region VisualStyle
		/// <summary>
		/// Gets the Visual Style
		/// </summary>
        public AchieveVisualStyles GetVisualStyle()
        {
            // Returns the value last computed from settings by the constructor or
            // UpdateVisualStyle; it does not re-read the settings itself.
            return this.visualStyle;
        }
		#endregion

        #region ToolbarsManagerStyle
        /// <summary>
		/// Gets the UltraToolbarsManager Style.
		/// </summary>
        public ToolbarStyle GetToolbarStyle()
        {
            // The toolbar style depends on both the chosen look and the classic-colours setting:
            // Default gives Office2003, otherwise the setting picks OfficeXP or Office2007.
            if ((visualStyle == AchieveVisualStyles.Default))
            {
                return ToolbarStyle.Office2003;
            }
            else
            {
                // The classic-colours setting is read on every call rather than cached, so a
                // change to it takes effect without UpdateVisualStyle being called.
                if (settings.UsesClassicOfficeColors())
                {
                    return ToolbarStyle.OfficeXP;
                }
                else
                {
                    return ToolbarStyle.Office2007;
                }
            }
        }
		#endregion

        #region TabbedMdiViewStyle
        /// <summary>
		/// Gets the UltraTabbedMdiManager ViewStyle
		/// </summary>
        public ViewStyle GetTabbedMdiViewStyle()
        {
            // Mirrors GetToolbarStyle: Default maps to Office2003, and otherwise classic colours
            // select Standard and the rest Office2007. Example: an Office look with classic
            // colours off yields Office2007.
            if ((visualStyle == AchieveVisualStyles.Default))
            {
                return ViewStyle.Office2003;
            }
            else
            {
                if (settings.UsesClassicOfficeColors())
                {
                    return ViewStyle.Standard;
                }
                else
                {
                    return ViewStyle.Office2007;
                }
            }
        }
		#endregion

		#endregion //..Properties

	
	#region Private Properties..

		/// <summary>
		/// Source of every style decision; set once in the constructor and queried again by the Get
		/// and Apply methods.
		/// </summary>
		private DocumentModel settings;

		/// <summary>
		/// This initial value is always replaced in the constructor, which picks Office2003 when
		/// the settings use the Office look and Default otherwise.
		/// </summary>
		private AchieveVisualStyles visualStyle = AchieveVisualStyles.Office2003;

		#endregion


	#region Constructor..

		#region ThemeStyler

		/// <summary>
		/// Initializes a new instance of the ThemeStyler class
		/// </summary>
		public ThemeStyler(DocumentModel Settings)
		{
			// Settings is dereferenced on the next line, so a null argument throws here.
			this.settings = Settings;
			if (Settings.UsesOfficeVisualStyle())
			{
				this.visualStyle = AchieveVisualStyles.Office2003;
			}
			else
			{
				this.visualStyle = AchieveVisualStyles.Default;
			}
		}

		#endregion

		#endregion //.. Constructor

	#region Methods..

		#region UpdateVisualStyle
		
		/// <summary>
		/// Looks at the current Application Settings and determines what VisualStyle
		/// to use in generating our theme
		/// </summary>
		public void UpdateVisualStyle()
		{
			// Same decision as the constructor, repeated so a settings change can be picked up
			// after construction.
			if (this.settings.UsesOfficeVisualStyle())
			{
				this.visualStyle = AchieveVisualStyles.Office2003;
			}
			else
			{
				this.visualStyle = AchieveVisualStyles.Default;
			}
			// Raised even when the style did not change, so listeners re-apply styling on every
			// call.
			this.OnChanged(EventArgs.Empty);
		}
		#endregion

    #region ApplyToolbarStyle(UltraToolbarsManager)

        /// <summary>
        /// Applies the current Visual Style to the Toolbars Manager
        /// </summary>
        /// <param name="Manager"></param>
        public void ApplyToolbarStyle(UltraToolbarsManager Manager)
        {
            // A null manager is ignored.
            if (Manager != null)
            {
                Manager.Style = this.GetToolbarStyle();
            }
        }

    #endregion

    #region ApplyTabbedMdiStyle(UltraTabbedMdiManager)

        /// <summary>
        /// Applies the visual style to the UltraTabbedMdiManager
        /// </summary>
        /// <param name="Manager"></param>
        public void ApplyTabbedMdiStyle(Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager Manager)
        {
            if (Manager != null)
            {

                // These four properties are set whatever the look, so they hold in both the
                // Office2003 and Default branches.
                Manager.TabSettings.ActiveTabAppearance.FontData.Bold = DefaultableBoolean.True;
                Manager.ViewStyle = this.GetTabbedMdiViewStyle();
                Manager.AllowNestedTabGroups = DefaultableBoolean.True;
                Manager.AllowMaximize = true;

                // Only the Office2003 look paints the tab area: classic colours take the Office
                // 2003 dock-area gradient and the rest take the class's own blue pair, both drawn
                // horizontally.
                if ((this.visualStyle == AchieveVisualStyles.Office2003))
                {
                    if (settings.UsesClassicOfficeColors())
                    {
                        Manager.TabGroupSettings.TabAreaAppearance.BackColor = Office2003ColorTable.Colors.DockAreaGradientDark;
                        Manager.TabGroupSettings.TabAreaAppearance.BackColor2 = Office2003ColorTable.Colors.DockAreaGradientLight;
                        Manager.TabGroupSettings.TabAreaAppearance.BackGradientStyle = GradientStyle.Horizontal;
                    }
                    else
                    {
                        Manager.TabGroupSettings.TabAreaAppearance.BackColor = TabBackColorStart;
                        Manager.TabGroupSettings.TabAreaAppearance.BackColor2 = TabBackColorEnd;
                        Manager.TabGroupSettings.TabAreaAppearance.BackGradientStyle = GradientStyle.Horizontal;
                    }
                }
                else
                {
                    // Resetting the three appearance values returns the tab area to the manager's
                    // defaults, which clears any gradient left from an earlier Office2003
                    // application.
                    Manager.TabGroupSettings.TabAreaAppearance.ResetBackColor();
                    Manager.TabGroupSettings.TabAreaAppearance.ResetBackColor2();
                    Manager.TabGroupSettings.TabAreaAppearance.ResetBackGradientStyle();
                }
            }
        }

    #endregion

    #region ApplyGridStyle(UltraGridBase)

        /// <summary>
        /// Applies the current visual style to the UltraGridBase control.
        /// </summary>
        /// <param name="Grid"></param>
        public void ApplyGridStyle(RecordGrid Grid, Color newBackColor, bool NewBackColorBlank)
        {
            // Refresh records whether any appearance value changed, so Grid.Refresh runs only when
            // something did; the two reset flags defer clearing to the shared block at the end.
            bool Refresh = false;
            bool ResetBackColor = false;
            bool ResetBackColor2 = false;

            if ((this.visualStyle == AchieveVisualStyles.Office2003))
            {
                if (newBackColor.IsEmpty)
                {
                    // The gradient is used only when the settings enable grid gradients and the
                    // caller marks the colour as blank; otherwise the explicit colours are
                    // cleared.
                    if ((settings.UsesGridGradients() && NewBackColorBlank))
                    {
                        if (settings.UsesClassicOfficeColors())
                        {
                            // Only the first colour is compared, so an existing gradient whose
                            // first colour matches is left as it is and no refresh is requested.
                            if (!(Grid.DisplayLayout.Appearance.BackColor.Equals(Infragistics.Win.Office2003ColorTable.Colors.OutlookNavPaneGroupHeaderGradientLight)))
                            {
                                Grid.DisplayLayout.Appearance.BackColor = Infragistics.Win.Office2003ColorTable.Colors.OutlookNavPaneGroupHeaderGradientLight;
                                Grid.DisplayLayout.Appearance.BackColor2 = Infragistics.Win.Office2003ColorTable.Colors.OutlookNavPaneGroupHeaderGradientDark;
                                Grid.DisplayLayout.Appearance.BackGradientStyle = GradientStyle.Vertical;
                                Refresh = true;
                            }
                        }
                        else
                        {
                            // Example: on the first call with gradients on and classic colours
                            // off, BackColor is not yet GridBackColorStart, so the gradient is
                            // written and the grid refreshed; a second identical call finds the
                            // match and does nothing.
                            if (!(Grid.DisplayLayout.Appearance.BackColor.Equals(GridBackColorStart)))
                            {
                                Grid.DisplayLayout.Appearance.BackColor = GridBackColorStart;
                                Grid.DisplayLayout.Appearance.BackColor2 = GridBackColorEnd;
                                Grid.DisplayLayout.Appearance.BackGradientStyle = GradientStyle.Vertical;
                                Refresh = true;
                            }
                        }
                    }
                    else
                    {
                        // Both colours are cleared, and because ResetBackColor2 also drives the
                        // gradient-style reset below, the gradient style is cleared too.
                        ResetBackColor = true;
                        ResetBackColor2 = true;
                    }
                }
                else
                {
                    // An explicit colour replaces the gradient, so the second colour is cleared
                    // while the first is overwritten. A refresh is requested when the first
                    // colour changes.
                    ResetBackColor2 = true;
                    if (!(Grid.DisplayLayout.Appearance.BackColor.Equals(newBackColor)))
                    {
                        Grid.DisplayLayout.Appearance.BackColor = newBackColor;
                        Refresh = true;
                    }
                }
            }
            else
            {
                // Outside the Office2003 look no gradient is used: the second colour and gradient
                // style are cleared and the given colour, even an empty one, becomes the first
                // colour.
                ResetBackColor2 = true;
                if (!(Grid.DisplayLayout.Appearance.BackColor.Equals(newBackColor)))
                {
                    Grid.DisplayLayout.Appearance.BackColor = newBackColor;
                    Refresh = true;
                }
            }
            // Resets run only for properties that were explicitly set, so a grid already at its
            // defaults does not trigger a refresh.
            if ((ResetBackColor && Grid.DisplayLayout.Appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)))
            {
                Grid.DisplayLayout.Appearance.ResetBackColor();
                Refresh = true;
            }
            if ((ResetBackColor2 && Grid.DisplayLayout.Appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2)))
            {
                Grid.DisplayLayout.Appearance.ResetBackColor2();
                Refresh = true;
            }
            // The gradient-style reset is tied to ResetBackColor2 rather than to a flag of its
            // own.
            if ((ResetBackColor2 && Grid.DisplayLayout.Appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle)))
            {
                Grid.DisplayLayout.Appearance.ResetBackGradientStyle();
                Refresh = true;
            }
            if (Refresh)
            {
                Grid.Refresh();
            }
        }

    #endregion

    #region ApplyPanelStyle(Panel)

        /// <summary>
        /// Applies the current visual style to the current Panel control.
        /// </summary>
        /// <param name="P"></param>
        public void ApplyPanelStyle(Panel P)
        {
            // Office2003 takes the task-pane colour from the Office 2003 table with classic
            // colours, or the class's own blue without them; the Default look uses the system
            // ControlDark colour. Each assignment is made only when the current colour differs.
            if ((this.visualStyle == AchieveVisualStyles.Office2003))
            {
                if (settings.UsesClassicOfficeColors())
                {
                    if (!(P.BackColor.Equals(Infragistics.Win.Office2003ColorTable.Colors.TaskPaneNavigationArea)))
                    {
                        P.BackColor = Infragistics.Win.Office2003ColorTable.Colors.TaskPaneNavigationArea;
                    }
                }
                else
                {
                    if (!(P.BackColor.Equals(ThemeStyler.TaskPaneBackColor)))
                    {
                        P.BackColor = ThemeStyler.TaskPaneBackColor;
                    }
                }
            }
            else
            {
                if (!(P.BackColor.Equals(SystemColors.ControlDark)))
                {
                    P.BackColor = SystemColors.ControlDark;
                }
            }
        }

    #endregion

    #region ApplyTabStripRenderer(TabStrip)

        /// <summary>
        /// Applies the current visual style to the specified TabStrip
        /// </summary>
        public void ApplyTabStripRenderer(ActiproSoftware.UIStudio.TabStrip.TabStrip CurrentTabStrip)
        {
            // A null tab strip is ignored.
            if (CurrentTabStrip == null)
            {
                return;
            }

            if ((this.visualStyle == AchieveVisualStyles.Office2003))
            {
                // A new renderer is created on every call and replaces whatever renderer the strip
                // had.
                CurrentTabStrip.Renderer = new Office2003DocumentWindowTabStripRenderer();
            }
            else
            {
                VisualStudio2005DocumentWindowTabStripRenderer Renderer1 = new VisualStudio2005DocumentWindowTabStripRenderer();
                // The selected tab gets a solid Control-coloured background instead of the
                // renderer's own fill.
                Renderer1.TabStripTabSelectedBackgroundFill = new ActiproSoftware.Drawing.SolidColorBackgroundFill(SystemColors.Control);
                CurrentTabStrip.Renderer = Renderer1;
            }
        }

    #endregion

	#endregion //..Methods

	#region Events..

    #region Changed

        /// <summary>
        /// Adds a listener to the Changed notification
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void AddChangedListener(EventHandler value)
        {
            // Delegate.Combine returns the other argument when one is null, so the first listener
            // becomes the whole handler.
            this.changedHandler = ((EventHandler)System.Delegate.Combine(this.changedHandler, value));
        }

        /// <summary>
        /// Removes a listener from the Changed notification
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void RemoveChangedListener(EventHandler value)
        {
            // Removing the last listener leaves the field null, which OnChanged checks for.
            this.changedHandler = ((EventHandler)System.Delegate.Remove(this.changedHandler, value));
        }

        /// <summary>
        /// Fires the Changed notification
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnChanged(System.EventArgs e)
        {
            // The handler is null when no listeners are registered, so this check avoids invoking
            // a null delegate.
            if ((this.changedHandler != null))
            {
                this.changedHandler(this, e);
            }
        }

        /// <summary>
        /// Multicast delegate holding every Changed listener; null while none are registered.
        /// </summary>
        private EventHandler changedHandler;

        #endregion

    #endregion

	#region Private Members..

		// tab area gradient colors
		protected static readonly Color TabBackColorStart = Color.FromArgb(158, 190, 245);

		/// <summary>
		/// Second colour of the horizontal tab-area gradient, paired with TabBackColorStart when
		/// classic colours are off.
		/// </summary>
		protected static readonly Color TabBackColorEnd = Color.FromArgb(195, 218, 249);

		// grid gradient colors
		protected static readonly Color GridBackColorStart = Color.FromArgb(203, 225, 252);

		/// <summary>
		/// Second colour of the vertical grid gradient; only GridBackColorStart is compared when
		/// deciding whether the gradient is already applied.
		/// </summary>
		protected static readonly Color GridBackColorEnd = Color.FromArgb(125, 165, 224);

		// panel color
		protected static readonly Color TaskPaneBackColor = Color.FromArgb(125, 165, 224);

		#endregion
		
}
