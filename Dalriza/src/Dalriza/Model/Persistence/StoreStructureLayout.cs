namespace Dalriza.Model.Persistence {
  /// <summary>
  /// How an object's content is laid out in the store: Fixed writes the fields its descriptor
  /// lists, in that order; Variable writes every marked member with its own field header;
  /// VariableNonDescribed writes the raw bytes of ICustomSavable.CustomSave.
  /// </summary>
  public enum StoreStructureLayout {
    Fixed,
    Variable,
    VariableNonDescribed
  }
}
