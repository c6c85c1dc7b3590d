/*
 * Starts the XrwXAML application with the arguments and returns its code.
 */
using System;

using X11;

namespace Mines
{
	public class Mines
	{
		public static int Main(String[] args)
		{
			int returnCode = XrwXAML.Application.RealMain(ref args);
			return returnCode;
		}
	}
}
