/*
 * A fixture of types whose members span public, protected, internal and private access, static and
 * instance forms, fields, properties, methods, virtual members with overrides, nested classes and
 * an interface. Almost every getter and method returns the constant 0, and almost every setter
 * discards its value. The two exceptions are the nested classes, whose properties read and write
 * private fields, and the base class's one-argument constructor. PublicTestDerivedClass inherits
 * from PublicTestBaseClass and overrides its virtual members. PublicTestBaseClass meets
 * PublicTestInterface through its public instance property and method.
 */
namespace XamlDocerTestNamespace
{

internal class NamespaceDoc
{
	public NamespaceDoc()
	{
	}
}
public class PublicTestBaseClass : PublicTestInterface
{
	static PublicTestBaseClass()
	{
	}

	public PublicTestBaseClass()
	{
	}

	public static int StaticPublicField;
	protected static int StaticProtectedField;
	internal static int StaticInternalField;
	private static int StaticPrivateField;

	public int InstancePublicField;
	protected int InstanceProtectedField;
	internal int InstanceInternalField;
	private int InstancePrivateField;

	/// <summary>
	/// This is the only constructor that stores state. The other constructors leave
	/// InstancePublicField at 0.
	/// </summary>
	public PublicTestBaseClass(int argument1)
	{
		this.InstancePublicField = argument1;
	}

	/// <summary>
	/// The setter ignores value, so after StaicPublicProperty = 5 the getter still returns 0.
	/// </summary>
	public static int StaicPublicProperty
	{
		get { return 0; }
		set { }
	}
	protected static int StaicProtectedProperty
	{
		get { return 0; }
		set { }
	}
	internal static int StaicInternalProperty
	{
		get { return 0; }
		set { }
	}
	private static int StaicPrivateProperty
	{
		get { return 0; }
		set { }
	}
	public int InstancePublicProperty
	{
		get { return 0; }
		set { }
	}
	protected int InstanceProtectedProperty
	{
		get { return 0; }
		set { }
	}
	internal int InstanceInternalProperty
	{
		get { return 0; }
		set { }
	}
	private int InstancePrivateProperty
	{
		get { return 0; }
		set { }
	}

	public virtual int VirtualInstancePublicProperty
	{
		get { return 0; }
		set { }
	}
	protected virtual int VirtualInstanceProtectedProperty
	{
		get { return 0; }
		set { }
	}
	internal virtual int VirtualInstanceInternalProperty
	{
		get { return 0; }
		set { }
	}

	public static int StaticPublicMethod() { return 0; }
	protected static int StaticProtectedMethod() { return 0; }
	internal static int StaticInternalMethod() { return 0; }
	private static int StaticPrivateMethod() { return 0; }

	public int InstancePublicMethod() { return 0; }
	protected int InstanceProtectedMethod() { return 0; }
	internal int InstanceInternalMethod() { return 0; }
	/// <summary>
	/// No code here assigns InstancePrivateField, so this returns its default of 0.
	/// </summary>
	private int InstancePrivateMethod() { return InstancePrivateField; }

	public virtual int VirtualInstancePublicMethod(int argument1, double argument2, object argument3) { return 0; }
	/// <summary>
	/// These parameters use System.Drawing types, so the assembly needs a reference to that
	/// library.
	/// </summary>
	protected virtual int VirtualInstanceProtectedMethod(System.Drawing.Point argument1, System.Drawing.Rectangle argument2, System.Drawing.Brush argument3) { return 0; }
	internal virtual int VirtualInstanceInternalMethod() { return 0; }

	/// <summary>
	/// No member of this class is declared abstract. Unlike the outer class, its properties are
	/// backed by the fields a, b and c, so a stored value can be read back.
	/// </summary>
	public abstract class PublicAbstractNestedClass
	{
		public int AbstractPublicProperty { get { return a; } set { a = value;} }
		internal int AbstractInternalProperty { get { return b; } set { b = value;} }
		protected int AbstractProtectedProperty { get { return c; } set { c = value;} }

		public int AbstractPublicMethod() { return 0; }
		internal int AbstractInternalMethod() { return 0; }
		protected int AbstractProtectedMethod() { return 0; }

		private int a, b, c;
		/// <summary>
		/// Because this constructor is protected, only derived types such as PublicNestedClass can
		/// create instances.
		/// </summary>
		protected PublicAbstractNestedClass ()
		{
		}
	}

	public class PublicNestedClass : PublicAbstractNestedClass
	{
		public PublicNestedClass ()
		{
		}

		/// <summary>
		/// This property keeps its value in d, as the inherited properties keep theirs in a, b and
		/// c.
		/// </summary>
		private int NestedPrivateProperty { get { return d; } set { d = value;} }
		private int NestedPrivateMethod() { return 0; }
		private int d;
	}

	protected class ProtectedNestedClass
	{
		public ProtectedNestedClass ()
		{
		}
	}

	internal class InternalNestedClass
	{
		public InternalNestedClass ()
		{
		}
	}

	private class PrivateNestedClass
	{
		public PrivateNestedClass ()
		{
		}
	}
}

internal class InternalTestClass
{
	public InternalTestClass()
	{
	}
}

/// <summary>
/// Overrides all three virtual properties and all three virtual methods of the base class. Each
/// override still returns 0.
/// </summary>
public class PublicTestDerivedClass : PublicTestBaseClass
{
	public PublicTestDerivedClass()
	{
	}
	public override int VirtualInstancePublicProperty
	{
		get { return 0; }
		set { }
	}
	protected override int VirtualInstanceProtectedProperty
	{
		get { return 0; }
		set { }
	}
	internal override int VirtualInstanceInternalProperty
	{
		get { return 0; }
		set { }
	}

	public override int VirtualInstancePublicMethod(int argument1, double argument2, object argument3) { return 0; }
	protected override int VirtualInstanceProtectedMethod(System.Drawing.Point argument1, System.Drawing.Rectangle argument2, System.Drawing.Brush argument3) { return 0; }
	internal override int VirtualInstanceInternalMethod() { return 0; }
}

/// <summary>
/// The base class's public InstancePublicProperty and InstancePublicMethod satisfy these members,
/// and PublicTestDerivedClass inherits that implementation.
/// </summary>
public interface PublicTestInterface
{
	int InstancePublicProperty { get; set; }
	int InstancePublicMethod();
}

}
