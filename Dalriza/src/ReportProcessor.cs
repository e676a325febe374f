/*
 * Fills reports: it keeps named templates, loads the one named by the template name into the main
 * report and processes it, and adds one indented sub-report for each DataRecord. While adding
 * sub-reports it keeps a counter for each outline level, and SubReportCountString joins those
 * counters with underscores. Set the templates and the template name before calling ProcessReport,
 * because the template is looked up at that point.
 */
using System;
using System.Windows.Forms;

	 /// <summary>
	 /// Fills a report from its templates and adds record sub-reports.
	 /// </summary>
	 public class ReportProcessor
		 {
		 private string mTemplateName;
		 private IReport mReport;
		 private bool mUseStringTemplate	= false;
		 private string mSubReportTemplate;
		 /// <summary>
		 /// Template values keyed by name; depending on the string-template flag, a value is either
		 /// template text or the argument passed to IReport.LoadTemplate.
		 /// </summary>
		 System.Collections.Hashtable templates = new System.Collections.Hashtable();
		 /// <summary>
		 /// Each index is an outline level and its value is the counter for that level, as built by
		 /// AddRecordSubReports.
		 /// </summary>
		 System.Collections.ArrayList levels = new System.Collections.ArrayList();

		 public ReportProcessor()
			 {
			 }

		 public virtual string GetTemplate( string name )
			 {
			 // A name that was never set returns null.
			 return ( string )templates[ name ];
			 }

		 public virtual void SetTemplate( string name, string value )
			 {
			 templates[ name ] = value;
			 }
		 
		 public virtual void ProcessReport( IReport report, ReportProcessOptions state )
			 {
			 // MainReport is set first so the report gets this processor through SetProcessor
			 // before the template loads.
			 MainReport = report;
			 LoadTemplate( MainReport, this.GetTemplateName() );
			 MainReport.ProcessReport( state );
			 }

		 public virtual void ProcessObjectReport( object mainObject, IReport report, ReportProcessOptions state )
			 {
			 // The base MainObject setter discards the value, so mainObject is kept only if a
			 // derived class overrides MainObject.
			 MainObject = mainObject;
			 MainReport = report;
			 LoadTemplate( MainReport, this.GetTemplateName() );
			 MainReport.ProcessReport( state );
			 }

		 public virtual string GetFieldValueString( MergeField field, object value )
			 {
			 // Dates that DataRecord.IsValidDate accepts are formatted with the sub-report
			 // template as the format string, and a null format uses the default format. Rejected
			 // dates give an empty string.
			 if( value is DateTime )
				 {
				 DateTime time = ( DateTime )value;
				 if( DataRecord.IsValidDate( time ) )
					 {
					 return time.ToString( this.GetSubReportTemplate() );
					 }
				 return string.Empty;
				 }
			 if( value == null )
				 {
				 return string.Empty;
				 }
			 return value.ToString();
			 }
		 
		 protected virtual void LoadTemplate( IReport report, string templateName )
			 {
			 if( this.GetUseStringTemplate() )
				 {
				 report.LoadTemplateFromString( GetTemplate( templateName ) );
				 }
			 else
				 {
				 report.LoadTemplate( GetTemplate( templateName ) );
				 }
			 }

		 protected virtual int AddRecordSubReports( IReport parentReport, System.Collections.ArrayList records, string rowTemplate, string rowTemplateName, int offset )
			 {
			 // The counters restart on every call, so SubReportCountString reflects only the last
			 // batch, beginning with level 0 at count 0.
			 levels.Clear();
			 levels.Add( 0 );
			 int lastOffset = offset;
			 foreach( DataRecord record in records )
				 {
				 IReport subReport = parentReport.CreateSubReport( true );
				 try
					 {
					 subReport.SetReportObject( rowTemplate, record );
					 LoadTemplate( subReport, rowTemplateName );
					 
					 int level = this.GetRecordSubreportOutlineLevel( record );
					 // The indent is 5 per level with a cap of 100, so level 3 gives 15 and level
					 // 30 gives 100.
					 subReport.SetLeftIndent( System.Math.Min( 5 * level, 100 ) );
					 
					 // Resolve levels ordering.	
					 if( level > levels.Count - 1 )
						 {
						 // add the missing levels up to the current one
						 for( int i = levels.Count - 1; i < level; i++ )
							 {
							 // Skipped levels get 1 and the new deepest level starts at 0 before
							 // it is counted below. For example, [1] followed by a level-2 record
							 // becomes [1,1,0] and then [1,1,1].
							 if( i < level - 1 )
								 {
								 levels.Add( 1 );
								 }
							 else
								 {
								 levels.Add( 0 );
								 }
							 }
						 }
					 else
						 {
						 // if we have gone back a level, drop the deeper levels
						 if( levels.Count > level + 1 )
							 {
							 // Deeper counters are dropped so a later return to depth starts
							 // fresh. For example, [1,1,1] followed by a level-0 record becomes
							 // [1] and then [2].
							 for( int i = levels.Count; i > level + 1; i-- )
								 {
								 levels.RemoveAt( levels.Count - 1 );
								 }
							 }
						 }
					 // After the steps above, Count is level+1 for any level of 0 or more, so this
					 // increments the counter for the current level.
					 if( levels.Count > level )
						 {
						 int count = ( int )levels[ level ];
						 count++;
						 levels[ level ] = count;
						 }
					 
					 // Each sub-report is processed with the parent's options. The returned offset
					 // is the one from the last record, or the given offset if records is empty.
					 subReport.ProcessReport( parentReport.GetProcessOptions() );
					 lastOffset = parentReport.LoadSubReport( subReport );
					 }
				 finally
					 {
					 // The dispose runs in finally, so each sub-report is released even when
					 // loading or processing throws.
					 if( subReport != null )
						 {
						 ( ( IDisposable )subReport ).Dispose();
						 }
					 }
				 }
			 return lastOffset;
			 }

		 protected virtual int GetRecordSubreportOutlineLevel( DataRecord record )
			 {
			 return record.GetOutlineLevel( false );
			 }
		 
		 public virtual IReport MainReport
			 {
			 get
				 {
				 return this.mReport;
				 }
			 set
				 {
				 this.mReport = value;
				 // Setting null clears the report without calling SetProcessor.
				 if( value != null )
					 {
					 value.SetProcessor( this );
					 }
				 }
			 }

		 public virtual object MainObject
			 {
			 get
				 {
				 return null;
				 }
			 set
				 {
				 }
			 }

		 public bool GetUseStringTemplate() {
		 return this.mUseStringTemplate;
		 }

		 public void SetUseStringTemplate( bool value ) {
		 this.mUseStringTemplate = value;
		 }

		 public string GetTemplateName() {
		 return this.mTemplateName; }
		
		 public void SetTemplateName( string value ) {
		 this.mTemplateName = value; }

		 public string GetSubReportTemplate() {
		 return this.mSubReportTemplate; }
		 
		 public void SetSubReportTemplate( string value ) {
		 this.mSubReportTemplate = value; }

		 [PropertyLabelAttribute("SubReportCountString")]
		 public virtual string SubReportCountString
			 {
			 get
				 {
				 // For example, levels [2,1,3] give "2_1_3". Before the first AddRecordSubReports
				 // call the list is empty and the result is an empty string.
				 if( levels.Count > 0 )
					 {
					 System.Text.StringBuilder sb = new System.Text.StringBuilder();
					 foreach( int level in levels )
						 {
						 sb.Append( level.ToString() );
						 sb.Append( "_" );
						 }
					 // just remove the trailing separator.
					 sb.Remove( sb.Length - 1, 1 );
					 return sb.ToString();
					 }
				 return string.Empty;
				 }
			 }
		 }
