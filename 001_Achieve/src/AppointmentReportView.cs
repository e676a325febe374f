/// <summary>
/// Report view whose templates and report objects are registered by encoded names, so the same keys
/// must be used wherever the report looks them up.
/// </summary>
public class AppointmentReportView : TimeChartArea
{
   /// <summary>
   /// Creates a new instance of the <see cref="AppointmentReportView"/> class.
   /// </summary>
   public AppointmentReportView() : base()
   {
      // Templates
      SetTemplate(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒻᓎᓙᓘᓛᓝ"), ViewFactory.a(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));
      SetTemplate(StringDecoder.Decode("ᒰᓞᓒᓍᓒᓗᓐᒹᓛᓒᓗᓌᓒᓙᓕᓎᒻᓎᓙᓘᓛᓝ"), ViewFactory.a(StringDecoder.Decode("ᒰᓞᓒᓍᓒᓗᓐᒹᓛᓒᓗᓌᓒᓙᓕᓎᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));
      SetTemplate(StringDecoder.Decode("ᒻᒪᓀᓒᓜᓑᒻᓎᓙᓘᓛᓝ"), ViewFactory.a(StringDecoder.Decode("ᒻᒪᓀᓒᓜᓑᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));

      // The templates are registered first so the name passed here refers to one already set.
      base.ParseWeekday(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒻᓎᓙᓘᓛᓝ"));

      base.a(false);
      base.b(StringDecoder.Decode("ᒭ"));
   }
   
   /// <summary>
   /// Sets the main report.
   /// </summary>
   public override AppointmentForm2 MainReport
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
            value.SetReportObject(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊ"), this.a);
         }
      }
  }

   /// <summary>
   /// Gets or sets the main object to be passed to the report.
   /// </summary>
   public override object MainObject
   {
      get {return this.a;}
      set
      {
         // A value that is not a ResultArea is stored as null, yet the original value is still
         // passed on to the report below.
         this.a = value as ResultArea;
         if (MainReport != null)
         {
            MainReport.SetReportObject(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊ"), value);
         }
      }
   }
} // class AppointmentReportView
