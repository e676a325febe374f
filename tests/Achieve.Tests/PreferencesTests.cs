/*
 * Round-trip tests for Preferences. One set of typed values is written through the binary stream
 * form and through the file form. A fresh Preferences loads the result and must read every value
 * back unchanged, with an unset key still absent. A store carrying a header of another kind must
 * be refused with PersistenceException.
 */
using System.IO;
using Dalriza.Model;
using Xunit;

namespace Achieve.Tests
{
    public class PreferencesTests
    {
        /// <summary>
        /// Covers four value types (int, string, long, bool) under slash-separated keys, so each
        /// typed getter in AssertSame is exercised once.
        /// </summary>
        private static Preferences MakePreferences()
        {
            Preferences prefs = new Preferences();
            prefs.SetProperty("Window/Width", 800);
            prefs.SetProperty("Window/Title", "Main");
            prefs.SetProperty("Recent/Count", 4L);
            prefs.SetProperty("ShowTips", true);
            return prefs;
        }

        private static void AssertSame(Preferences loaded)
        {
            Assert.Equal(800, loaded.Int("Window/Width"));
            Assert.Equal("Main", loaded.String("Window/Title"));
            Assert.Equal(4L, loaded.Long("Recent/Count"));
            Assert.True(loaded.Boolean("ShowTips"));
            // "Window/Height" is never set, so this proves loading adds no keys beyond those
            // saved.
            Assert.False(loaded.HasProperty("Window/Height"));
        }

        [Fact]
        public void PreferencesWrittenToTheStoreReadBack()
        {
            Preferences prefs = MakePreferences();
            MemoryStream stream = new MemoryStream();
            prefs.SaveBinary(stream);

            Preferences loaded = new Preferences();
            // The bytes are copied into a new stream because the written stream's position sits at
            // its end; the new stream is read from position 0.
            loaded.LoadBinary(new MemoryStream(stream.ToArray()), null);

            AssertSame(loaded);
            // A freshly loaded store must not count as changed.
            Assert.False(loaded.IsDirty);
        }

        [Fact]
        public void PreferencesSavedToAFileReadBack()
        {
            // A Guid in "N" form gives a unique name in the temp folder, so parallel or repeated
            // runs never share a file; the finally deletes it even when an assertion fails.
            string path = Path.Combine(Path.GetTempPath(), "Prefs_" + System.Guid.NewGuid().ToString("N") + ".bin");
            try
            {
                MakePreferences().Save(path, true);
                Preferences loaded = new Preferences();
                loaded.Load(path, true, null);
                AssertSame(loaded);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AStoreOfAnotherKindIsRefused()
        {
            MemoryStream stream = new MemoryStream();
            // Only a StoreHeader with a freshly generated id is written, so the stream does not
            // identify itself as a preferences store and loading must throw.
            new StoreHeader(System.Guid.NewGuid(), 0).SaveBinary(stream);
            Preferences loaded = new Preferences();
            Assert.Throws<PersistenceException>(() => loaded.LoadBinary(new MemoryStream(stream.ToArray()), null));
        }
    }
}
