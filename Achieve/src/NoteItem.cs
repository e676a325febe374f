/*
 * NoteItem is a Note that, as an IInformationFormProvider, tells its host that it can be shown in
 * the main form, which view container it belongs to, and which form type and category open it. It
 * also maps NoteFlag values to display colours and to one-letter abbreviations, and parses an
 * abbreviation back into a flag by its first letter.
 */
using System;
using System.Data;
using System.Drawing;
using Dalriza.Achieve.EFL;

[Caption("Title")]
[Caption("Notes")]
public class NoteItem : Note, IInformationFormProvider
{
	public class NoteItemState : Note.NotePlaceholder
	{
	}

	public NoteItem(ProjectDataSet database)
		: base(database)
	{
		GetRecordType();
	}

	public NoteItem(NoteItem record)
		: base(record)
	{
		GetRecordType();
	}

	public NoteItem(DataRowView dataRowView, DataViewRecordList schemaProvider)
		: base(dataRowView, schemaProvider)
	{
		GetRecordType();
	}

	public NoteItem(DataRow dataRow)
		: base(dataRow)
	{
	}

	public bool CanDisplayInMainForm => true;

	public int FindDisplayViewContainerId
	{
		get
		{
			// One particular note id is routed to the life plan container; every other note goes to Notes, this
			// form's container.
			if (NoteItemId.Equals(DocumentModel.ExcludedItemId))
			{
				return (int)DocumentViewContainerId.LifePlan;
			}
			return (int)DocumentViewContainerId.Notes;
		}
	}

	public bool CanOpenInformationForm => true;

	/// <summary>
	/// The caller receives this note's RecordId, category 220 and the NoteRecordForm type, which
	/// together are the details it needs to open the form.
	/// </summary>
	public void GetInformationFormDetails(out object recordId, out int formCategory, out System.Type otype)
	{
		recordId = RecordId;
		formCategory = 220;
		otype = typeof(NoteRecordForm);
	}

	/// <summary>
	/// Several flags use darker shades, such as DarkCyan and Gold for Yellow; values not listed
	/// fall back to black, the same colour as None.
	/// </summary>
	public static Color FlagToText(NoteFlag flag)
	{
		switch (flag)
		{
			case NoteFlag.Blue: return Color.Blue;
			case NoteFlag.Cyan: return Color.DarkCyan;
			case NoteFlag.Done: return Color.DarkGray;
			case NoteFlag.Green: return Color.DarkGreen;
			case NoteFlag.None: return Color.Black;
			case NoteFlag.Orange: return Color.DarkOrange;
			case NoteFlag.Purple: return Color.Purple;
			case NoteFlag.Red: return Color.Red;
			case NoteFlag.Yellow: return Color.Gold;
			default: return Color.Black;
		}
	}

	public override string Keywords => base.Keywords;

	[Label("AbbreviatedFlagText")]
	public virtual string AbbreviatedFlagText
	{
		// Each flag except None maps to a one-character string, and None or an unknown value gives
		// an empty string.
		get
		{
			switch (Flag)
			{
			case NoteFlag.None:
				return string.Empty;
			case NoteFlag.Done:
				return StringDecoder.Decode("ᒭ");
			case NoteFlag.Blue:
				return StringDecoder.Decode("ᒫ");
			case NoteFlag.Cyan:
				return StringDecoder.Decode("ᒬ");
			case NoteFlag.Green:
				return StringDecoder.Decode("ᒰ");
			case NoteFlag.Orange:
				return StringDecoder.Decode("ᒸ");
			case NoteFlag.Purple:
				return StringDecoder.Decode("ᒹ");
			case NoteFlag.Red:
				return StringDecoder.Decode("ᒻ");
			case NoteFlag.Yellow:
				return StringDecoder.Decode("ᓂ");
			default:
				return string.Empty;
			}
		}
		// Null, empty or blank input clears the flag. Other input is upper-cased and trimmed, and
		// only its first character counts: " green" becomes "GREEN" and selects Green, and "done"
		// selects Done. A first letter matching no case leaves the current Flag unchanged.
		set
		{
			if (value == null)
			{
				Flag = NoteFlag.None;
				return;
			}
			string text = value.ToUpper().Trim();
			if (text.Length <= 0)
			{
				Flag = NoteFlag.None;
			}
			else if (text[0] == 'D')
			{
				Flag = NoteFlag.Done;
			}
			else if (text[0] == 'B')
			{
				Flag = NoteFlag.Blue;
			}
			else if (text[0] == 'C')
			{
				Flag = NoteFlag.Cyan;
			}
			else if (text[0] == 'G')
			{
				Flag = NoteFlag.Green;
			}
			else if (text[0] == 'O')
			{
				Flag = NoteFlag.Orange;
			}
			else if (text[0] == 'P')
			{
				Flag = NoteFlag.Purple;
			}
			else if (text[0] == 'R')
			{
				Flag = NoteFlag.Red;
			}
			else if (text[0] == 'Y')
			{
				Flag = NoteFlag.Yellow;
			}
		}
	}

	public override string Notes
	{
		get
		{
			return base.Notes;
		}
		set
		{
			base.Notes = value;
		}
	}
}
