using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinPrintPreviewDialog;
using Infragistics.Win.UltraWinTabControl;

using Dalriza;
using Dalriza.Note;
using Dalriza.Contact;
using Dalriza.Logging;
using Dalriza.Record;
using Dalriza.Access;
using Dalriza.Assets;
using Dalriza.Security;
using Dalriza.Auditing;
using Dalriza.Utilities;
using Dalriza.Diagnostics;
using Dalriza.Association;

public class MappingCollection : TeamRoleCollection {
    /// <summary>
    /// Passes the data set and criteria to TeamRoleCollection unchanged and checks neither; this
    /// type adds no members.
    /// </summary>
    public MappingCollection (ProjectDataSet dataSet, Dalriza.Record.RecordSelectCriteria criteria) : base (dataSet, criteria) {
    }
}
