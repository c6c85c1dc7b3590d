using System;
namespace XamlDocer
{
	/// <summary>
	/// Classification of reflected types beyond what Type itself offers.
	/// </summary>
	public static class TypeExtension
	{
		/// <summary>
		/// True for a struct: a value type that is not an enum (the primitive types such as Int32
		/// are structs, too); false for a null type.
		/// </summary>
		public static bool IsStruct(this Type type)
		{
			return type != null && type.IsValueType && !type.IsEnum;
		}
	}
}
