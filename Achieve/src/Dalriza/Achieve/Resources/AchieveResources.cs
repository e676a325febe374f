using System.Resources;
using System.Drawing;
using System.Windows.Forms;

namespace Dalriza.Achieve.Resources
{
   /// <summary>
   /// A collection of static resources.
   /// </summary>
   public class AchieveResources
   {
      static AchieveResources()
      {
         // The icon and cursor files did not come with the source: a stand-in serves the ones this class reads.
         MissingResourceStandIn.Register();
      }

      /// <summary>
      /// Lazily loaded cache, one icon per field, each read once from the embedded resources of
      /// this assembly.
      /// </summary>
      private static Icon breakRecurrenceIcon;
      private static Icon mvpIcon;
      private static Icon recurrenceIcon;
      private static Icon reminderIcon;
      private static Icon unspecifiedCompletionStateIcon;
      private static Icon completedCompletionStateIcon;
      private static Icon notCompletedCompletionStateIcon;

      /// <summary>
      /// Obtains a BreakRecurrenceIcon
      /// </summary>
      public static Icon BreakRecurrenceIcon
      {
         get
         {
            // The cache check and the load are not locked, so two threads reading at once may each
            // load the icon; the last one stored is kept.
            if (breakRecurrenceIcon == null)
            {
               breakRecurrenceIcon = new Icon
               (
                  typeof(AchieveResources),
                  StringDecoder.Decode("ᒫᓛᓎᓊᓔᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒗᓒᓌᓘ")
               );
            }
            if (breakRecurrenceIcon != null)
            {
               // Each caller gets its own clone and may dispose it without touching the cached
               // icon.
               return (Icon)breakRecurrenceIcon.Clone();
            }
            else
            {
               // The Icon constructor throws rather than returning null, so in practice this
               // branch is reached only if the field is cleared elsewhere.
               return null;
            }
         }
      }
      
      /// <summary>
      /// Obtains the singleton MVPIcon.
      /// </summary>
      public static Icon MVPIcon
      {
         get
         {
            // Loaded once and cached in the same way as the other icons.
            if (mvpIcon == null)
            {
               mvpIcon = new Icon
               (
                  typeof(AchieveResources),
                  StringDecoder.Decode("ᒶᒿᒹᒗᓒᓌᓘ")
               );
            }
            if (mvpIcon != null)
            {
               // Cloned so disposing the returned icon leaves the cached one usable.
               return (Icon)mvpIcon.Clone();
            }
            else
            {
               return null;
            }
         }
      }
      
      /// <summary>
      /// Obtains a RecurrenceIcon
      /// </summary>
      public static Icon RecurrenceIcon
      {
         get
         {
            // Loaded on first use and kept for the life of the process.
            if (recurrenceIcon == null)
            {
               recurrenceIcon = new Icon
               (
                  typeof(AchieveResources),
                  StringDecoder.Decode("ᒻᓎᓌᓞᓛᓛᓎᓗᓌᓎᒗᓒᓌᓘ")
               );
            }
            if (recurrenceIcon != null)
            {
               // A fresh clone per call; callers own and dispose it.
               return (Icon)recurrenceIcon.Clone();
            }
            else
            {
               return null;
            }
         }
      }
      
      /// <summary>
      /// Obtains a ReminderIcon
      /// </summary>
      public static Icon ReminderIcon
      {
         get
         {
            // Loaded on first use and cached.
            if (reminderIcon == null)
            {
               reminderIcon = new Icon
               (
                  typeof(AchieveResources),
                  StringDecoder.Decode("ᒻᓎᓖᓒᓗᓍᓎᓛᒗᓒᓌᓘ")
               );
            }
            if (reminderIcon != null)
            {
               // Returned as a clone so the cached icon is never disposed by a caller.
               return (Icon)reminderIcon.Clone();
            }
            else
            {
               return null;
            }
         }
      }
      
      /// <summary>
      /// Obtains the singleton UnspecifiedCompletionStateIcon.
      /// </summary>
      public static Icon UnspecifiedCompletionStateIcon
      {
         get
         {
            // Loaded on first use; one of three icons for the completion states.
            if (unspecifiedCompletionStateIcon == null)
            {
               unspecifiedCompletionStateIcon = new Icon
               (
                  typeof(AchieveResources),
                  StringDecoder.Decode("ᒾᓗᓜᓙᓎᓌᓒᓏᓒᓎᓍᒬᓘᓖᓙᓕᓎᓝᓒᓘᓗᒼᓝᓊᓝᓎᒗᓒᓌᓘ")
               );
            }
            if (unspecifiedCompletionStateIcon != null)
            {
               // Cloned per call, as with the other icons.
               return (Icon)unspecifiedCompletionStateIcon.Clone();
            }
            else
            {
               return null;
            }
         }
      }

      /// <summary>
      /// Obtains the singleton CompletedCompletionStateIcon.
      /// </summary>
      public static Icon CompletedCompletionStateIcon
      {
         get
         {
            // Loaded on first use and cached.
            if (completedCompletionStateIcon == null)
            {
               completedCompletionStateIcon = new Icon
               (
                  typeof(AchieveResources),
                  StringDecoder.Decode("ᒬᓘᓖᓙᓕᓎᓝᓎᓍᒬᓘᓖᓙᓕᓎᓝᓒᓘᓗᒼᓝᓊᓝᓎᒗᓒᓌᓘ")
               );
            }
            if (completedCompletionStateIcon != null)
            {
               // Cloned per call so the cache stays intact.
               return (Icon)completedCompletionStateIcon.Clone();
            }
            else
            {
               return null;
            }
         }
      }

      /// <summary>
      /// Obtains the singleton NotCompletedCompletionStateIcon.
      /// </summary>
      public static Icon NotCompletedCompletionStateIcon
      {
         get
         {
            // Loaded on first use and cached.
            if (notCompletedCompletionStateIcon == null)
            {
               notCompletedCompletionStateIcon = new Icon
               (
                  typeof(AchieveResources),
                  StringDecoder.Decode("ᒷᓘᓝᒬᓘᓖᓙᓕᓎᓝᓎᓍᒬᓘᓖᓙᓕᓎᓝᓒᓘᓗᒼᓝᓊᓝᓎᒗᓒᓌᓘ")
               );
            }
            if (notCompletedCompletionStateIcon != null)
            {
               // Cloned per call so the cache stays intact.
               return (Icon)notCompletedCompletionStateIcon.Clone();
            }
            else
            {
               return null;
            }
         }
      }

      /// <summary>
      /// Creates a copy of the resources protected by this class.
      /// </summary>
      /// <remarks>
      /// In this case, the "copying" is performed automatically by the .NET runtime.
      /// </remarks>
      public static Cursor DragCopyCursor
      {
         // No caching here: each read builds a new Cursor from the embedded resource, and the
         // caller should dispose it.
         get
         {
            // returning a new cursor object means that the .NET code will copy
            // the object that is stored in the code resources for it.
            return new Cursor(typeof(AchieveResources), StringDecoder.Decode("ᒭᒻᒪᒰᒬᒸᒹᓂᒗᒬᒾᒻ"));
         }
      }

      /// <summary>
      /// Creates a copy of the resources protected by this class.
      /// </summary>
      /// <remarks>
      /// In this case, the "copying" is performed automatically by the .NET runtime.
      /// </remarks>
      public static Cursor DragMoveCursor
      {
         // Built anew on each read, as with the copy cursor; the caller owns the result.
         get
         {
            // returning a new cursor object means that the .NET code will copy 
            // the object that is stored in the code resources for it.
            return new Cursor(typeof(AchieveResources), StringDecoder.Decode("ᒭᒻᒪᒰᒶᒸᒿᒮᒗᒬᒾᒻ"));
         }
      }
   } // class AchieveResources
} // namespace Dalriza.Achieve.Resources
