/*
 * Declares an empty model class and two enums naming node and member kinds.
 */
using System;

namespace XamlDocer
{
	public class MainModel
	{
		public MainModel ()
		{
		}
	}

	public enum DocerNodeType
	{
		Assembly,
		Namespace,
		Type,
	}

	public enum TypeMemberDocerNodeType
	{
		Field,
		Property,
		Method,
		Event,
	}
}
