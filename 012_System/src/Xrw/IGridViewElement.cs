/*
 * Contract for a disposable grid-view element exposing its data, sensitivity, selection, focus and
 * editing state, plus display text.
 */
using System;

namespace Xrw
{
	public interface XrwIGridViewElement :  IDisposable
	{
		object Data
		{
			set;
			get;
		}
		bool Sensitive
		{
			set;
			get;
		}
		bool FullRowSelect
		{
			get;
		}
		bool Selected
		{
			set;
			get;
		}
		bool Editable
		{
			get;
		}
		bool Focused
		{
			get;
			set;
		}
		bool ProvidesChildren
		{
			get;
		}
		string Text
		{
			get;
		}
	}
}
