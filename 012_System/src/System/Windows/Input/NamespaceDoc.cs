namespace System.Windows.Input
{
	/// <summary>
	/// <para lang="en">A namespace that represents the input system.</para>
	/// <para lang="de">Ein Namespace, welcher das Eingabe-System darstellt.</para>
	/// </summary>
	/// <remarks>
	/// <para lang="en">The System.Windows.Input namespace contains APIs that handle both input actions and commands. Input actions form the basis for keyboard and mouse interactions, while commands supply a more abstract intention related to a user’s actions.</para>
	/// <para lang="de">Der System.Windows.Input-Namespace enthält APIs, welche sowohl Eingabe-Aktionen als auch Befehle behandeln. Eingabe-Aktionen bilden die Grundlage für die Tastatur- und Maus- Interaktionen, während Befehle eine sehr abstrakte Absicht in Bezug auf die Aktionen übermitteln.</para>
	/// </remarks>
	internal class NamespaceDoc
	{
		/// <summary>
		/// <para lang="en">Initializes a new instance of the NamespaceDoc class.</para>
		/// <para lang="de">Initialisiert eine neue Instanz der NamespaceDoc-Klasse.</para>
		/// </summary>
		public NamespaceDoc ()
		{			
		}
	}
}
