using System.Collections.Generic;


/// <summary>
/// Bunch of structs to join data in Dictionaries keys.
/// </summary>
public static class Structs {
	#region ColumnCombination
	/// <summary>
	/// Struct that represents a combination of columns.
	/// </summary>
	public struct ColumnCombination {
		/// <summary>
		/// Column index from which this combination has started to found.
		/// </summary>
		public int StartIndex;
		/// <summary>
		/// Count of the columns which are in this combination
		/// </summary>
		public int Count;
		/// <summary>
		/// Gets the list of columns indexes for this combination.
		/// </summary>
		/// <returns>The columns list.</returns>
		public IEnumerable<int> GetColumnsList() {
			// Offsets each value from Range by StartIndex, so the returned indexes are absolute
			// column positions, not positions within the combination.
			foreach (int i in IEnumerableExtensions.Range(0, this.Count)) {
				yield return (this.StartIndex + i);
			}
		}
	}
	#endregion
}
