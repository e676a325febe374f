using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;
using Dalriza.Record;

/// <summary>
/// Represents a row in the 'Category' table.
/// </summary>
public class ResourceCategoryRecord : CategoryRecord
{
    #region Constructors
    /// <summary>
    /// Constructs a new instance.
    /// </summary>
    /// <param name="db">The database instance.</param>
    public ResourceCategoryRecord( ProjectDataSet db ) 
        : base(db)
    {
        this.InitializeRelationshipFilters();
    }

    /// <summary>
    /// Make a copy of this instance.
    /// </summary>
    /// <param name="record">An instance to copy.</param>
    public ResourceCategoryRecord( ResourceCategoryRecord record )
        : base(record)
    {
        this.InitializeRelationshipFilters();
    }

    /// <summary>
    /// Constructs a new instance based on a given DataView.
    /// </summary>
    /// <param name="dataView">A data view listing the record's fields.</param>
    /// <param name="recordDataView">The collection the record belongs to.</param>
    public ResourceCategoryRecord( DataRowView dataView, DataViewRecordList recordDataView )
        : base( dataView, recordDataView )
    {
        this.InitializeRelationshipFilters();
    }

    /// <summary>
    /// Constructs a new instance based on a given DataRow.
    /// </summary>
    /// <param name="dataRow">A data row containing the record's fields.</param>
    public ResourceCategoryRecord( DataRow dataRow )
        : base( dataRow )
    {
    }
    
    private void InitializeRelationshipFilters()
    {
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Matches the default resource of every category to the work or personal resource
    /// </summary>
    public static void SyncResources( DocumentModel document )
    {
        // Runs the resource check before the mission's work and personal resources are read.
        document.IssueResourceCheck();
        
        UserResourceRecord mission = document.GetUserResources();
        // With no mission nothing changes; a missing work or personal resource leaves its
        // categories as they are.
        if ( mission != null )
        {
            Resource workResource = mission.WorkResource;
            Resource personalResource = mission.PersonalResource;

            ArrayList records = document.GetDatabase().ResourceCategories.SelectBase(null);

            foreach ( ResourceCategoryRecord r in records )
            {
                if ( r.WorkRelated )
                {
                    if ( workResource != null )
                    {
                        Guid resourceId = r.DefaultResourceId;
                        // Writes only when the id differs, avoiding a row change for categories
                        // already in sync.
                        if (!resourceId.Equals(workResource.ResourceId))
                        {
                            r.DefaultResourceId = workResource.ResourceId;
                        }
                    }
                }
                else
                {
                    if ( personalResource != null )
                    {
                        if ( !r.DefaultResourceId.Equals( personalResource.ResourceId ) )
                        {
                            r.DefaultResourceId = personalResource.ResourceId;
                        }
                    }
                }
            }
        }
    }
    
    public static void ResetResources( DocumentModel document )
    {
    }

    public static void ClearResultAreaCategories(ResourceCategoryRecord category)
    {
        if (null != category)
        {
            foreach (ResultArea r in category.ResultAreas.CopyRecords())
            {
                // Only top-level result areas, those without a valid parent id, lose their
                // category; child areas keep theirs.
                if (!DataRecord.IsValidId(r.ParentResultAreaId))
                {
                    r.CategoryId = Guid.Empty;
                }
            }
        }
    }
    
    public Guid GetDefaultResourceId()
    {
        return DefaultResourceId;
    }

    /// <summary>Check whether this category is one of the categories in the list provided</summary>
    /// <param name="categories">Categories</param>
    /// <param name="sharedResultCache">A hash table containing cached results keyed by category id.</param>
    public bool IsInCategory( ArrayList categories, Hashtable sharedResultCache )
    {
        Guid categoryId = this.CategoryId;
        // The cache is keyed by category id alone, so it must only be shared across calls that
        // pass the same list.
        object cachedContainsResult = (sharedResultCache != null) ? sharedResultCache[categoryId] : null;
        if (cachedContainsResult != null)
        {
            return (bool)cachedContainsResult;
        }
        bool containsResult = categories.Contains(categoryId);
        // Both true and false are stored, so a cached false is reused rather than recomputed.
        if (sharedResultCache != null)
        {
            sharedResultCache[categoryId] = containsResult;
        }
        return containsResult;
    }

    #endregion

    public class ResourceCategoryRecordHelper : CategoryRecord.CategoryRecordHelper
    {
        public ResourceCategoryRecordHelper()
        {
        }
    }
}
