// Stand-in for Unity's SerializeField, HideInInspector and RequireComponent attributes.
using System;

namespace UnityEngine
{
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		private Type[] mTypes;

		public RequireComponent(Type requiredComponent)
		{
			mTypes = new Type[] { requiredComponent };
		}

		/// <summary>
		/// Unity also has a constructor that takes three types, but this stub takes only one or
		/// two.
		/// </summary>
		public RequireComponent(Type requiredComponent, Type requiredComponent2)
		{
			mTypes = new Type[] { requiredComponent, requiredComponent2 };
		}

		public Type[] Types { get { return mTypes; } }
	}
}
