using System;

namespace Dalriza.Achieve.MainForm
{
    /// <summary>
    /// Follows which view of the main window is active, as far as it offers record views and
    /// filters, and tells when that changes (the views-and-filters commands work on it).
    /// </summary>
    public class ActivationHandler
    {
        private IRecordViewSelector currentSelector;

        public event EventHandler CurrentSelectorChanged;

        public IRecordViewSelector CurrentSelector
        {
            get { return currentSelector; }
        }

        /// <summary>
        /// Called for every view that becomes active; a view without record views clears the
        /// selector.
        /// </summary>
        public void ViewActivationProcessing(IRecordViewSelector selector)
        {
            if (selector == currentSelector)
                return;
            if (currentSelector != null)
                currentSelector.CurrentRecordViewChanged -= new EventHandler(OnCurrentRecordViewChanged);
            currentSelector = selector;
            if (currentSelector != null)
                currentSelector.CurrentRecordViewChanged += new EventHandler(OnCurrentRecordViewChanged);
            OnCurrentRecordViewChanged(this, EventArgs.Empty);
        }

        private void OnCurrentRecordViewChanged(object sender, EventArgs e)
        {
            if (CurrentSelectorChanged != null)
                CurrentSelectorChanged(this, EventArgs.Empty);
        }
    }
}
