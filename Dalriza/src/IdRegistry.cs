/*
 * Gives each BindingContext key one StoreStructureDescriptorId, numbered from 1 upward in the
 * order keys are first requested.
 */
using System.Collections;

public class IdRegistry
{
	long idIndex = 1;
	Hashtable	uids = new Hashtable();
	public IdRegistry()
	{
	}

	/// <summary>
	/// The first new key gets 1 and the second gets 2. Asking again for the first key returns 1
	/// with exists set to true.
	/// </summary>
	public virtual StoreStructureDescriptorId GetId(BindingContext identity, out bool exists)
	{
		exists = false;
		if (uids.ContainsKey(identity))
		{
			exists = true;
			return (StoreStructureDescriptorId) uids[identity];
		}

		StoreStructureDescriptorId id = new StoreStructureDescriptorId(idIndex);
		idIndex++;
		uids[identity] = id;
		return id;
	}
}
