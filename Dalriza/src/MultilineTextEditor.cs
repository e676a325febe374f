using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;


    /// <summary>
    /// Text editor set up for entering multiple lines of text.
    /// </summary>
    public class MultilineTextEditor : UltraTextEditor
    {
        #region Constructors

        /// <summary>
        /// Constructs a MultilineTextEditor.
        /// </summary>
        public MultilineTextEditor()
        {
            // AlwaysInEditMode keeps the embedded editor active, so scrollbars and wrapping show
            // without first clicking in.
            base.Multiline = true;
            base.AcceptsReturn = true;
            base.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
            base.WordWrap = true;
            base.AlwaysInEditMode = true;
        }


        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets whether the UltraTextEditor is capable of scrolling to show
        /// information that can't fit in the display area.
        /// </summary>
        /// <remarks>
        /// <p class="body">The settings for scrollbars are defined by the <b>ScrollBars</b> Enumeration of
        /// the <see cref="System.Windows.Forms"/> Namespace. These are; None, Horizontal, Vertical, and
        /// Both.</p>
        /// </remarks>
        public System.Windows.Forms.ScrollBars ScrollBarVisibility
        {
            // Another name for the base Scrollbars property; setting either changes the same
            // value.
            set { base.Scrollbars = value; }
            get { return base.Scrollbars; }
        }

        #endregion Properties
    }
