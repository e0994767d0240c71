// Stand-in for the host platform: the script types and settings that the sources name, with the
// values they use.
#region Using declarations
using System;
using System.Collections.Generic;
#endregion

namespace NinjaTrader.NinjaScript
{
	// Marks a property as a parameter of the script.
	[AttributeUsage(AttributeTargets.Property)]
	public class NinjaScriptPropertyAttribute : Attribute
	{
	}

	#region Series
	/// <summary>
	/// Values of a series indexed by bars ago: [0] is the newest bar.
	/// </summary>
	public class Series<T>
	{
		private readonly List<T> values = new List<T>();

		public T this[int barsAgo] => values[values.Count - 1 - barsAgo];

		internal int Count => values.Count;

		internal void Add(T value) => values.Add(value);
	}
	#endregion

	#region Enums
	public enum State
	{
		SetDefaults,
		Configure
	}

	public enum Calculate
	{
		OnBarClose
	}

	public enum EntryHandling
	{
		AllEntries
	}

	public enum MaximumBarsLookBack
	{
		TwoHundredFiftySix
	}

	public enum OrderFillResolution
	{
		High
	}

	public enum CalculationMode
	{
		Ticks
	}
	#endregion

	// Base of performance metrics; nothing calls a member of it.
	public abstract class PerformanceMetricBase
	{
	}
}
