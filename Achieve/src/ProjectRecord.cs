/*
 * Presents a DreamGoal record whose goal fields can be backed by a linked ProjectEntity, reached
 * through Project. Most overridden properties are switched by fIsWritingThroughToProject, which is
 * exposed as DetailSyncEnabled. When it is set, reads and writes use the base goal fields. When it
 * is clear, they go to the project, and fall back to a default or to the base field when there is
 * no project. UpdateDetails pushes wish data into the project in one edit. CollectProgressDates
 * and AppendProgressReport read ProgressEntries to fill date tables or to write a text report.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;

using Dalriza.Record;

public class ProjectRecord : DreamGoal {
  #region Public, Protected Constructors, Factory Methods


  /// <summary>
  /// Protected, so code outside the class hierarchy gets a dataset-backed instance through
  /// FromProject.
  /// </summary>
  protected ProjectRecord( ProjectDataSet database ) : base( database ) {
    Init();
  }


  public ProjectRecord( ProjectRecord objSrc ) : base( objSrc ) {
    Init();
  }


  public ProjectRecord( DataRowView drvSource, DataViewRecordList recordCollection ) : base( drvSource, recordCollection ) {
    Init();
  }


  public ProjectRecord( DataRow drSource ) : base( drSource ) {
    // Note that we purposely do not call Init() here in order to optimize performance when
    // creating ProjectRecord objects in another class
  }


  void Init() {
  }


  /// <summary>
  /// Only ProjectId is copied from the entity. Every other field keeps whatever the dataset
  /// constructor gave it.
  /// </summary>
  public static ProjectRecord FromProject( ProjectEntity projectBase ) {
    ProjectRecord newProject = new ProjectRecord( projectBase.Database );

    // Setting ProjectId between BeginEdit and EndEdit makes it a single edit on the new record.
    newProject.BeginEdit();
    newProject.ProjectId = projectBase.ProjectId;
    newProject.EndEdit( true );

    return newProject;
  }
  #endregion

  #region Consistency and validation checks

  /// <summary>
  /// Run validation checks on fields.
  /// </summary>
  public override void PerformConsistencyCheck() {
  }
  #endregion


  #region Definition connecting methods

  /// <summary>
  /// Name and purpose come from the arguments, but priority and result area come from source. If
  /// Project is null, all four are skipped, and only Definition is still set on this record.
  /// </summary>
  public void UpdateDetails( MotivationWish source, string name, string definition, string purpose ) {

    ProjectEntity projectBase = this.Project;
    if ( projectBase != null ) {
      projectBase.BeginEdit();
      // The finally block makes EndEdit run even if a setter throws, so every BeginEdit stays
      // paired with its EndEdit.
      try {
        // Set projectBase property to reference other object.
        projectBase.Name = name;
        projectBase.Purpose = purpose;

        projectBase.Priority = source.Priority;
        projectBase.ResultAreaId = source.ResultAreaId;
      } finally {
        projectBase.EndEdit();
      }
    }

    this.Definition = definition;
  }

  #endregion


  #region Progress tracking connecting methods

  /// <summary>
  /// Adds every progress entry with a positive Score to both tables, keyed by its Date: htDates
  /// gets true and htScores gets the score. Unless fUnconditional is set, only dates from minDate
  /// to maxDate count. A later entry on the same date overwrites the earlier score. Example: with a
  /// range of 1 to 31 March, entries on 5 March with score 3 and on 2 April with score 4 leave one
  /// key, 5 March, holding 3.
  /// </summary>
  public void CollectProgressDates( bool fUnconditional, DateTime minDate, DateTime maxDate, Hashtable htDates, Hashtable htScores ) {
    //  Look at the recorded data

    IEnumerator enumerator = this.ProgressEntries.GetEnumerator();
    while ( enumerator.MoveNext() ) {
      ScoredRecord util = (ScoredRecord) enumerator.Current;
      // Entries with a zero or negative score are skipped whatever the range.
      if ( util.Score > 0 ) {
        DateTime dt = util.Date;

        //  If entire database or it's in our range
        if ( fUnconditional || ( !( dt < minDate ) && !( dt > maxDate ) ) ) {
          htDates[dt] = true;
          htScores[dt] = util.Score;
        }
      }
    }
  }
  #endregion

  #region Report connecting methods

  /// <summary>
  /// Appends a block for this goal only if at least one selected entry has DetailSyncEnabled set.
  /// The block is a header carrying Title, then one line per enabled entry in the criteria's sort
  /// order, then two line separators. Otherwise stb is left unchanged.
  /// </summary>
  public void AppendProgressReport( StringBuilder stb ) {
    // Get a list of progress-entry records
    RecordSelectCriteria criteria = new RecordSelectCriteria( true );
    criteria.AddFilter( StringDecoder.Decode( "ᒼᓌᓘᓛᓎ" ),
                        RecordFilterOperator.IsFalse,
                        0 );
    criteria.AddSort( StringDecoder.Decode( "ᒭᓊᓝᓎ" ), true );
    // The selection is fetched once here because the list is walked twice below.
    ArrayList al = this.ProgressEntries.SelectRecords( criteria );

    /*  Are there any progress-points that are selected?  */
    bool isAnyPointOkay = false;
    // This first pass only decides whether a header is needed, and it stops at the first enabled
    // entry.
    foreach ( ScoredRecord prog in al ) {
      if ( prog.DetailSyncEnabled ) {
        isAnyPointOkay = true;
        break;
      }
    }

    if ( isAnyPointOkay ) {
      //  Add header with name
      stb.AppendFormat( StringDecoder.Decode( "ᓀᓒᓗᓜᒉᓏᓘᓛᒉᓤᒙᓦᓤᒚᓦ" ), this.Title, AppInfo.LineSeparator );

      // The second pass writes only enabled entries, so disabled ones between them leave no line.
      for ( int i = 0; i < al.Count; i++ ) {
        ScoredRecord utilPlan = (ScoredRecord) al[i];
        if ( utilPlan.DetailSyncEnabled ) {
          stb.AppendFormat( StringDecoder.Decode( "ᒉᒉᒉᒉᓤᒙᓦᒉᒖᒉᓤᒚᓦᓤᒛᓦ" ), utilPlan.Date.ToShortDateString(), utilPlan.Text, AppInfo.LineSeparator );
        }
      }

      stb.Append( AppInfo.LineSeparator ); //  Add separator between dreams
      stb.Append( AppInfo.LineSeparator ); //  Add separator between dreams
    }
  }
  #endregion

  #region Record methods

  /// <summary>
  /// Puts this record's Title into the location string before the base search runs, so matches
  /// found under this record carry it. A null location is treated as empty first.
  /// </summary>
  public override void PerformSearch( SearchContext matcher, ArrayList route, string recordName, string recordType, string location, object drv, object rCollection, object record ) {
    if ( location == null )
      location = string.Empty;

    location = string.Format( StringDecoder.Decode( "ᓤᒙᓦᒘᓤᒚᓦ" ), location, this.Title );

    base.PerformSearch( matcher, route, recordName, recordType, location, drv, rCollection, record );
  }
  #endregion

  #region Project access properties

  /// <summary>
  /// Only the setter is overridden, so reads use the inherited getter. A write throws
  /// NotSupportedException unless DetailSyncEnabled is on, and then goes to the base field.
  /// </summary>
  public override Guid ResultAreaId {
    set {
      if ( fIsWritingThroughToProject ) {
        base.ResultAreaId = value;
      } else {
        throw new NotSupportedException( StringDecoder.Decode( "ᒷᓘᓝᒉᓊᓕᓕᓘᓠᓎᓍᒉᓏᓘᓛᒉᓐᓘᓊᓕ" ) );
      }
    }
  }


  /// <summary>
  /// Gets / sets the goal title.
  /// </summary>
  public override string Title {
    // With the flag clear, the name comes from the linked project, or an empty string when there
    // is none.
    get {
      if ( fIsWritingThroughToProject ) {
        return base.Title;
      }
      ProjectEntity projectBase = this.Project;
      if ( projectBase != null ) {
        return projectBase.Name;
      } else {
        return string.Empty;
      }
    }
    // With the flag clear and no project, the assigned value is dropped. The same rule holds for
    // the other project-backed setters below.
    set {
      if ( fIsWritingThroughToProject ) {
        base.Title = value;
      } else {
        ProjectEntity projectBase = this.Project;
        if ( projectBase != null ) {
          projectBase.Name = value;
        }
      }
    }
  }


  /// <summary>
  /// Gets / sets the priority of the task.
  /// </summary>
  public override int Priority {
    // With the flag clear and no project, this returns 100000 rather than the base value.
    get {
      if ( fIsWritingThroughToProject ) {
        return base.Priority;
      }
      ProjectEntity projectBase = this.Project;
      if ( projectBase != null ) {
        return projectBase.Priority;
      } else {
        return 100000;
      }
    }
    set {
      if ( fIsWritingThroughToProject ) {
        base.Priority = value;
      } else {
        ProjectEntity projectBase = this.Project;
        if ( projectBase != null ) {
          projectBase.Priority = value;
        }
      }
    }
  }


  /// <summary>
  /// Gets whether this date has a date.
  /// </summary>
  public override bool HasDeadline {
    get {
      // Goes through Deadline, so the result follows the same flag and project rules.
      return ScheduleRecordBase.HasDate( this.Deadline );
    }
  }


  /// <summary>
  /// Gets / sets the date the task must be completed by.
  /// </summary>
  public override DateTime Deadline {
    // Unlike Title and Purpose, the fallback when there is no project is the base field, not a
    // fixed default. TargetStartDate, ActualStartDate and DateCompleted do the same.
    get {
      if ( fIsWritingThroughToProject ) {
        return base.Deadline;
      }
      ProjectEntity projectBase = this.Project;
      if ( projectBase != null ) {
        return projectBase.Deadline;
      } else {
        return base.Deadline;
      }
    }
    set {
      if ( fIsWritingThroughToProject ) {
        base.Deadline = value;
      } else {
        ProjectEntity projectBase = this.Project;
        if ( projectBase != null ) {
          projectBase.Deadline = value;
        }
      }
    }
  }


  /// <summary>
  /// Gets whether this date has a date.
  /// </summary>
  public override bool HasTargetStartDate {
    get {
      return ScheduleRecordBase.HasDate( this.TargetStartDate );
    }
  }


  /// <summary>
  /// Gets / sets the date.
  /// </summary>
  public override DateTime TargetStartDate {
    get {
      if ( fIsWritingThroughToProject ) {
        return base.TargetStartDate;
      }
      ProjectEntity projectBase = this.Project;
      if ( projectBase != null ) {
        return projectBase.TargetStartDate;
      } else {
        return base.TargetStartDate;
      }
    }
    set {
      if ( fIsWritingThroughToProject ) {
        base.TargetStartDate = value;
      } else {
        ProjectEntity projectBase = this.Project;
        if ( projectBase != null ) {
          projectBase.TargetStartDate = value;
        }
      }
    }
  }


  /// <summary>
  /// Gets whether this date has a date.
  /// </summary>
  public override bool HasActualStartDate {
    get {
      return ScheduleRecordBase.HasDate( this.ActualStartDate );
    }
  }


  /// <summary>
  /// Gets / sets the actual start date.
  /// </summary>
  public override DateTime ActualStartDate {
    get {
      if ( fIsWritingThroughToProject ) {
        return base.ActualStartDate;
      }
      ProjectEntity projectBase = this.Project;
      if ( projectBase != null ) {
        return projectBase.ActualStartDate;
      } else {
        return base.ActualStartDate;
      }
    }
    set {
      if ( fIsWritingThroughToProject ) {
        base.ActualStartDate = value;
      } else {
        ProjectEntity projectBase = this.Project;
        if ( projectBase != null ) {
          projectBase.ActualStartDate = value;
        }
      }
    }
  }


  /// <summary>
  /// Gets / sets the purpose of the goal.  Maintaining an understanding of the reason for setting this goal helps
  /// you find light at the end of the tunnel.
  /// </summary>
  public override string Purpose {
    get {
      if ( fIsWritingThroughToProject ) {
        return base.Purpose;
      }
      ProjectEntity projectBase = this.Project;
      if ( projectBase != null ) {
        return projectBase.Purpose;
      } else {
        return string.Empty;
      }
    }
    set {
      if ( fIsWritingThroughToProject ) {
        base.Purpose = value;
      } else {
        ProjectEntity projectBase = this.Project;
        if ( projectBase != null ) {
          projectBase.Purpose = value;
        }
      }
    }
  }

  public override string Strategy {
    get {
      if ( fIsWritingThroughToProject ) {
        return base.Strategy;
      }
      ProjectEntity projectBase = this.Project;
      if ( projectBase != null ) {
        return projectBase.Strategy;
      } else {
        return string.Empty;
      }
    }
    set {
      if ( fIsWritingThroughToProject ) {
        base.Strategy = value;
      } else {
        ProjectEntity projectBase = this.Project;
        if ( projectBase != null ) {
          projectBase.Strategy = value;
        }
      }
    }
  }


  /// <summary>
  /// Gets whether this date has a date.
  /// </summary>
  public override bool HasDateCompleted {
    get {
      return ScheduleRecordBase.HasDate( this.DateCompleted );
    }
  }


  /// <summary>
  /// Gets / sets the date the task was completed on.
  /// </summary>
  public override DateTime DateCompleted {
    // With the flag clear, this maps to the project's CompletedDate.
    get {
      if ( fIsWritingThroughToProject ) {
        return base.DateCompleted;
      }
      ProjectEntity projectBase = this.Project;
      if ( projectBase != null ) {
        return projectBase.CompletedDate;
      } else {
        return base.DateCompleted;
      }
    }
    set {
      if ( fIsWritingThroughToProject ) {
        base.DateCompleted = value;
      } else {
        ProjectEntity projectBase = this.Project;
        if ( projectBase != null ) {
          projectBase.CompletedDate = value;
        }
      }
    }
  }


  /// <summary>
  /// Gets / sets whether the task has been completed.
  /// </summary>
  public override bool IsCompleted {
    get {
      if ( fIsWritingThroughToProject ) {
        return base.IsCompleted;
      }
      ProjectEntity projectBase = this.Project;
      // False whenever there is no project.
      return ( projectBase != null ) && projectBase.IsCompleted;
    }
    set {
      if ( fIsWritingThroughToProject ) {
        base.IsCompleted = value;
      } else {
        ProjectEntity projectBase = this.Project;
        if ( projectBase != null ) {
          projectBase.IsCompleted = value;
        }
      }
    }
  }

  public override string Vision {
    get {
      if ( fIsWritingThroughToProject ) {
        return base.Vision;
      }
      ProjectEntity projectBase = this.Project;
      if ( projectBase != null ) {
        // Vision maps to the project's IdealVision.
        return projectBase.IdealVision;
      } else {
        return string.Empty;
      }
    }
    set {
      if ( fIsWritingThroughToProject ) {
        base.Vision = value;
      } else {
        ProjectEntity projectBase = this.Project;
        if ( projectBase != null ) {
          projectBase.IdealVision = value;
        }
      }
    }
  }
  #endregion

  /// <summary>
  /// Chooses where the overridden properties read and write: set means the base goal fields, clear
  /// means the linked project. It starts false, and no constructor here sets it.
  /// </summary>
  bool fIsWritingThroughToProject;
  public bool DetailSyncEnabled
  {
    get
    {
      return fIsWritingThroughToProject;
    }
    set
    {
      fIsWritingThroughToProject = value;
    }
  }

  public bool TypedInformationForm {
    get {
      // A fixed value with no setter, and it does not depend on the record's data.
      return true;
    }
  }

  public int ProgressDataVersion {
    get {
      return 1;
    }
  }

  [FieldName("HasNotes")]
  public virtual bool HasNotes {
    // HasNotes and Notes ignore DetailSyncEnabled and go straight to the project. With no project
    // they give false and an empty string, and a write is dropped.
    get {
      ProjectEntity projectBase = this.Project;
      return ( projectBase != null ) && projectBase.HasNotes;
    }
  }

  [FieldName("Notes")]
  public virtual string Notes {
    get {
      ProjectEntity projectBase = this.Project;
      if ( projectBase != null ) {
        return projectBase.Notes;
      } else {
        return string.Empty;
      }
    }
    set {
      ProjectEntity projectBase = this.Project;
      if ( projectBase != null ) {
        projectBase.Notes = value;
      }
    }
  }

  /// <summary>
  /// Adds nothing to the DreamGoal marker it derives from.
  /// </summary>
  public class ProjectRecordOptions : DreamGoal.DreamGoalMarker {
    public ProjectRecordOptions() {
    }
  }
}
