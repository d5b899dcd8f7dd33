/*
 * Points NistTime at a local TimeServer and checks three things. GetNistTime should match this
 * machine's UTC clock within three seconds, return DateTime.MinValue once the server is disposed,
 * and close the wait popup in both cases. The hour and day session strings are checked against a
 * Base64 value rebuilt by the Session helper.
 */
using System;
using System.Text;
using Xunit;

public class NistTimeTests : GameTest
{
	[Fact]
	public void NistTimeIsThisMachinesUtcTimeAndClosesItsWaitPopup()
	{
		using (TimeServer server = new TimeServer())
		{
			NistTime.timeUrl = server.Url;
			Assert.InRange((NistTime.GetNistTime() - DateTime.UtcNow).TotalSeconds, -3, 3);
			Assert.False(UIController.waitPopup.activeSelf);
		}
	}

	[Fact]
	public void NistTimeIsMinValueAndClosesItsWaitPopupWhenTheServerIsGone()
	{
		using (TimeServer server = new TimeServer())
		{
			// The server is disposed when this block ends, so the call below finds nothing at the
			// URL.
			NistTime.timeUrl = server.Url;
		}
		Assert.Equal(DateTime.MinValue, NistTime.GetNistTime());
		Assert.False(UIController.waitPopup.activeSelf);
	}

	[Theory]
	[InlineData(true, 1)]
	[InlineData(true, 6)]
	[InlineData(false, 1)]
	[InlineData(false, 7)]
	public void SessionIsTheBase64OfTheRoundedHourOrDayAndItsDate(bool hours, int period)
	{
		using (TimeServer server = new TimeServer())
		{
			NistTime.timeUrl = server.Url;
			DateTime before = DateTime.UtcNow;
			string session = hours ? NistTime.HourSession(period) : NistTime.DaySession(period);
			// Both the time taken before the call and the time taken after it are accepted, so an
			// hour or day boundary that falls during the call does not fail the test.
			Assert.Contains(session, new[] { Session(before, hours, period), Session(DateTime.UtcNow, hours, period) });
		}
	}

	static string Session(DateTime time, bool hours, int period)
	{
		// For the day form, Day 10 with period 7 gives 10 % 7 = 3, so the date steps back 3 days
		// to day 7. Day 14 with period 7 gives a remainder of 0 and stays on day 14.
		DateTime day = time.AddDays(-(time.Day % period));
		// For the hour form, hour 13 with period 6 becomes 13 / 6 * 6 = 12, and the three-digit
		// day of year and the year are appended after it. In the day form the day is not padded,
		// but the month is padded to two digits.
		string text = hours ? time.Hour / period * period + time.DayOfYear.ToString("000") + time.Year : day.Day + day.Month.ToString("00") + day.Year;
		return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
	}
}
