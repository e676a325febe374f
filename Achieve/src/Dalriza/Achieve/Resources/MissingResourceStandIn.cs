// Plain stand-in: the icon and cursor files that AchieveResources reads from this assembly did not come with the source.
// Until they are supplied, each one it asks for and doesn't find is served as the system's application icon.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace Dalriza.Achieve.Resources
{
   internal class MissingResourceStandIn : Assembly
   {
      internal static void Register()
      {
         AppDomain.CurrentDomain.ResourceResolve += OnResourceResolve;
      }

      private static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
      {
         return args.Name.StartsWith(typeof(AchieveResources).Namespace + ".") ? new MissingResourceStandIn() : null;
      }

      public override Stream GetManifestResourceStream(string name)
      {
         MemoryStream stream = new MemoryStream();
         SystemIcons.Application.Save(stream);
         stream.Position = 0;
         return stream;
      }
   }
}
