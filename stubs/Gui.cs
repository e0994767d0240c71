// Stand-in for the host platform: the property editor attribute, which only names an editor.
#region Using declarations
using System;
#endregion

namespace NinjaTrader.Gui.Tools
{
	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyEditorAttribute : Attribute
	{
		public PropertyEditorAttribute(string editorKey)
		{
		}
	}
}
