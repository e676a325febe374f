using System.Data;

/// <summary>
/// Provides accessor methods for an individual label sampler entity.
/// </summary>
public class ColorRecord : LabelDataRecord
{
    /// <summary>
    /// Constructor for ColorRecord.
    /// </summary>
    public ColorRecord(ProjectDataSet db) : 
            base(db)
    {
        this.Init();
    }
    /// <summary>
    /// Create a copy.
    /// </summary>
    public ColorRecord(ColorRecord record) : 
            base(record)
    {
        this.Init();
    }
    /// <summary>
    /// Constructor for ColorRecord.
    /// </summary>
    public ColorRecord(System.Data.DataRowView dataRowView, DataViewRecordList collection) : 
            base(dataRowView, collection)
    {
        this.Init();
    }
    /// <summary>
    /// Constructor for ColorRecord.
    /// </summary>
    public ColorRecord(System.Data.DataRow dataRow) : 
            base(dataRow)
    {
    }
    private void Init()
    {
    }
    /// <summary>
    /// Create a Brush based on the properties on the label sample, hatched or solid.
    /// </summary>
    /// <returns>The solid or hatched brush, based on the properties on this label.</returns>
    public virtual System.Drawing.Brush CreateBrush()
    {
        // Hatched labels use the back colour as the second hatch colour; a solid brush ignores the
        // back colour entirely. The caller owns and must dispose the returned brush.
        if (this.IsHatch)
        {
            return new System.Drawing.Drawing2D.HatchBrush(this.HatchStyle, this.ForeColor, this.BackColor);
        }
        return new System.Drawing.SolidBrush(this.ForeColor);
    }
    /// <summary>
    /// Copies the content from the source label sampler to this one.
    /// </summary>
    /// <param name="copyFrom">The record to be copied from.</param>
    public virtual void CopyContent(ColorRecord copyFrom)
    {
        // Copies the stored text fields, not the parsed colours, so unknown names and hatch text
        // pass through as they are.
        this.ColorName = copyFrom.ColorName;
        this.IsHatch = copyFrom.IsHatch;
        this.BackColorName = copyFrom.BackColorName;
        this.HatchStyleText = copyFrom.HatchStyleText;
    }
    /// <summary>
    /// Copies content of this record to a label sampler control
    /// </summary>
    /// <param name="labelSampler">destination label sampler</param>
    public virtual void ToLabelSampler(HatchSwatch labelSampler)
    {
        // The order matches FromLabelSampler; IsHatch is set before the hatch style so the
        // sampler's appearance follows both.
        labelSampler.SetForeColor(this.ForeColor);
        labelSampler.SetHatched(this.IsHatch);
        labelSampler.SetBackColor(this.BackColor);
        labelSampler.SetHatchStyle(this.HatchStyle);
    }
    /// <summary>
    /// Copies content from a label sampler control into this record
    /// </summary>
    /// <param name="labelSampler">Source label sampler</param>
    public virtual void FromLabelSampler(HatchSwatch labelSampler)
    {
        this.ForeColor = labelSampler.GetForeColor();
        this.IsHatch = labelSampler.GetHatched();
        this.BackColor = labelSampler.GetBackColor();
        this.HatchStyle = labelSampler.GetHatchStyle();
    }
    /// <summary>
    /// Gets or sets the foreground color of the label sampler.
    /// </summary>
    public virtual System.Drawing.Color ForeColor
    {
        get
        {
            // Colours are kept by name; a name that does not resolve reads as Transparent.
            return NamedColorTable.Colors.GetNamedColorByName(this.ColorName, System.Drawing.Color.Transparent);
        }
        set
        {
            // Only Color.Name is stored, so an unnamed colour is kept as its hex-style name and
            // may not resolve back to a named colour.
            this.ColorName = value.Name;
        }
    }
    /// <summary>
    /// Gets or sets the background color of the label.
    /// </summary>
    public virtual System.Drawing.Color BackColor
    {
        get
        {
            return NamedColorTable.Colors.GetNamedColorByName(this.BackColorName, System.Drawing.Color.Transparent);
        }
        set
        {
            this.BackColorName = value.Name;
        }
    }
    /// <summary>
    /// Gets or sets the Hatch Style of the label.
    /// </summary>
    public virtual System.Drawing.Drawing2D.HatchStyle HatchStyle
    {
        get
        {
            // The text is parsed ignoring case; empty or unknown text falls back to Cross.
            return ((System.Drawing.Drawing2D.HatchStyle)(EnumDescription.GetValue(typeof(System.Drawing.Drawing2D.HatchStyle), this.HatchStyleText, true, System.Drawing.Drawing2D.HatchStyle.Cross)));
        }
        set
        {
            this.HatchStyleText = value.ToString();
        }
    }
}
