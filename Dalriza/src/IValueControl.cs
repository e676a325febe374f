/// <summary>
/// Contract for a value control with enabled, checked and text state, plus selecting by index or
/// value and setting a value.
/// </summary>
public interface IValueControl {
    bool Enabled { get; set; }
    bool Checked { get; set; }
    string Text { get; set; }
    void SelectIndex(int index);
    bool SelectValue(object newValue);
    void SetValue(object newValue);
}
