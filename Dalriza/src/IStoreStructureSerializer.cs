/// <summary>
/// Extends IBinarySerializer with a store format that marks records by StoreRecordType. It assigns
/// ObjectId values to instances and StoreStructureDescriptorId values to descriptors, and registers
/// both so that later reads can map an id back to an object or descriptor. The out isNew flags tell
/// the caller whether the id was just created, and null references are written through their own
/// call.
/// </summary>
public interface IStoreStructureSerializer: IBinarySerializer
{
	Dalriza.Model.Persistence.Impl.StoreRecordType ReadRecordType();
	void WriteRecordType(Dalriza.Model.Persistence.Impl.StoreRecordType recordType);

	ObjectId GetStoreStructureInstanceId(object instance, out bool isNew);
	void WriteStoreStructureReference(ObjectId instanceId);
	void WriteStoreStructureNullReference();

	StoreStructureDescriptorId GetStoreStructureDescriptorId(ObjectRecord record, out bool isNew);
	void WriteStoreStructureId(BindingContext structureId);
	void WriteStoreStructureDescriptorId(StoreStructureDescriptorId descriptorId);
	StoreStructureDescriptorId ReadStoreStructureDescriptorId();

	void RegisterStoreStructureDescriptor(StoreStructureDescriptor descriptor, bool flag);
	StoreStructureDescriptor GetRegisteredStoreStructureDescriptor(StoreStructureDescriptorId descriptorId, bool flag);
	void WriteStoreStructureDescriptor(ObjectRecord record, StoreStructureDescriptor descriptor);
	void SaveFieldData(ObjectRecord record, FieldData fieldData);

	BindingContext ReadStoreStructureId();
	ObjectId ReadStoreStructureInstanceId();
	void WriteStoreStructureInstanceId(ObjectId instanceId);

	object CreateLoadingObject(BindingContext structureId);
	void RegisterObject(ObjectId instanceId, object instance);
	object GetRegisteredObjectInstance(ObjectId instanceId);

	void GenerateException(System.Exception exception, bool flag);
}
