using System;
using System.Windows;

namespace System.Windows.Input
{
	/// <summary>
	/// <para lang="en">Binds an input gesture to a command.</para>
	/// <para lang="de">Bindet eine Eingabe-Geste an einen Befehl.</para>
	/// </summary>
	/// <remarks>
	/// <para lang="en">In order to execute a command, input gestures must be associated with the target command through a binding. The InputBinding class represents that association. A command is specified by an input gesture and the command itself is an ICommand-derived class. An InputBinding can be added to a command by adding it to the InputBindings collection.</para>
	/// <para lang="de">Um einen Befehl auszuführen, müssen Eingabe-Gesten mit dem Ziel-Befehl über eine Bindung zugewiesen werden. Die InputBinding-Klasse stellt diese Zuweisung dar. Ein Befehl wird spezifiziert durch eine Eingabe-Geste und der Befehl selbst ist eine von ICommand abgeleitete Klasse. Ein InputBinding kann dem Befehl hinzugefügt werden, indem es der InputBindings-Sammlung hinzugefügt wird.</para>
	/// </remarks>
	public class InputBinding
	{
		/// <summary>
		/// <para lang="en">Command for this InputBinding.</para>
		/// <para lang="de">Befehl für diese InputBinding.</para>
		/// </summary>
		protected ICommand _command;
		/// <summary>
		/// <para lang="en">Input gesture that will execute a Command.</para>
		/// <para lang="de">Eingabe-Geste, welche einen Befehl ausführt.</para>
		/// </summary>
		protected InputGesture _gesture;
		/// <summary>
		/// <para lang="en">Optional object that conveys parameter characteristics to an implementing Command.</para>
		/// <para lang="de">Optionales Objekt, welches Parameter-Eigenschaften an implementierte Befehle weitergibt.</para>
		/// </summary>
		protected object _commandParameter = null;
		/// <summary>
		/// <para lang="en">Target object on which this command is being invoked.</para>
		/// <para lang="de">Zielobjekt auf dem dieser Befehl aufgerufen wird.</para>
		/// </summary>
		protected System.Windows.IInputElement _commandTarget = null;
		/// <summary>
		/// <para lang="en">Backing store for the CommandProperty dependency property.</para>
		/// <para lang="de">Unterlegungsspeicher für die CommandProperty-Dependencyeigenschaft.</para>
		/// </summary>
		private static System.Windows.DependencyProperty _commandProperty = System.Windows.DependencyProperty.Register ("Command", typeof (ICommand), typeof (InputBinding));
		/// <summary>
		/// <para lang="en">Backing store for the CommandParameterProperty dependency property.</para>
		/// <para lang="de">Unterlegungsspeicher für die CommandParameterProperty-Dependencyeigenschaft.</para>
		/// </summary>
		private static System.Windows.DependencyProperty _commandParameterProperty = System.Windows.DependencyProperty.Register ("CommandParameter", typeof (object), typeof (InputBinding));
		/// <summary>
		/// <para lang="en">Backing store for the CommandTargetProperty dependency property.</para>
		/// <para lang="de">Unterlegungsspeicher für die CommandTargetProperty-Dependencyeigenschaft.</para>
		/// </summary>
		private static System.Windows.DependencyProperty _commandTargetProperty = System.Windows.DependencyProperty.Register ("CommandTarget", typeof (System.Windows.IInputElement), typeof (InputBinding));
		
		/// <summary>
		/// <para lang="en">Identifies the Command dependency property.</para>
		/// <para lang="de">Identifiziert die Command-Dependencyeigenschaft.</para>
		/// </summary>
		public static System.Windows.DependencyProperty CommandProperty
		{
			// The three identifiers are registered with no metadata, so these properties have no
			// callbacks or render flags, and the CLR properties below use the protected fields
			// instead.
			get
			{
				return _commandProperty;
			}
		}
		/// <summary>
		/// <para lang="en">Identifies the CommandParameter dependency property.</para>
		/// <para lang="de">Identifiziert die CommandParameter-Dependencyeigenschaft.</para>
		/// </summary>
		public static System.Windows.DependencyProperty CommandParameterProperty
		{
			get
			{
				return _commandParameterProperty;
			}
		}
		/// <summary>
		/// <para lang="en">Identifies the CommandTarget dependency property.</para>
		/// <para lang="de">Identifiziert die CommandTarget-Dependencyeigenschaft.</para>
		/// </summary>
		public static System.Windows.DependencyProperty CommandTargetProperty
		{
			get
			{
				return _commandTargetProperty;
			}
		}


		/// <summary>
		/// <para lang="en">Prevents a default instance of the InputBinding class from being created.</para>
		/// <para lang="de">Verhindert, dass eine Standard-Instanz der InputBinding-Klasse erzeugt werden kann.</para>
		/// </summary>
		protected InputBinding ()
			: base ()
		{
		}

		/// <summary>
		/// <para lang="en">Initializes a new instance of the InputBinding class that associates the specified ICommand and InputGesture.</para>
		/// <para lang="de">Initialisiert eine neue Instanz der InputBinding-Klasse, welche den spezifizierten ICommand und InputGesture zuweist.</para>
		/// </summary>
		/// <param name="command">
		/// <para lang="en">The command associated with this binding.</para>
		/// <para lang="de">Der Befehl, welcher dieser Bindung zugeordnet ist.</para>
		/// </param>
		/// <param name="gesture">
		/// <para lang="en">The input gesture that invokes the command.</para>
		/// <para lang="de">Die Eingabe-Geste, welche den Befehl aufruft.</para>
		/// </param>
		/// <exception cref="System.ArgumentNullException">
		/// <para lang="en">Either the value of command or the value of gesture is null.</para>
		/// <para lang="de">Entweder ist der Wert von command oder der Wert von gesture null.</para>
		/// </exception>
		public InputBinding (ICommand command, InputGesture gesture)
			: base ()
		{
			// Both checks run before any field is set, so a failed call never leaves a binding
			// with only one of the two values.
			if (command == null)
				throw new ArgumentNullException ("command");
			
			if (gesture == null)
				throw new ArgumentNullException ("gesture");
			
			_command = command;
			_gesture = gesture;
		}


		/// <summary>
		/// <para lang="en">Gets or sets the command for this InputBinding.</para>
		/// <para lang="de">Ruft den Befehl für diese InputBinding ab oder legt diesen fest.</para>
		/// </summary>
		public ICommand Command
		{
			get
			{
				return _command;
			}
			set
			{
				// The command may never be cleared once set; the gesture setter has no such check.
				if (value == null)
					throw new ArgumentNullException ("value");
				
				_command = value;
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets the optional object that conveys parameter characteristics to the implementing command.</para>
		/// <para lang="de">Ruft das optionale Objekt ab oder legt dieses fest, welches Parameter-Eigenschaften an den implementierten Befehl weitergibt.</para>
		/// </summary>
		public object CommandParameter
		{
			get
			{
				return _commandParameter;
			}
			set
			{
				_commandParameter = value;
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets the target object on which to invoke the command.</para>
		/// <para lang="de">Ruft das Zielobjekt ab, auf dem der Befehl aufgerufen wird, oder legt dieses fest.</para>
		/// </summary>
		public System.Windows.IInputElement CommandTarget
		{
			get
			{
				return _commandTarget;
			}
			set
			{
				_commandTarget = value;
			}
		}

		/// <summary>
		/// <para lang="en">Gets or sets the type of the input gesture.</para>
		/// <para lang="de">Ruft den Typ der Eingabe-Geste ab oder legt diesen fest.</para>
		/// </summary>
		public virtual InputGesture Gesture
		{
			get
			{
				return _gesture;
			}
			// Unlike Command, null is accepted here, so a binding can lose its gesture after
			// construction.
			set
			{
				_gesture = value;
			}
		}
	}
}
