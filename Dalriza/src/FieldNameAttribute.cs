/*
 * Attribute that attaches a description, an optional title and a default value to a field or
 * property. Description falls back to the default value's text when no description was given.
 */
using System;

	 /// <summary>
	 /// Attribute that gives a field a title and a description.
	 /// </summary>
	 [AttributeUsage( AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false )]
	 public class FieldNameAttribute : System.Attribute
		 {
		 object mObject;
		 string mDescriptionText;
		 string mTitleText;

		 /// <summary>
		 /// Only the description is set, so TitleExists stays false.
		 /// </summary>
		 public FieldNameAttribute( string text )
			 {
			 this.mDescriptionText = text;
			 }

		 public FieldNameAttribute( string description, string title )
			 {
			 this.mTitleText = title;
			 this.mDescriptionText = description;
			 }

		 public object DefaultValue
			 {
			 get
				 {
				 return this.mObject;
				 }
			 set
				 {
				 this.mObject = value;
				 }
			 }

		 public bool TitleExists
			 {
			 get
				 {
				 // Null and empty count the same here: both mean there is no title.
				 return ( this.mTitleText != null ) && ( this.mTitleText.Length > 0 );
				 }
			 }

		 public string Title
			 {
			 get
				 {
				 return this.mTitleText;
				 }
			 set
				 {
				 this.mTitleText = value;
				 }
			 }

		 public bool HasName
			 {
			 get
				 {
				 return ( this.mDescriptionText != null ) && ( this.mDescriptionText.Length > 0 );
				 }
			 }

		 public string Description
			 {
			 get
				 {
				 // When the description is null or empty, DefaultValue.ToString() is used instead,
				 // which throws NullReferenceException if DefaultValue is null too.
				 return this.HasName ? mDescriptionText : this.mObject.ToString();
				 }
			 set
				 {
				 this.mDescriptionText = value;
				 }
			 }
		 }
