/*
 * Holds two fixed holiday timestamps and a one-day timeout, plus helpers that return the signed
 * time between a given moment and the local current time.
 */
using System;




public class UtilsTimeUnlockingElements {
	/// <summary>
	/// 86400 seconds is 24 hours.
	/// </summary>
	public static int TimeOutChristmasNewYearBonusSeconds = 86400;

	/// <summary>
	/// Parsed with the invariant culture and an exact format, so the result does not depend on the
	/// device locale.
	/// </summary>
	public static DateTime christmasTimeDate = DateTime.ParseExact("2016-12-25 00:00", "yyyy-MM-dd HH:mm",
		System.Globalization.CultureInfo.InvariantCulture);


	public static DateTime NewYearTimeDate = DateTime.ParseExact("2017-01-01 00:00", "yyyy-MM-dd HH:mm",
		System.Globalization.CultureInfo.InvariantCulture);

	/// <summary>
	/// Positive while the event is still ahead, negative once it has passed.
	/// </summary>
	public static TimeSpan returnTimeSpanUntilSomeDate(DateTime dateTimeOfEvent){
		TimeSpan OTO = dateTimeOfEvent.Subtract(System.DateTime.Now);
		return OTO;
	}

	/// <summary>
	/// The sign is the opposite of returnTimeSpanUntilSomeDate: positive after the event.
	/// </summary>
	public static TimeSpan returnTimeSpanFromSomeDate(DateTime dateTimeOfEvent){
		TimeSpan ODO = System.DateTime.Now.Subtract(dateTimeOfEvent);
		return ODO;
	}



	public UtilsTimeUnlockingElements()
	{
	}
}
