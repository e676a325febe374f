/*
 * Saves a printer paper tray as its kind plus its source name, and later looks up the matching
 * tray in a given printer's settings. The PaperSource constructor captures both values, and
 * GetPaperSource scans that printer's trays in list order and returns the first match.
 */
using System;
using System.Drawing.Printing;

using Dalriza;
using Dalriza.Model;
using Dalriza.Model.Persistence;


namespace Dalriza.Model.Persistence
    {
	 [PersistentClass("{F2C670AE-26A7-4054-A00D-BBD68D9911F4}",1,StoreStructureLayout.Fixed)]
	 [Serializable]
	 public class StorablePaperSource
		 {
		 [PersistedField("SourceKind", 0)]
		 PaperSourceKind mSourceKind;

		 [PersistedField("SourceName", 0)]
		 string mSourceName;

		 public StorablePaperSource()
			 {
			 }

		 public StorablePaperSource( PaperSource paperSource )
			 {
			 this.mSourceKind = paperSource.Kind;
			 this.mSourceName = paperSource.SourceName;
			 }

		 public PaperSource GetPaperSource( PrinterSettings settings )
			 {
			 foreach( PaperSource possibleSource in settings.PaperSources )
				 {
				 // The kinds must be equal, and the names are compared only when the kind is
				 // Custom, so a Custom entry matches just the tray that has the same name.
				 if( ( this.mSourceKind == possibleSource.Kind )
					 && ( ( this.mSourceKind != PaperSourceKind.Custom
					 || ( this.mSourceName == possibleSource.SourceName ) ) ) )
					 {
					 return possibleSource;
					 }
				 }
			 // Null is returned when the printer lists no matching tray, so callers must handle
			 // it.
			 return null; // didn't find a suitable paper source
			 }
		 }
	 }
