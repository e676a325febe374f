/*
 * Resolves type names while tabbed MDI layout data is deserialized. Answers come from a cache that
 * the constructor fills in advance with the layout, appearance and drawing types such data uses.
 * Any other name is looked up with the assembly name appended.
 */
using System;
using System.Drawing;
using System.Collections;

using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabbedMdi.Serialization;

public class TabbedMdiSerializationBinder : System.Runtime.Serialization.SerializationBinder
{
    /// <summary>
    /// Keyed by full type name only, so a registered type is returned whatever assembly name the
    /// stream gives.
    /// </summary>
    Hashtable _typecache = new Hashtable();

    public TabbedMdiSerializationBinder() : base()
    {
        Type t = null;

        t = typeof(ObjectStreamer);
        this.RegisterType(t.FullName, t);

        t = typeof(MdiTabGroupSettings);
        this.RegisterType(t.FullName, t);

        t = typeof(MdiTabGroupsCollection);
        this.RegisterType(t.FullName, t);

        t = typeof(MdiTabSettings);
        this.RegisterType(t.FullName, t);

        t = typeof(AppearanceHolder);
        this.RegisterType(t.FullName, t);

        t = typeof(MdiTabGroup);
        this.RegisterType(t.FullName, t);

        t = typeof(Appearance);
        this.RegisterType(t.FullName, t);

        t = typeof(Color);
        this.RegisterType(t.FullName, t);

        t = typeof(MdiTabsCollection);
        this.RegisterType(t.FullName, t);

        t = typeof(Appearance);
        this.RegisterType(t.FullName, t);

        t = typeof(MdiTab);
        this.RegisterType(t.FullName, t);

        t = typeof(ObjectWrapper);
        this.RegisterType(t.FullName, t);

        t = typeof(FontData);
        this.RegisterType(t.FullName, t);
    }

    public override System.Type BindToType(string assemblyName, string typeName)
    {
        if (typeName!=null)
        {
            Type t = (Type) _typecache[typeName];
            if (t == null)
            {
                // Example: type name A.B with assembly C is looked up as "A.B, C".
                t = Type.GetType(typeName + ", " + assemblyName);
                // Whatever the type lookup returns is cached, null included. A later lookup of
                // that name that found null looks the type up again.
                _typecache[typeName] = t;
            }
            return t;
        }
        else
        {
            // A null type name cannot be a Hashtable key, so it goes straight to the type lookup.
            return Type.GetType(typeName + ", " + assemblyName);
        }
    }

    /// <summary>
    /// Adds or overwrites the entry for a name; if a name is registered twice, the later type is
    /// kept.
    /// </summary>
    protected void RegisterType(String name, Type type)
    {
        _typecache[name] = type;
    }
}
