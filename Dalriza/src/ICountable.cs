/*
 * Contract exposing a single integer Count.
 */
using System.Windows.Forms;

public interface ICountable {
    int Count { get; }
}
