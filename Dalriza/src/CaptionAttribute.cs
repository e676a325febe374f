/*
 * Attribute holding a caption key string; one class can carry several of these.
 */
using System;

[AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
public class CaptionAttribute : Attribute
{
	private string key;
	public CaptionAttribute(string key)
	{
		this.key = key;
	}

	public string Caption
	{
		get { return this.key; }
	}
}
