/*
 * Reads and writes one named property of an arbitrary data object through reflection, so a binding
 * can pull a value and its type out of a data context and push a new value back. The only state is
 * the property path, which may be null or changed at any time. TryGetDataValueAndType returns true
 * only when the path names a public property of the data's runtime type; otherwise it still fills
 * in the type string and a fallback text. Property-grid nodes are special-cased: a wrapped node
 * value is read and written through its wrapper, and writes need an exact type match.
 */
using System;
using System.Reflection;
using X11;
using Xrw;

namespace Xrw {
	public class XrwBinding {
		private string _path = null;
		
		private XrwBinding() {
		}
		
		public XrwBinding(string path) {
			_path = path;
		}
		
		public string Path {
			get { return _path; }
			set { _path = value; }
		}
		
		// Tries to adapt to the 'DataContext'/'data'. 
		// IF 'fallbackToDataAsString' == true, THEN "this.Path" == null and "this.DataContext" != null THEN 'data' = "this.DataContext.ToString()".
		public bool TryGetDataValueAndType (object data, bool fallbackToDataAsString, out object val, out Type type) {
			val = null;
			type = null;
			if (data == null)
				return false;
			
			// A null path still reports false, but the caller gets a displayable string: the
			// data's ToString() or an empty string.
			if (Path == null) {
				type = typeof (string);
				if (fallbackToDataAsString) {
					val = data.ToString();
				} else {
					val = string.Empty;
				}
				return false;
			}

			Type T = data.GetType();
			if (T != null) {
				// If the path names no public property, control falls through to the same string
				// fallback as a null path.
				PropertyInfo PI = T.GetProperty(Path);
				if (PI != null) {
					if (T == typeof (Xrw.XrwPropertyGrid.PropertyNode) ) {
						val = PI.GetValue (data, null);
						type = PI.PropertyType;
						// Exact type comparison, so only a PropertyNodeValueWrapper itself is
						// unwrapped, not a subclass.
						if (val != null && val.GetType() == typeof(Xrw.XrwPropertyGrid.PropertyNodeValueWrapper)) {
							type = (data as Xrw.XrwPropertyGrid.PropertyNode).Value.WrapedType;
							val = (data as Xrw.XrwPropertyGrid.PropertyNode).Value.WrapedValue;
						}
					} else {
						val = PI.GetValue (data, null);
						type = PI.PropertyType;
					}
					// True means the property was found, even when its value is null.
					return true;
				}
			}

			type = typeof (string);
			if (fallbackToDataAsString) {
				val = data.ToString();
			} else {
				val = string.Empty;
			}
			return false;
		}
		
		// Tries to adapt to the 'DataContext'/'data'. 
		public bool TrySetDataValue (object data, object val) {
			if (data == null)
				return false;
			if (Path == null)
				return false;
			
			Type T = data.GetType();
			if (T != null && Path != null) {
				PropertyInfo PI = T.GetProperty(Path);
				if (PI != null) {
					if (data.GetType() == typeof (Xrw.XrwPropertyGrid.PropertyNode) ) {
						// No conversion is tried: for example, a wrapped Double type with an Int32
						// value is logged and rejected.
						if ((data as Xrw.XrwPropertyGrid.PropertyNode).Value.WrapedType != val.GetType()) {
							X11.SimpleLog.LogLine(System.Diagnostics.TraceEventType.Error, "XrwBinding::TrySetDataValue () The wrapped value type is " + (data as Xrw.XrwPropertyGrid.PropertyNode).Value.WrapedType.ToString () + " not equal to '" + val.GetType().ToString () + "'.");
							return false;
						}
						(data as Xrw.XrwPropertyGrid.PropertyNode).Value.WrapedValue = val;
						return true;
					} else {
						PI.SetValue (data, val, null);
						return true;
					}
				}
			}
			return false;
		}
	}// class XrwBinding
}// namespace Xrw
