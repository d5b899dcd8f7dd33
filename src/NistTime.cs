/*
 * Reads the current time from a web time service and builds Base64 session keys from it. Hourly or
 * daily keys round the time down to a block boundary, so every call in the same block yields the
 * same key. Each key method makes its own blocking request.
 */
using UnityEngine;
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

public class NistTime
{
	public static string timeUrl = "http://nist.time.gov/actualtime.cgi?lzbc=siqm9b";
	/// <summary>
	/// Blocks on the network and returns DateTime.MinValue when the server can't be reached or the
	/// status is not OK.
	/// </summary>
	public static DateTime GetNistTime()
	{
		// Shows a wait popup that is closed on both the failure and the success paths below.
		UIController.ShowWait(15f, null, null, null, false);
		DateTime dateTime = DateTime.MinValue;
		HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(timeUrl);
		httpWebRequest.Method = "GET";
		httpWebRequest.Accept = "text/html, application/xhtml+xml, */*";
		httpWebRequest.UserAgent = "Mozilla/5.0 (compatible; MSIE 10.0; Windows NT 6.1; Trident/6.0)";
		httpWebRequest.ContentType = "application/x-www-form-urlencoded";
		// Bypasses caches so each call asks the server for a fresh time.
		httpWebRequest.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
		HttpWebResponse httpWebResponse;
		try
		{
			httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
		}
		catch (WebException e)
		{
			if (e.Response != null)
				e.Response.Close();
			UIController.ClosePopUp();
			return dateTime;
		}
		if (httpWebResponse.StatusCode == HttpStatusCode.OK)
		{
			StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream());
			string input = streamReader.ReadToEnd();
			string value = Regex.Match(input, "(?<=\\btime=\")[^\"]*").Value;
			// The time attribute is read as microseconds since 1970; dividing by 1000.0 gives
			// milliseconds.
			double milliseconds = System.Convert.ToInt64(value) / 1000.0;
			dateTime = new DateTime(1970, 1, 1).AddMilliseconds(milliseconds);
		}
		// Closing the response also closes the stream the reader was given.
		httpWebResponse.Close();
		UIController.ClosePopUp();
		return dateTime;
	}

	public static string HourSession(int hour)
	{
		DateTime nistTime = GetNistTime();
		int value = 0;
		if (hour != 1)
		{
		    // Rounds the hour down to a multiple of hour; for example 14 % 6 = 2 gives hour 12. An
		    // hour of 0 throws DivideByZeroException.
		    value = nistTime.Hour % hour;
		    nistTime = nistTime.AddHours(-value);
		}
		// The key is the hour, the day of the year and the year.
		return Base64Encode(nistTime.Hour.ToString() + nistTime.DayOfYear.ToString("000") + nistTime.Year);
	}

	public static string DaySession(int day)
	{
		DateTime nistTime = GetNistTime();
		int value = 0;
		if (day != 1)
		{
		    // Rounds the day of the month down the same way; for example day 17 with a block of 5
		    // gives 17 % 5 = 2, so day 15.
		    value = nistTime.Day % day;
		    nistTime = nistTime.AddDays(-value);
		}
		return Base64Encode(nistTime.Day.ToString() + nistTime.Month.ToString("00") + nistTime.Year);
	}

	public static string Base64Encode(string plainText)
	{
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(plainText);
		return System.Convert.ToBase64String(bytes);
	}

	private DateTime FromUnixTime(long unixTime)
	{
		return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(unixTime);
	}

	private long ToUnixTime(DateTime date)
	{
		DateTime d = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		// Convert.ToInt64 rounds fractional seconds to the nearest whole second instead of
		// truncating.
		return System.Convert.ToInt64((date - d).TotalSeconds);
	}
}
