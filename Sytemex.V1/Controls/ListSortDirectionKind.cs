/*
 * Sort direction of a list, with None as the unsorted zero default.
 */
namespace Sytemex.V1.Controls {
    public enum ListSortDirectionKind {
        None,
        Ascending,
        Descending,
    }
}
