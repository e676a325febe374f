// Plain stand-in written from this project's callers: these namespaces are only imported by the
// program, never used; each holds one internal marker type so that the namespace exists.
namespace Infragistics.Win.UltraWinGrid.ExcelExport { internal static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinGrid.CardView { internal static class NamespaceMarker { } }
namespace Infragistics.Win.Printing { internal static class NamespaceMarker { } }
namespace Infragistics.Win.UltraWinPrintPreviewDialog { internal static class NamespaceMarker { } }
namespace Infragistics.Excel { internal static class NamespaceMarker { } }
