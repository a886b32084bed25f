// Part of the server stand-ins (see Servers.cs): works out a day's prayer times for a place from
// the sun's position (its declination and the equation of time).
using System;
using System.Collections.Generic;

namespace Servers
{
	public static class PrayerTimes
	{
		static double Sin(double degrees) => Math.Sin(degrees * Math.PI / 180);
		static double Cos(double degrees) => Math.Cos(degrees * Math.PI / 180);
		static double Tan(double degrees) => Math.Tan(degrees * Math.PI / 180);
		static double ArcSin(double x) => Math.Asin(x) * 180 / Math.PI;
		static double ArcCos(double x) => Math.Acos(x) * 180 / Math.PI;
		static double ArcTan2(double y, double x) => Math.Atan2(y, x) * 180 / Math.PI;
		static double Fix(double a, double b) => a - b * Math.Floor(a / b);

		/// <summary>
		/// The sun's declination (degrees) and the equation of time (hours) at a Julian day.
		/// </summary>
		static (double declination, double equation) Sun(double julianDay)
		{
			var d = julianDay - 2451545.0;
			var g = Fix(357.529 + 0.98560028 * d, 360);
			var q = Fix(280.459 + 0.98564736 * d, 360);
			var l = Fix(q + 1.915 * Sin(g) + 0.020 * Sin(2 * g), 360);
			var e = 23.439 - 0.00000036 * d;
			var rightAscension = Fix(ArcTan2(Cos(e) * Sin(l), Cos(l)) / 15, 24);
			return (ArcSin(Sin(e) * Sin(l)), q / 15 - rightAscension);
		}

		static double JulianDay(DateTime date)
		{
			int y = date.Year, m = date.Month;
			if (m <= 2) { y--; m += 12; }
			var a = Math.Floor(y / 100.0);
			return Math.Floor(365.25 * (y + 4716)) + Math.Floor(30.6001 * (m + 1)) + date.Day + 2 - a + Math.Floor(a / 4) - 1524.5;
		}

		/// <summary>
		/// The day's times, as "h:mm am" strings, in the place's local time: Fajr and Isha when
		/// the sun is 18° and 17° below the horizon, Shurooq and Maghrib at sunrise and sunset,
		/// Dhuhr just after the sun's noon, and Asr when a shadow is its object's length plus its
		/// noon shadow.
		/// </summary>
		public static Dictionary<string, string> For(DateTime date, double latitude, double longitude, double utcOffset)
		{
			var day = JulianDay(date) - longitude / (15 * 24);
			// Hours of local time at which the sun stands at the angle, before or after noon;
			// hour is a first guess that picks the sun's position.
			double Noon(double hour) => 12 - Sun(day + hour / 24).equation + utcOffset - longitude / 15;
			double At(double hour, double angle, bool beforeNoon)
			{
				var sun = Sun(day + hour / 24);
				var noon = Noon(hour);
				var span = ArcCos((-Sin(angle) - Sin(sun.declination) * Sin(latitude)) / (Cos(sun.declination) * Cos(latitude))) / 15;
				return beforeNoon ? noon - span : noon + span;
			}
			var asrSun = Sun(day + 13.0 / 24);
			var asrAngle = -ArcTan2(1, 1 + Tan(Math.Abs(latitude - asrSun.declination)));
			return new Dictionary<string, string> {
				{ "date_for", date.ToString("yyyy-M-d") },
				{ "fajr", Format(At(5, 18, true)) },
				{ "shurooq", Format(At(6, 0.833, true)) },
				{ "dhuhr", Format(Noon(12) + 1.5 / 60) },
				{ "asr", Format(At(13, asrAngle, false)) },
				{ "maghrib", Format(At(18, 0.833, false)) },
				{ "isha", Format(At(18, 17, false)) }
			};
		}

		static string Format(double hours)
		{
			var minutes = (int)Math.Round(Fix(hours, 24) * 60) % 1440;
			int hour = minutes / 60;
			return (hour % 12 == 0 ? 12 : hour % 12) + ":" + (minutes % 60).ToString("00") + (hour < 12 ? " am" : " pm");
		}
	}
}
