/*
 * Gives DocumentModel a lazily created ProgressChartContext that links the document to a
 * preferences object and to a project query. MasterContext builds the context on first access and
 * returns that same instance afterwards. Preferences changed through it therefore apply for as
 * long as the model lives. Each preference is a boolean read through GetOption with a fallback
 * default and written through SetOption under a "ProgressChart/..." key.
 */
using System;
using System.Collections;
using Dalriza.Record;

/// <summary>
/// The main data as the goal progress chart (ProgressChartForm) reads it: the projects it lists and
/// its check boxes, kept with the options under "Options/ProgressChart/..." (name filter and smoothed
/// only start checked, as in the chart's designer).
/// </summary>
public partial class DocumentModel
{
    private ProgressChartContext masterContext;

    public ProgressChartContext MasterContext
    {
        get
        {
            // Created only on the first read, and the same object is returned on later reads.
            if (masterContext == null)
                masterContext = new ProgressChartContext(this);
            return masterContext;
        }
    }

    public class ProgressChartContext
    {
        private DocumentModel document;
        /// <summary>
        /// Made with the context, so each context owns exactly one preferences object.
        /// </summary>
        private ProgressChartPreferences preferences = new ProgressChartPreferences();

        public ProgressChartContext(DocumentModel document)
        {
            this.document = document;
        }

        public ProgressChartPreferences Preferences
        {
            get { return preferences; }
        }

        public ArrayList SelectProjectReferences(RecordSelectCriteria criteria)
        {
            // Passes the criteria unchanged to the database's project table. The untyped ArrayList
            // means callers must cast each item themselves.
            return document.GetDatabase().Projects.SelectBase(criteria);
        }
    }

    public class ProgressChartPreferences
    {
        public bool ShowTaskTracker2NameFilter
        {
            // Reads true until a value is stored under this key.
            get { return GetOption("ProgressChart/NameFilter", true); }
            set { SetOption("ProgressChart/NameFilter", value); }
        }

        public bool ShowTaskTracker2CodeFilter
        {
            // Reads false until a value is stored, as do ActiveOnly, AllTasks and MyActiveOnly.
            get { return GetOption("ProgressChart/CodeFilter", false); }
            set { SetOption("ProgressChart/CodeFilter", value); }
        }

        public bool ShowTaskTracker2ScheduledTasks
        {
            // The other option that starts true when nothing is stored.
            get { return GetOption("ProgressChart/ScheduledTasks", true); }
            set { SetOption("ProgressChart/ScheduledTasks", value); }
        }

        public bool ShowTaskTracker2ActiveOnly
        {
            get { return GetOption("ProgressChart/ActiveOnly", false); }
            set { SetOption("ProgressChart/ActiveOnly", value); }
        }

        public bool ShowTaskTracker2AllTasks
        {
            get { return GetOption("ProgressChart/AllTasks", false); }
            set { SetOption("ProgressChart/AllTasks", value); }
        }

        public bool ShowTaskTracker2MyActiveOnly
        {
            get { return GetOption("ProgressChart/MyActiveOnly", false); }
            set { SetOption("ProgressChart/MyActiveOnly", value); }
        }
    }
}
