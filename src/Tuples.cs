using System;


/// <summary>
/// Provide all variations of pairs and tuples.
/// </summary>
public static class Tuples {

	#region Factories

	/// <summary>
	/// Create a new Pair with the given items.
	/// </summary>
	/// <param name="item1">Item 1.</param>
	/// <param name="item2">Item 2.</param>
	public static Tuple<T1, T2> Create<T1, T2>(T1 item1, T2 item2) {
		// Factories let the compiler infer the type arguments from the items, which calling the
		// struct constructors directly does not.
		return new Tuple<T1, T2>(item1, item2);
	}

	/// <summary>
	/// Create a new Tuple with the given items.
	/// </summary>
	/// <param name="item1">Item 1.</param>
	/// <param name="item2">Item 2.</param>
	/// <param name="item3">Item 3.</param>
	public static Tuple<T1, T2, T3> Create<T1, T2, T3>(T1 item1, T2 item2, T3 item3) {
		return new Tuple<T1, T2, T3>(item1, item2, item3);
	}

	/// <summary>
	/// Create a new Quadruple with the given items.
	/// </summary>
	/// <param name="item1">Item 1.</param>
	/// <param name="item2">Item 2.</param>
	/// <param name="item3">Item 3.</param>
	/// <param name="item4">Item 4.</param>
	public static Tuple<T1, T2, T3, T4> Create<T1, T2, T3, T4>(T1 item1, T2 item2, T3 item3, T4 item4) {
		return new Tuple<T1, T2, T3, T4>(item1, item2, item3, item4);
	}

	#endregion

	#region Tuple 2

	/// <summary>
	/// Represents a pair of objects.
	/// </summary>
	[System.Serializable]
	public struct Tuple<T1, T2> : IEquatable<Tuple<T1, T2>> {
		public T1 Item1 { get; private set; }
		public T2 Item2 { get; private set; }

		/// <summary>
		/// Constructor of a Tuple instance.
		/// </summary>
		public Tuple(T1 item1, T2 item2) : this() {
			// The : this() initializer zeroes the backing fields first, because a struct
			// constructor may not call property setters before every field is assigned.
			this.Item1 = item1;
			this.Item2 = item2;
		}

		#region Equatable

		/// <summary>
		/// Explicit IEquatable lets generic comparers, as with Dictionary keys, compare tuples
		/// without boxing the struct.
		/// </summary>
		bool System.IEquatable<Tuple<T1, T2>>.Equals(Tuple<T1, T2> other) {
			return (this == other);
		}

		public override bool Equals(object obj) {
			// Null, or a tuple with other type arguments, is never equal.
			return (obj is Tuple<T1, T2>) ? (this == (Tuple<T1, T2>)obj) : false;
		}

		public override int GetHashCode() {
			// Swapped items hash alike: for ints (1, 2) and (2, 1) both give 1 ^ 2 = 3, and two
			// equal items give 0. Equality still tells them apart.
			return ((this.Item1 == null ? 0 : this.Item1.GetHashCode()) ^ (this.Item2 == null ? 0 : this.Item2.GetHashCode()));
		}

		public static bool operator ==(Tuple<T1, T2> t1, Tuple<T1, T2> t2) {
			// Items are compared with object.Equals, so null items compare without throwing.
			return ((object.Equals(t1.Item1, t2.Item1)) && (object.Equals(t1.Item2, t2.Item2)));
		}

		public static bool operator !=(Tuple<T1, T2> t1, Tuple<T1, T2> t2) {
			return !(t1 == t2);
		}

		#endregion
	}

	#endregion

	#region Tuple 3

	/// <summary>
	/// Represents a three objects group.
	/// </summary>
	[System.Serializable]
	public struct Tuple<T1, T2, T3> : IEquatable<Tuple<T1, T2, T3>> {
		public T1 Item1 { get; private set; }
		public T2 Item2 { get; private set; }
		public T3 Item3 { get; private set; }

		/// <summary>
		/// Constructor of a Tuple instance.
		/// </summary>
		public Tuple(T1 item1, T2 item2, T3 item3) : this() {
			this.Item1 = item1;
			this.Item2 = item2;
			this.Item3 = item3;
		}

		#region Equatable

		bool System.IEquatable<Tuple<T1, T2, T3>>.Equals(Tuple<T1, T2, T3> other) {
			return (this == other);
		}

		public override bool Equals(object obj) {
			return (obj is Tuple<T1, T2, T3>) ? (this == (Tuple<T1, T2, T3>)obj) : false;
		}

		public override int GetHashCode() {
			// Same XOR hash and null rule as the pair, so any reordering of the items hashes
			// alike.
			return ((this.Item1 == null ? 0 : this.Item1.GetHashCode()) ^ (this.Item2 == null ? 0 : this.Item2.GetHashCode()) ^ (this.Item3 == null ? 0 : this.Item3.GetHashCode()));
		}

		public static bool operator ==(Tuple<T1, T2, T3> t1, Tuple<T1, T2, T3> t2) {
			return ((object.Equals(t1.Item1, t2.Item1)) && (object.Equals(t1.Item2, t2.Item2)) && (object.Equals(t1.Item3, t2.Item3)));
		}

		public static bool operator !=(Tuple<T1, T2, T3> t1, Tuple<T1, T2, T3> t2) {
			return !(t1 == t2);
		}

		#endregion
	}

	#endregion

	#region Tuple 4

	/// <summary>
	/// Represents a four objects group.
	/// </summary>
	[System.Serializable]
	public struct Tuple<T1, T2, T3, T4> : IEquatable<Tuple<T1, T2, T3, T4>> {
		public T1 Item1 { get; private set; }
		public T2 Item2 { get; private set; }
		public T3 Item3 { get; private set; }
		public T4 Item4 { get; private set; }

		/// <summary>
		/// Constructor of a Tuple instance.
		/// </summary>
		public Tuple(T1 item1, T2 item2, T3 item3, T4 item4) : this() {
			this.Item1 = item1;
			this.Item2 = item2;
			this.Item3 = item3;
			this.Item4 = item4;
		}

		#region Equatable

		bool System.IEquatable<Tuple<T1, T2, T3, T4>>.Equals(Tuple<T1, T2, T3, T4> other) {
			return (this == other);
		}

		public override bool Equals(object obj) {
			return (obj is Tuple<T1, T2, T3, T4>) ? (this == (Tuple<T1, T2, T3, T4>)obj) : false;
		}

		public override int GetHashCode() {
			return ((this.Item1 == null ? 0 : this.Item1.GetHashCode()) ^ (this.Item2 == null ? 0 : this.Item2.GetHashCode()) ^ (this.Item3 == null ? 0 : this.Item3.GetHashCode()) ^ (this.Item4 == null ? 0 : this.Item4.GetHashCode()));
		}

		public static bool operator ==(Tuple<T1, T2, T3, T4> t1, Tuple<T1, T2, T3, T4> t2) {
			return ((object.Equals(t1.Item1, t2.Item1)) && (object.Equals(t1.Item2, t2.Item2)) && (object.Equals(t1.Item3, t2.Item3)) && (object.Equals(t1.Item4, t2.Item4)));
		}

		public static bool operator !=(Tuple<T1, T2, T3, T4> t1, Tuple<T1, T2, T3, T4> t2) {
			return !(t1 == t2);
		}

		#endregion
	}

	#endregion
}
