/*
 * Keeps a persisted keyboard mapping between command ids and shortcut objects in three persisted
 * hashtables plus one lookup table that carries no persistence attributes. mShortcuts acts as the
 * set of stored shortcut instances, mCommandIdMap maps each bound shortcut to its command id, and
 * mShortcutMap maps each known command id to its list of shortcuts. mShortcutKeyTable groups
 * stored shortcuts by equivalent code so an incoming shortcut can be resolved to a stored
 * instance; OnLoadCompleted and Clone rebuild it. Public methods first pass caller shortcuts
 * through FindMatchingShortcut, then register or unregister the resolved instance.
 */
namespace Dalriza.Command
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	using Dalriza.Model.Persistence;

	[
	Serializable,
	PersistentClass(
		"{BA58B211-614F-4123-9E48-9E25D9048387}",
		0,
		StoreStructureLayout.Fixed
	)]
	public class KeyboardMappingScheme:
		ILoadCompletionListener
	{
		// Properties ----------------------------------------------------------

		#region Name
		[PersistedField("Name", 0)] string mName;
		[PersistedField("IsCustom", 0)] bool mIsCustom = true;
		/// <summary>
		/// Shortcut instance to boxed long command id; only RegisterShortcut adds entries, so a
		/// shortcut created by FindMatchingShortcut can sit in mShortcuts without one.
		/// </summary>
		[Persisted]
		[ElementType(typeof(HashtableObjectStore))]
		[PersistedField("CommandIdMap", 0)]
		Hashtable mCommandIdMap = new Hashtable();
		/// <summary>
		/// Command id to ArrayList of shortcuts; the key alone marks the command as known, and its
		/// value may be null.
		/// </summary>
		[Persisted]
		[ElementType(typeof(HashtableObjectStore))]
		[PersistedField("ShortcutMap", 0)]
		Hashtable mShortcutMap = new Hashtable();
		/// <summary>
		/// Used as a set: every value written is 1 and only the keys are read.
		/// </summary>
		[ElementType(typeof(HashtableObjectStore))]
		[Persisted]
		[PersistedField("Shortcuts", 0)]
		Hashtable mShortcuts = new Hashtable();
		/// <summary>
		/// Equivalent code to a list of stored shortcut instances, filled only through
		/// AssociateShortcutKey.
		/// </summary>
		Hashtable mShortcutKeyTable = new Hashtable();

		public string Name
		{
			get { return mName; }
			set { mName = value; }
		}

		public bool IsCustom
		{
			get { return mIsCustom; }
			set { mIsCustom = value; }
		}
		#endregion

		// Construction --------------------------------------------------------

		#region KeyboardMappingScheme() : POConstructorIX
		protected KeyboardMappingScheme() {}
		#endregion

		#region KeyboardMappingScheme(string name)
		public KeyboardMappingScheme(string name)
		{
			this.mName = name;
		}
		#endregion

		// Protocol ------------------------------------------------------------

		#region RegisterKnownCommand(long commandId) [public]
		public void RegisterKnownCommand(long commandId)
		{
			// Make itemList property exist, even if it contains no items
			if (!mShortcutMap.ContainsKey(commandId))
			{
				// Storing null keeps the key so IsKnownCommand returns true, while GetShortcutList
				// still returns null for this command.
				mShortcutMap[commandId] = null;
			}
		}
		#endregion

		#region Clone() : KeyboardMappingScheme
		public KeyboardMappingScheme Clone()
		{
			// The clone gets its own shortcut instances: each key is resolved or copied on the
			// clone, and newShortcuts maps old instance to new so the per-command lists below
			// point at the clone's objects, not this scheme's.
			KeyboardMappingScheme clone =
				new KeyboardMappingScheme(this.Name);
			clone.IsCustom = this.IsCustom;

			Hashtable newShortcuts = new Hashtable();

			foreach (Shortcut2 shortcutKey in mShortcuts.Keys)
			{
				Shortcut2 newShortcut =
					clone.FindMatchingShortcut(shortcutKey, true);
				clone.mShortcuts[newShortcut] = 1;
				clone.AssociateShortcutKey(newShortcut);
				newShortcuts[shortcutKey] = newShortcut;

				if (this.mCommandIdMap.ContainsKey(shortcutKey))
				{
					clone.mCommandIdMap[newShortcut] =
						this.mCommandIdMap[shortcutKey];
				}
			}

			// Duplicate mShortcutMap : commandId => List of shortcuts
			foreach (long commandId in mShortcutMap.Keys)
			{
				ArrayList shortcuts = (ArrayList) mShortcutMap[commandId];
				if (shortcuts != null)
				{
					ArrayList newList = new ArrayList(shortcuts.Count);
					foreach (Shortcut2 shortcutKey in shortcuts)
					{
						newList.Add(newShortcuts[shortcutKey]);
					}

					clone.mShortcutMap[commandId] = newList;
				}
				else
				{
					clone.mShortcutMap[commandId] = null;
				}
			}

			return clone;
		}
		#endregion

		#region AssignShortcut(long commandId, Shortcut2 shortcut) [public]
		/// <summary>
		/// With createIfNotFound true the match is never null, so UnregisterShortcut always runs
		/// and drops any old binding. Example: a shortcut bound to command 5, then
		/// AssignShortcut(7, s): it leaves 5's list and mCommandIdMap, and the caller's object s is
		/// registered under 7.
		/// </summary>
		public void AssignShortcut(long commandId, Shortcut2 shortcut)
		{
			// First unassign any existing assignments to this shortcut
			Shortcut2 existingMatch = FindMatchingShortcut(shortcut, true);
			UnregisterShortcut(existingMatch);

			// Now, do the assignment
			RegisterShortcut(shortcut, commandId);
		}
		#endregion

		#region RemoveShortcut(Shortcut2 shortcut) [public]
		public void RemoveShortcut(Shortcut2 shortcut)
		{
			// Passing false avoids creating a temporary copy; an unknown shortcut makes this a
			// no-op.
			Shortcut2 existingMatch = FindMatchingShortcut(shortcut, false);
			if (existingMatch != null)
			{
				UnregisterShortcut(existingMatch);
			}
		}
		#endregion

		#region GetShortcutList(long commandId) : IList [public]
		public ArrayList GetShortcutList(long commandId)
		{
			// The Hashtable indexer returns null for a missing key, so unknown commands and known
			// commands with no shortcuts both yield null.
			ArrayList list = (ArrayList) mShortcutMap[commandId];
			if (list == null)
			{
				return null;
			}

			// List is marked read-only to discourage direct modification
			// Modifications to the list will not be detected or managed.
			return ArrayList.ReadOnly(list);
		}
		#endregion

		#region GetCommandId(Shortcut2 shortcut) : long [public]
		/// <exception cref='ArgumentException'>
		///		<paramref name="shortcut"/> isn't found in the mapping scheme.  
		///		Use <see cref="HasShortcut"/> method first to verify that
		///		the shortcut is in the mapping scheme.
		///	</exception>
		public long GetCommandId(Shortcut2 shortcut)
		{
			// Resolves by instance or by identical content, so a fresh Shortcut2 equal to a stored
			// one finds the stored binding.
			Shortcut2 existingMatch = FindMatchingShortcut(shortcut, false);
			if (existingMatch != null)
			{
				return (long) mCommandIdMap[existingMatch];
			}
			else
			{
				throw new ArgumentException(
					"Shortcut doesn't exist in the mapping scheme.", "shortcut");
			}
		}
		#endregion

		#region HasShortcut(Shortcut2 shortcut) : bool [public]
		public bool HasShortcut(Shortcut2 shortcut)
		{
			Shortcut2 existingMatch = FindMatchingShortcut(shortcut, false);
			if (existingMatch != null)
			{
				return true;
			}

			return false;
		}
		#endregion

		#region GetUsedByCommands(Shortcut2 shortcut) : IList
		/// <summary>
		/// Uses ContainsEquivalent, a different test from the ContainsIdentical used for lookup,
		/// and adds one command id per matching stored shortcut, so the same id can appear more
		/// than once.
		/// </summary>
		public ArrayList GetUsedByCommands(Shortcut2 shortcut)
		{
			ArrayList result = new ArrayList();

			foreach (Shortcut2 scut in mShortcuts.Keys)
			{
				if (scut.ContainsEquivalent(shortcut))
				{
					// scut is a key of mShortcuts, so GetCommandId resolves it to itself.
					result.Add(GetCommandId(scut));
				}
			}

			return result;
		}
		#endregion

		#region IsKnownCommand(long commandId) : bool [public]
		public bool IsKnownCommand(long commandId)
		{
			return mShortcutMap.ContainsKey(commandId);
		}
		#endregion

		#region MergeUnknownCommands(KeyboardMappingScheme other) [public]
		/// <summary>
		/// Only commands this scheme doesn't know are merged, and a shortcut already stored here
		/// under any command is skipped, so existing bindings are left as they are.
		/// </summary>
		public void MergeUnknownCommands(KeyboardMappingScheme other)
		{
			foreach (long commandId in other.mShortcutMap.Keys)
			{
				if (!this.IsKnownCommand(commandId))
				{
					// Registered first so the command becomes known even when the other scheme has
					// a null list for it.
					this.RegisterKnownCommand(commandId);
					ArrayList shortcutList = other.GetShortcutList(commandId);
					if (shortcutList != null)
					{
						foreach (Shortcut2 shortcut in shortcutList)
						{
							Shortcut2 existingMatch =
								this.FindMatchingShortcut(shortcut, false);
							if (existingMatch == null)
							{
								this.AssignShortcut(commandId, shortcut);
							}
						}
					}
				}
			}
		}
		#endregion

		#region OnLoadCompleted() [public]
		/// <summary>
		/// Rebuilds the equivalent-code table from the loaded shortcut set, since lookups through
		/// GetShortcutList's callers depend on it.
		/// </summary>
		public void OnLoadCompleted()
		{
			foreach (Shortcut2 key in mShortcuts.Keys)
			{
				AssociateShortcutKey(key);
			}
		}
		#endregion

		// Implementation ------------------------------------------------------

		#region FindMatchingShortcut() : Shortcut2
		protected Shortcut2 FindMatchingShortcut(
			Shortcut2 key, bool createIfNotFound
		)
		{
			// Hashtable lookup uses Shortcut2's Equals and GetHashCode, so this hits the same
			// instance or an equal one.
			if (mShortcuts.ContainsKey(key))
			{
				return key;
			}

			// Otherwise searches the bucket with the same equivalent code for an instance that
			// ContainsIdentical accepts.
			Shortcut2 foundByKey = GetShortcutByKey(key);
			if (foundByKey != null)
			{
				return foundByKey;
			}

			if (createIfNotFound)
			{
				// A copy is stored rather than the caller's object, and it is added to both the
				// set and the code table so later lookups find it.
				Shortcut2 copyOfKey = key.Copy();
				mShortcuts[copyOfKey] = 1;
				AssociateShortcutKey(copyOfKey);
				return copyOfKey;
			}
			return null;
		}
		#endregion

		#region RegisterShortcut(Shortcut2 shortcut, long commandId)
		/// <summary>
		/// Doesn't remove an earlier binding of this shortcut; AssignShortcut unregisters first so
		/// the shortcut ends up in only one command list.
		/// </summary>
		protected void RegisterShortcut(Shortcut2 shortcut, long commandId)
		{
			// If you add code here, make sure to fix Clone accordingly
			mShortcuts[shortcut] = 1;
			mCommandIdMap[shortcut] = commandId;
			ArrayList list = (ArrayList) mShortcutMap[commandId];
			if (list == null)
			{
				list = new ArrayList();
				mShortcutMap[commandId] = list;
			}
			list.Add(shortcut);
			AssociateShortcutKey(shortcut);
		}
		#endregion

		#region AssociateShortcutKey(Shortcut2 shortcut)
		/// <summary>
		/// The Contains check keeps each instance listed once per code even when associated
		/// repeatedly, as Clone and OnLoadCompleted do.
		/// </summary>
		protected void AssociateShortcutKey(Shortcut2 shortcut)
		{
			ArrayList shortcuts = (ArrayList) mShortcutKeyTable[
				shortcut.GetEquivalentCode()];
			if (shortcuts == null)
			{
				shortcuts = new ArrayList();
				mShortcutKeyTable[shortcut.GetEquivalentCode()] = shortcuts;
			}

			if (!shortcuts.Contains(shortcut))
			{
				shortcuts.Add(shortcut);
			}
		}
		#endregion

		#region GetShortcutByKey(Shortcut2 shortcut) : Shortcut2
		protected Shortcut2 GetShortcutByKey(Shortcut2 shortcut)
		{
			ArrayList shortcuts = (ArrayList) mShortcutKeyTable[
				shortcut.GetEquivalentCode()];
			if (shortcuts != null)
			{
				foreach (Shortcut2 existing in shortcuts)
				{
					// The first identical match wins when several stored shortcuts share an
					// equivalent code.
					if (existing.ContainsIdentical(shortcut))
					{
						return existing;
					}
				}
			}

			return null;
		}
		#endregion

		#region DisassociateShortcutKey(Shortcut2 shortcut)
		protected void DisassociateShortcutKey(Shortcut2 shortcut)
		{
			ArrayList shortcuts = (ArrayList) mShortcutKeyTable[
				shortcut.GetEquivalentCode()];
			if (shortcuts != null)
			{
				shortcuts.Remove(shortcut);
			}
		}
		#endregion

		#region UnregisterShortcut(Shortcut2 shortcut)
		/// <summary>
		/// The command id is read before mCommandIdMap.Remove because GetCommandId needs the entry.
		/// The command key stays in mShortcutMap even when its list empties, so the command remains
		/// known.
		/// </summary>
		protected void UnregisterShortcut(Shortcut2 shortcut)
		{
			if (mCommandIdMap.ContainsKey(shortcut))
			{
				long commandId = GetCommandId(shortcut);
				if (mShortcutMap.ContainsKey(commandId))
				{
					ArrayList list = (ArrayList) mShortcutMap[commandId];
					if (list != null)
					{
						list.Remove(shortcut);
					}
				}
				mCommandIdMap.Remove(shortcut);
			}

			mShortcuts.Remove(shortcut);
			// Removal from the code table keeps FindMatchingShortcut from returning a shortcut no
			// longer in mShortcuts.
			DisassociateShortcutKey(shortcut);
		}
		#endregion
	}
}
