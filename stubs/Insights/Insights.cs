// Stand-in for the Xamarin.Insights analytics package: only the members src/ calls. Nothing is
// sent anywhere; a reported exception is written as one line to standard error.
using System;
using System.Collections.Generic;

namespace Xamarin
{
	public static class Insights
	{
		/// <summary>
		/// Tracks an event; the stand-in keeps nothing.
		/// </summary>
		public static void Track(string trackIdentifier, IDictionary<string, string> table)
		{
		}

		public static void Report(Exception exception)
		{
			Console.Error.WriteLine("insights: " + exception.GetType().Name + ": " + exception.Message);
		}
	}
}
