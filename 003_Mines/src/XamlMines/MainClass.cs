/*
 * Console entry point that only prints a greeting and exits.
 */
using System;

namespace XamlMines
{
	class MainClass
	{
		public MainClass ()
		{
		}

		public static void Main (string[] args)
		{
			Console.WriteLine ("Hello World!");
		}
	}
}
