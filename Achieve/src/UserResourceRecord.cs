/// <summary>
/// A user record that also derives default names for its work and personal resources and writes
/// them to those resources. The base name is the stored ResourceName; when that is empty, one is
/// built from the first and last names and written back into ResourceName. Each kind of resource
/// then appends its own suffix to that base. AddResources and UpdateResourceNames act only on
/// resources that resolve to a row.
/// </summary>
public class UserResourceRecord : UserRecord
{
	public UserResourceRecord(ProjectDataSet database)
		: base(database)
	{
		this.Initialize();
	}

	public UserResourceRecord(UserResourceRecord sourceRecord)
		: base(sourceRecord)
	{
		this.Initialize();
	}

	public UserResourceRecord(global::System.Data.DataRowView rowView, DataViewRecordList selector)
		: base(rowView, selector)
	{
		this.Initialize();
	}

	public UserResourceRecord(global::System.Data.DataRow dataRow)
		: base(dataRow)
	{
	}

	
	private void Initialize()
	{
	}

	/// <summary>
	/// Appends each resource that resolves to a row; with neither resolved, the list is left
	/// unchanged. Each property is read twice, and each read goes through the cached lookup.
	/// </summary>
	public void AddResources(System.Collections.ArrayList resources)
	{
		if (WorkResource != null)
			resources.Add(WorkResource);

		if (PersonalResource != null)
			resources.Add(PersonalResource);
	}

	#region Updating Methods

	/// <summary>
	/// Renaming writes the default names, so calling it can also fill ResourceName when that was
	/// empty.
	/// </summary>
	public void UpdateResourceNames()
	{
		Resource resource = WorkResource;
		if (resource != null)
			resource.ResourceName = GetDefaultWorkResourceName();

		resource = PersonalResource;
		if (resource != null)
			resource.ResourceName = GetDefaultPersonalResourceName();
	}

	#endregion

	#region Computed Fields


	/// <summary>
	/// Uses the first character of FirstName together with LastName through a format string when
	/// FirstName is non-empty. Otherwise it returns LastName alone, or a fixed fallback when both
	/// are empty.
	/// </summary>
	protected virtual string GenerateDefaultResourceName()
	{
		string FirstName = this.FirstName;
		string LastName = this.LastName;

		if (FirstName != null && FirstName.Length > 0)
			return string.Format(StringDecoder.Decode("ᓤᒙᓦᓤᒚᓦ"), FirstName[0], LastName);
		else if (LastName != null && LastName.Length > 0)
			return LastName;
		else
			return StringDecoder.Decode("ᒶᓎ");
	}

	/// <summary>
	/// A valid WorkResourceId with no matching row makes WorkResource null, so this call throws
	/// NullReferenceException.
	/// </summary>
	public string GetWorkResourceName()
	{
		if (DataRecord.IsValidId(WorkResourceId))
			return WorkResource.ResourceName;
		else
			return GetDefaultWorkResourceName();
	}

	/// <summary>
	/// Reading this name can change the record: an empty ResourceName is filled with the generated
	/// base, so later calls reuse it. For example, FirstName "Ann", LastName "Lee" and an empty
	/// ResourceName: the generated base is stored, and the suffix is appended to it.
	/// </summary>
	public string GetDefaultWorkResourceName()
	{
		string resourceName = ResourceName;
		if ((resourceName == null) || (resourceName.Length == 0))
		{
				resourceName = GenerateDefaultResourceName();
				ResourceName = resourceName;
		}

		// Generate the Work resource name.
		return string.Concat(resourceName, StringDecoder.Decode("ᒑᓠᒒ"));
	}

	/// <summary>
	/// Same assumption as GetWorkResourceName: a defined id with no matching resource row throws.
	/// </summary>
	public string GetPersonalResourceName()
	{
		if (DataRecord.IsValidId(PersonalResourceId))
			return PersonalResource.ResourceName;
		else
			return GetDefaultPersonalResourceName();
	}

	/// <summary>
	/// Like GetDefaultWorkResourceName, but adds a different suffix, so the work and personal names stay
	/// distinct while sharing a base.
	/// </summary>
	public string GetDefaultPersonalResourceName()
	{
		string resourceName = ResourceName;
		if ((resourceName == null) || (resourceName.Length == 0))
		{
				resourceName = GenerateDefaultResourceName();
				ResourceName = resourceName;
		}

		// Generate the Personal resource name.
		return string.Concat(resourceName, StringDecoder.Decode("ᒑᓙᒒ"));
	}
	
	#endregion
}
