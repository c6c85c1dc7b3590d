/*
 * Empty model type that holds no data and has no behaviour.
 */
using System.CodeDom;
using System.CodeDom.Compiler;

namespace XamlCalcApp
{
	public class MainModel
	{
		public MainModel()
		{
		}
	}
}
