/*
 * Declares a public PerformanceMetric class that derives from PerformanceMetricBase and adds no
 * members.
 */
#region Using declarations
using NinjaTrader.Data;
using NinjaTrader.NinjaScript.PerformanceMetrics;
#endregion

namespace NinjaTrader.NinjaScript.PerformanceMetrics
{
	public class PerformanceMetric : PerformanceMetricBase
	{

	}
}
