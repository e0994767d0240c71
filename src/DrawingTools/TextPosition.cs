#region Using declarations
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript.DrawingTools;
using SharpDX;
using SharpDX.DirectWrite;
using DW = SharpDX.DirectWrite;
using NinjaTrader.Gui.Tools;
#endregion

namespace NinjaTrader.NinjaScript.DrawingTools
{
	#region Text position enum
	/// <summary>
	/// Defines positioning of the text in relation to the marker anchor.
	/// </summary>
	[TypeConverter("NinjaTrader.Custom.ResourceEnumConverter")]
	public enum TextPosition
	{
		/// <summary>
		/// Each value gives which side of the marker anchor the text is drawn on.
		/// </summary>
		BottomLeft,
		BottomRight,
		Center,
		TopLeft,
		TopRight,
	}
	#endregion

}
