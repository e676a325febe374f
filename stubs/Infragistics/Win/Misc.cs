// Working replacement for small helpers of the WinForms control library, written from this project's callers:
// key names for menus, the Office 2003 colour set, and the streamer that carries saved layouts.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public static class Utilities
    {
        /// <summary>The display name of a key with its modifiers, e.g. "Ctrl+Shift+S".</summary>
        public static string GetLocalizedKeyString(Keys key)
        {
            return new KeysConverter().ConvertToString(null, CultureInfo.CurrentUICulture, key);
        }
    }

    /// <summary>The colours of the Office 2003 look, worked out from the system colours so they follow the system theme.</summary>
    public class Office2003ColorTable
    {
        private static readonly Office2003ColorTable colors = new Office2003ColorTable();

        public static Office2003ColorTable Colors { get { return colors; } }

        public Color DockAreaGradientLight { get { return Blend(SystemColors.Control, Color.White, 0.5); } }
        public Color DockAreaGradientDark { get { return Blend(SystemColors.Control, SystemColors.ControlDark, 0.25); } }
        public Color OutlookNavPaneGroupHeaderGradientLight { get { return Blend(SystemColors.InactiveCaption, Color.White, 0.6); } }
        public Color OutlookNavPaneGroupHeaderGradientDark { get { return Blend(SystemColors.InactiveCaption, SystemColors.ActiveCaption, 0.3); } }
        public Color TaskPaneNavigationArea { get { return Blend(SystemColors.Control, SystemColors.Window, 0.4); } }

        /// <summary>from moved the given share of the way toward to.</summary>
        private static Color Blend(Color from, Color to, double share)
        {
            return Color.FromArgb(
                (int)Math.Round(from.R + (to.R - from.R) * share),
                (int)Math.Round(from.G + (to.G - from.G) * share),
                (int)Math.Round(from.B + (to.B - from.B) * share));
        }
    }
}

namespace Infragistics.Win.Layout
{
    /// <summary>The program only names this namespace (as an alias); this marks that it exists.</summary>
    public static class LayoutNamespace
    {
    }
}

namespace Infragistics.Shared.Serialization
{
    /// <summary>A value saved under a key, with the name of its type so it can be checked when read back.</summary>
    [Serializable]
    public class ObjectWrapper
    {
        private readonly string key;
        private readonly object value;
        private readonly string typeName;

        public ObjectWrapper(string key, object value)
        {
            this.key = key;
            this.value = value;
            this.typeName = value == null ? null : value.GetType().FullName;
        }

        public string Key { get { return key; } }
        public object Value { get { return value; } }
        public string TypeName { get { return typeName; } }
    }

    /// <summary>The keyed values of a saved layout, written and read as one serializable object.</summary>
    [Serializable]
    public class ObjectStreamer : IEnumerable
    {
        private readonly ArrayList entries = new ArrayList();

        public int Count { get { return entries.Count; } }

        public void Add(string key, object value)
        {
            Remove(key);
            entries.Add(new ObjectWrapper(key, value));
        }

        public bool Contains(string key) { return Find(key) != null; }

        /// <summary>The value saved under key, null when there is none.</summary>
        public object Get(string key)
        {
            ObjectWrapper wrapper = Find(key);
            return wrapper == null ? null : wrapper.Value;
        }

        public object this[string key] { get { return Get(key); } set { Add(key, value); } }

        public void Remove(string key)
        {
            ObjectWrapper wrapper = Find(key);
            if (wrapper != null)
                entries.Remove(wrapper);
        }

        private ObjectWrapper Find(string key)
        {
            foreach (ObjectWrapper wrapper in entries)
            {
                if (wrapper.Key == key)
                    return wrapper;
            }
            return null;
        }

        public IEnumerator GetEnumerator() { return entries.GetEnumerator(); }
    }
}
