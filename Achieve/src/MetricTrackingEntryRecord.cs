	using System;
using System.Data;
using System.Data.SqlClient;

using Dalriza.Achieve.DGP;
using Infragistics.Win.UltraWinGrid;

	public class MetricTrackingEntryRecord : MetricTrackingEntry
	{
        /// <summary>
        /// Initializes a Metric Tracking Entry instance based on a data set.
        /// </summary>
        /// <param name="dataItem">Data set to use for initial property values.</param>
		public MetricTrackingEntryRecord( ProjectDataSet dataItem) : base(dataItem)
		{
			Initialize();
		}

        /// <summary>
        /// Initializes a Metric Tracking Entry instance based on an existing Metric Tracking Entry instance.
        /// </summary>
        /// <param name="target">Target instance from which to clone attributes.</param>        
		public MetricTrackingEntryRecord( MetricTrackingEntryRecord target) : base(target)
		{
			Initialize();
		}

		/// <summary>
		/// Initializes a Metric Tracking Entry instance based on a data row view and a parent collection.
		/// </summary>
		/// <param name="view">Data row view from which to initialize attributes</param>
		/// <param name="parent">Parent collection to which the entry belongs</param>
		public MetricTrackingEntryRecord ( System.Data.DataRowView view , DataViewRecordList parent ) : base ( view , parent )
		{
			Initialize();
		}

		/// <summary>
		/// Initializes instance based on a data row.
		/// </summary>
		/// <param name="row">Data row containing information with which to initialize properties</param>
		public MetricTrackingEntryRecord( System.Data.DataRow row ) : base ( row )
		{

		}
		
		/// <summary>
		/// Initializes state of new instances.
		/// </summary>
		private void Initialize()
		{
		}

        /// <summary>
        /// Returns a running sum of the entry values in the specified collection, up to and including the entry matching this one.
        /// </summary>
        /// <param name="metric">Metric the entries belong to.</param>
        /// <param name="referenceCollection">Collection of entries to search through.</param>
        /// <returns></returns>
        public double GetTotalValue(MetricRecord metric, EntryCollection referenceCollection)
        {
            // The sum starts at zero, so an empty collection, or one with no NewTotal entry before
            // this one, totals only the plain additions.
            double runningSum = 0;
            // Order matters: entries are summed in collection order, and a NewTotal entry discards
            // everything accumulated before it.
            foreach (MetricTrackingEntryRecord entry in referenceCollection)
            {
                // For example, values 5, NewTotal 20 and 3 give 23, not 28.
                if (entry.Type == MetricTrackingEntryType.NewTotal)
                {
                    runningSum = entry.Value;
                }
                else
                {
                    runningSum += entry.Value;
                }

                // The matching entry is included before the loop stops. If no entry matches, the
                // whole collection is summed.
                if (entry.Matches(this))
                {
                    break;
                }
            }
            return runningSum;
        }

        /// <summary>
        /// Returns a running sum of the entry targets in the specified collection, up to and including the entry matching this one.
        /// </summary>
        /// <param name="metric">Metric the entries belong to.</param>
        /// <param name="referenceCollection">Collection of entries to search through.</param>
        /// <returns></returns>
        public double GetTotalTarget(MetricRecord metric, EntryCollection referenceCollection)
        {
            // This mirrors GetTotalValue but sums Target. The metric argument is not read in
            // either method.
            double runningSum = 0;
            foreach (MetricTrackingEntryRecord entry in referenceCollection)
            {
                // The NewTotal rule is the same as for values: targets 4, NewTotal 10 and 2 give
                // 12.
                if (entry.Type == MetricTrackingEntryType.NewTotal)
                {
                    runningSum = entry.Target;
                }
                else
                {
                    runningSum += entry.Target;
                }

                if (entry.Matches(this))
                {
                    break;
                }
            }
            return runningSum;
        }

		#region Web display
		
		/// <summary>
		/// Returns the formatted target text
		/// </summary>
		[FieldName("TargetText")]
		[Label("TargetText")]
		public virtual string TargetText
		{ 
			get 
            {
				// The target is shown through the shared MetricRecord number format, so display and
				// parsing stay consistent.
				return MetricRecord.FormatNumber( this.Target );
			}
			set
			{
				// Setting the text parses it back into Target. The second argument is passed as
				// true for both text setters.
				this.Target = MetricRecord.ParseNumber( value, true );
			}
		}

		/// <summary>
		/// Returns the formatted actual text
		/// </summary>
		[FieldName("ValueText")]
		[Label("ValueText")]
		public virtual string ValueText
		{
			get 
			{
				return MetricRecord.FormatNumber(this.Value);
			}
			set
			{
				this.Value = MetricRecord.ParseNumber( value, true );
			}
		}

		/// <summary>
		/// Returns a running total for this metric entry
		/// </summary>
		[Label("TotalText"),FieldName("TotalText")]
		public virtual string TotalText
		{
			get
			{
				// With no Metric the entry is treated as non-cumulative, so a Cumulative entry
				// falls back to its own value.
				bool bIsCumulative = false;
				if (Metric != null)
					bIsCumulative = Metric.Type == MetricType.Cumulative;

				switch (this.Type)
				{
					case MetricTrackingEntryType.NewTotal:
						return this.ValueText;
					case MetricTrackingEntryType.Instance:
						return this.ValueText;
					case MetricTrackingEntryType.Cumulative:
						// Only when both the entry and its metric are cumulative is a running
						// total built from sibling entries.
						if (bIsCumulative)
						{
							// A running total needs its sibling entries, so with no
							// ParentCollection it reports "0".
							if (ParentCollection != null)
							return GetTotalValue(Metric, (EntryCollection)(object) ParentCollection).ToString();
						else
							return "0";
					}
						else
							return this.ValueText;
                    // Reset entries and unknown types always display "0", whatever Value holds.
                    case MetricTrackingEntryType.Reset:
						return "0";                    
					default:
						return "0";
				}
			}
		}
        
        /// <summary>
		/// Returns the arithmetic difference between Value and Target as text
		/// </summary>
		[FieldName("DifferenceText"),Label("DifferenceText")]
		public virtual string DifferenceText
		{
			get
			{
				// The difference is the actual value minus the target. For example, Value 8 and
				// Target 10 give "-2".
				return  ( ( this.Value - this.Target ) ).ToString();
			}
		}
        
		/// <summary>
		/// Returns true if the difference is zero or positive, else false.
		/// </summary>
		[FieldName("DifferencePositive"),Label("DifferencePositive")]
		public virtual bool DifferencePositive
		{
			get
			{
				// A zero difference counts as positive, so meeting the target exactly reports
				// true.
				return ( ( this.Value - this.Target ) >= 0 );
			}
		}
		#endregion

		public class EntryProxy : MetricTrackingEntry.PlaceholderEntry
		{
			public EntryProxy()
			{
			}
		}
	}

	
	#region MetricTrackingGroup Class

	public class MetricTrackingGroup : RewardRecord
	{
        /// <summary>
        /// Initializes a Metric Tracking Group instance based on a data set.
        /// </summary>
        /// <param name="dataItem">Data set used to initialize attribute values.</param>
		public MetricTrackingGroup( ProjectDataSet dataItem) : base(dataItem)
		{
			Initialize();
		}

        /// <summary>
        /// Initializes a Metric Tracking Group instance based on an existing instance.
        /// </summary>
        /// <param name="target">Target instance from which to clone attributes.</param>
		public MetricTrackingGroup( MetricTrackingGroup target) : base(target)
		{
			Initialize();
		}

		/// <summary>
		/// Initializes a Metric Tracking Group instance based on a DataRowView with a parent collection
		/// </summary>
		/// <param name="view">Data to use for initializing attributes.</param>
		/// <param name="parent">Parent collection that this instance will belong to</param>
		public MetricTrackingGroup( System.Data.DataRowView view , DataViewRecordList parent ) : base ( view , parent )
		{
			Initialize();
		}

        /// <summary>
        /// Initializes a Metric Tracking Group instance based on a DataRow.
        /// </summary>
        /// <param name="row">Data to use for initializing attributes</param>
        public MetricTrackingGroup(DataRow row)
            : base(row)
		{
		}

		/// <summary>
		/// Initializes values of newly created instances.
		/// </summary>
		private void Initialize()
		{
		}

		public class GroupProxy : RewardRecord.RewardRecordDefaults
		{
			public GroupProxy()
			{
			}
		}
	}
	#endregion
