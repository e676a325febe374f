using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

    /// <summary>
    /// Layout manager which places controls in a single row, from left to right.
    /// One control can be set to spring, taking up or giving back the extra room.
    /// </summary>
    public class ControlLayoutManager : Component
    {
        #region Fields

        private Control _container;
        private bool _autoSizeAllowed;
        private bool _resizing;
        private Control _spring;

        /// <summary>
        /// Internal data structure class to hold control and width info. 
        /// </summary>
        protected class LayoutEntry
        {
            #region Constructors

            /// <summary>
            /// Constructs a LayoutEntry.
            /// </summary>
            /// <param name="ctrl">The control.</param>
            /// <param name="width">The offset of the control.</param>
            public LayoutEntry(Control ctrl, double width)
            {
                _control = ctrl;
                // The width is an offset in average character widths of the container font, not
                // pixels; RecalcLayout scales it.
                _width = width;
            }


            #endregion Constructors

            #region General props

            private Control _control;
            private double _width;

            /// <summary>
            /// The control being laid out.
            /// </summary>
            public Control HostedControl
            {
                get { return _control; }
                set { _control = value; }
            }
            /// <summary>
            /// The offset of the control, in average character widths.
            /// </summary>
            public double Proportion
            {
                get { return _width; }
                set { _width = value; }
            }

            #endregion General props
        }

        /// <summary>
        /// Hold a many to one relationship of Control to LayoutEntry class
        /// </summary>
        private System.Collections.ArrayList _widthItems = new Dalriza.StrictArrayList(typeof(LayoutEntry));

        #endregion Fields

        #region Constructors


        /// <summary>
        /// Constructor.
        /// </summary>
        public ControlLayoutManager() : this(null)
        {
        }

        /// <summary>
        /// Construct a ControlLayoutManager
        /// </summary>
        /// <param name="container">The components container, or null.</param>
        public ControlLayoutManager(IContainer container)
        {
            // add the form to the components catcher
            if (container != null)
                container.Add(this);
        }


        #endregion Constructors

        #region Public methods
        /// <summary>
        /// Add a control to the controls collection. First one comes first, and each subsequent
        /// control gets added to the right, in a ribbon. The width stored for the control
        /// is its offset from the previous control, in average character widths of the
        /// container's font.
        /// </summary>
        /// <param name="ctrl">The control.</param>
        /// <param name="width">The offset of the control.</param>
        public virtual void AddControl( Control ctrl, double width )
        {
            // dont accept a null parameter
            if (ctrl == null )
                throw new ArgumentException("Control passed in was null.", "ctrl");

            // check to see if the control is already in the collection
            if( Find( ctrl ) != null )
                return;

            // A control already present is ignored, so each control gets one entry and one
            // SizeChanged handler.
            _widthItems.Add( new LayoutEntry( ctrl, width ) );

            // The handler is not removed in RemoveControl, so a removed control's size changes
            // still start a relayout.
            ctrl.SizeChanged += new EventHandler( this.OnControlSizeChanged );
        }

        /// <summary>
        /// Remove a control from the control collection. Any placed after it will collapse into
        /// the spot where the control was taking up room unless RecalcLayout is called.
        /// </summary>
        /// <param name="ctrl">The control.</param>
        public virtual void RemoveControl( Control ctrl )
        {
            // find the control
			LayoutEntry item = Find( ctrl );

            // remove it
			_widthItems.Remove( item );
        }

        /// <summary>
        /// Find the width item for a control.. or return null
        /// </summary>
        /// <param name="ctrl">The control.</param>
        /// <returns>The entry for the control, or null.</returns>
        protected virtual LayoutEntry Find( Control ctrl )
        {
            LayoutEntry find = null;

			foreach (LayoutEntry item in _widthItems)
			{
				if (ctrl == item.HostedControl)
				{
					find = item;
					break;
				}
			}

			return find;
        }

        /// <summary>
        /// Lay all the controls out in a row.
        /// </summary>
        protected virtual void RecalcLayout()
        {
            // The flag stops the resize and layout events caused by moving and sizing controls
            // below from starting another layout.
            _resizing = true;
            try
            {
                #region WhereControlsAreSubjectToReLayout

            if( _container == null )
                return;

            // Gives the average character size of the container font; for example an offset of 2.5
            // with an average width of 6 px puts a control 15 px right of the one before it.
            SizeF _formSize = Form.GetAutoScaleSize( _container.Font );

            // What have the accumulative control widths been
            // xPosition is where the next control should be parked
            int xPosition = 0;
            
            // go through the collection of controls and reset the
            // dimensions of the control
            foreach( LayoutEntry control in _widthItems )
            {
				// resize the control
                int x = xPosition + (int) ( control.Proportion * _formSize.Width );

				// Without vertical centring each control keeps its own Y.
				int y = control.HostedControl.Location.Y;

                // if vertical centered, do it
				if( _verticallyCentered )
					y = ( _container.Height - control.HostedControl.Height ) / 2;

                
				// set the control's location: previous xpos, position of control
				control.HostedControl.Location = new System.Drawing.Point( x, y );

                // remember our previous x position for the next control width's position

				xPosition = control.HostedControl.Right;
            }

            // the spring control
			if( this.AutoSizeEnabled )
			{
				if( xPosition > this.HostControl.Width )
				{
					// The 4 px margin is kept on the right; for example with a row ending at 510
					// in a 500 px host, the spring shrinks by 14.
					int maxDiff = xPosition - this.HostControl.Width + 4;

					if(  _spring != null ) 
					{
						// Make sure that the spring control width is not less than 25
						int newWidth = Math.Max(25, _spring.Width - maxDiff);
						// A spring control implementing ISpringLayout sets its own width; others
						// have Width set directly.
						if( _spring is ISpringLayout )
						{
							((ISpringLayout) _spring).Spring( newWidth );
						}
						else
						{
							_spring.Width = newWidth;
						}
					}
				}
				else
				{
					// The container is too wide
					// if some one resizes the container width let the spring
					// control take the extra width...
					int extWidth = Math.Max(0, this.HostControl.Width - xPosition - 4);
					if(  _spring != null ) 
					{
						if( _spring is ISpringLayout )
						{
							((ISpringLayout) _spring).Spring( _spring.Width + extWidth );
						}
						else
						{
							_spring.Width = _spring.Width + extWidth;
						}
					}
				}

				// place the controls again so they follow the new spring width
				xPosition = 0;
				foreach( LayoutEntry control in _widthItems )
				{
					int x = xPosition + (int) ( control.Proportion * _formSize.Width );
					control.HostedControl.Location = new System.Drawing.Point( x, control.HostedControl.Location.Y );
					xPosition = control.HostedControl.Right;
				}
			}
                #endregion WhereControlsAreSubjectToReLayout
            }
            finally
            {
                _resizing = false;
            }
        }
        #endregion Puplic methods
        
        #region Dispose
        /// <summary>
        /// Dispose.
        /// </summary>
        /// <param name="disposing">Disposing or not.</param>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if (_container != null)
                {
                    // Only the Layout handler is removed; the Resize handler added in HostControl
                    // is not removed here.
                    _container.Layout -= new LayoutEventHandler( this.OnContainerLayout );
	                _container = null;
                }

                _widthItems.Clear();
            }

            // call the base
            base.Dispose( disposing );
        }
        #endregion Dispose

        #region Event handlers

        /// <summary>
        /// All three handlers skip while a layout is running, so no layout runs inside another.
        /// </summary>
        private void OnContainerLayout(object sender, LayoutEventArgs e)
        {
            if (!_resizing)
            {
                RecalcLayout();
            }
        }

        private void OnControlSizeChanged(object sender, EventArgs e)
        {
            if (!_resizing)
            {
                RecalcLayout();
            }
        }

        private void OnContainerResize(object sender, EventArgs e)
        {
            if (!_resizing)
            {
                RecalcLayout();
            }
        }

        #endregion Event handlers

        #region Properties

        /// <summary>
        /// Set the container control.
        /// </summary>
        public Control HostControl
        {
            get { return _container; }
            set 
            {
                // If there's already one set, remove the event handler...
                if (_container != null)
                {
                    // Only the Layout handler comes off the old container; its Resize handler
                    // stays attached.
                    _container.Layout -= new LayoutEventHandler( this.OnContainerLayout );
                }
                
                // Set the container
                _container = value; 

                // If the sents a new container, add the event handler...
                if (value != null)
                {
                    _container.Layout += new LayoutEventHandler( this.OnContainerLayout );
                    _container.Resize += new EventHandler( this.OnContainerResize );
                }
            }
        }

		private bool _verticallyCentered;

		/// <summary>
		/// Whether or not the controls like to be vertically centered.
		/// </summary>
		public bool VerticallyCentered
		{
			get { return _verticallyCentered; }
			set { _verticallyCentered = value; }
		}

        /// <summary>
        /// Set auto sizing enabled.
        /// </summary>
        public bool AutoSizeEnabled
        {
            get { return _autoSizeAllowed; }
            set { _autoSizeAllowed = value; }
        }


        /// <summary>
        /// Set the control that is the fat one that fills the extra room.
        /// </summary>
        public Control SpringControl
        {
            get { return _spring; }
            set { _spring = value; }
        }
		#endregion Puplic get\set methods
    }
