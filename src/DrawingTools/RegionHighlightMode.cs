/*
 * Declares an internal enum with two values, Time and Price, for choosing how a region highlight
 * is measured.
 */
#region Using declarations
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript.DrawingTools;
using SharpDX;
using SharpDX.Direct2D1;
using NinjaTrader.Gui.Tools;
#endregion

namespace NinjaTrader.NinjaScript.DrawingTools
{
	#region RegionHighlightMode enum
	// Defines the mode of region highlight.
	internal enum RegionHighlightMode
	{
		Time,
		Price
	}
	#endregion

}
