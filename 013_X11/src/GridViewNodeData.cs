/*
 * Holds seven values for one grid row, set together by the constructor and each readable and
 * writable through a property. The System.ComponentModel attributes group, label and describe the
 * properties for property browsers that honor them. ToString flattens all seven values into one
 * semicolon-separated line.
 */
using System;
using System.ComponentModel;
using Xrw;

namespace X11
{
	public class GridViewNodeData
	{
		private string _name;
		private string _col2;
		private string _col3;
		private string _col4;
		private Boolean _col5;
		private ThreeState _col6;
		private TArrowOrientation _col7;

		/// <summary>
		/// Each argument is stored as given with no checks, so null strings are kept.
		/// </summary>
		public GridViewNodeData(string name, string col2, string col3, string col4, Boolean col5, ThreeState col6, TArrowOrientation col7)
		{
			_name = name;
			_col2 = col2;
			_col3 = col3;
			_col4 = col4;
			_col5 = col5;
			_col6 = col6;
			_col7 = col7;
		}

		[Category("Default")]
		[DisplayName("Name")]
		[Description("The display name.")]
		public string Name {
			get { return _name; }
            set { _name = value; }
        }

		[Category("Demonstration")]
		[DisplayName("Col2")]
		[Description("A second property to demonstarate a second column.")]
		public string Col2 {
			get { return _col2; }
            set { _col2 = value; }
		}

		/// <summary>
		/// Browsable(false) hides Col3 and Col4 from such browsers, but they stay settable from
		/// code and still appear in ToString.
		/// </summary>
		[Browsable(false)]
		public string Col3 {
            get { return _col3; }
            set { _col3 = value; }
		}

		[Browsable(false)]
		public string Col4 {
            get { return _col4; }
            set { _col4 = value; }
		}

		[Category("Demonstration")]
		[DisplayName("Col5")]
		[Description("A fifth property to demonstarate a fifth column.")]
		public Boolean Col5 {
			get { return _col5; }
			set { _col5 = value; }
		}

		[Category("Demonstration")]
		[DisplayName("Col6")]
		[Description("A sixth property to demonstarate a sixth column.")]
		public ThreeState Col6 {
			get { return _col6; }
			set { _col6 = value; }
		}

		[Category("Demonstration")]
		[DisplayName("Col7")]
		[Description("A seventh property to demonstarate a seventh column.")]
		public TArrowOrientation Col7 {
			get { return _col7; }
			set { _col7 = value; }
		}


		/// <summary>
		/// Fields are joined in constructor order; a null string adds nothing, so Name "a", Col2
		/// "b", Col3 null, Col4 "d", Col5 true begins "a;b;;d;True;".
		/// </summary>
		public override string ToString()
		{
			return (_name + ";" + _col2 + ";" + _col3 + ";" + _col4 + ";" + _col5.ToString() + ";" + _col6.ToString() + ";" + _col7.ToString());
		}
	}

}
