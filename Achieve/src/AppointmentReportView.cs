/// <summary>
/// Report view whose templates and report objects are registered by encoded names, so the same keys
/// must be used wherever the report looks them up.
/// </summary>
public class AppointmentReportView : ReportProcessor
{
   /// <summary>
   /// Creates a new instance of the <see cref="AppointmentReportView"/> class.
   /// </summary>
   public AppointmentReportView() : base()
   {
      // Templates
      SetTemplate(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));
      SetTemplate(StringDecoder.Decode("ᒰᓞᓒᓍᓒᓗᓐᒹᓛᓒᓗᓌᓒᓙᓕᓎᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath(StringDecoder.Decode("ᒰᓞᓒᓍᓒᓗᓐᒹᓛᓒᓗᓌᓒᓙᓕᓎᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));
      SetTemplate(StringDecoder.Decode("ᒻᒪᓀᓒᓜᓑᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath(StringDecoder.Decode("ᒻᒪᓀᓒᓜᓑᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));

      // The templates are registered first so the name passed here refers to one already set.
      base.SetTemplateName(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒻᓎᓙᓘᓛᓝ"));

      base.SetUseStringTemplate(false);
      base.SetSubReportTemplate(StringDecoder.Decode("ᒭ"));
   }
   
   /// <summary>
   /// Sets the main report.
   /// </summary>
   public override IReport MainReport
   {
      set
      {
         // The base setter runs first so MainReport is already assigned when the report objects
         // are attached.
         base.MainReport = value;
         if (value != null)
         {
            // A null report gets nothing attached, and clearing the report does not detach the
            // objects from the old one.
            value.SetReportObject(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒶᓊᓗᓊᓐᓎᓛ"), this);
            value.SetReportObject(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊ"), resultArea);
         }
      }
  }

   /// <summary>
   /// Gets or sets the main object to be passed to the report.
   /// </summary>
   public override object MainObject
   {
      get {return resultArea;}
      set
      {
         // A value that is not a ResultArea is stored as null, yet the original value is still
         // passed on to the report below.
         resultArea = value as ResultArea;
         if (MainReport != null)
         {
            MainReport.SetReportObject(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊ"), value);
         }
      }
   }

   private ResultArea resultArea;
} // class AppointmentReportView
