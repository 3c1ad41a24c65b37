// The gallery, the server date and the EZ GUI sample scene, and the rules they
// rest on (ClothDisplay's wrap-around and male offset, DailyTime's date slicing and error path).
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class GalleryTests
{
	// The OnGUI buttons, clicked at their centres.
	const string NewYork = "click 214 214", Left = "click 325 410", Right = "click 640 410", Man = "click 180 280", Woman = "click 180 380";

	[Fact]
	public void TheGalleryShowsTheCitiesThenTheClothesAndReturnsToTheMenu()
	{
		// Seeds one current profile at progress level 1 before the menu's gallery button is
		// pressed.
		Run r = Run.With(null, ("ProfileName0", "Anna"), ("CurProfileIndex", 0), ("AnnaFinalProgressLevel", 1));
		Assert.Contains("button \"NewYork\"", r.Do("wait 1", "press Invoke_GalleryDisplay", "wait 2.5", "screen"));
		string woman = r.Do(NewYork, "screen");
		// Each cloth step moves the uv rectangle by one 96-pixel cell: the woman's first cloth is
		// at x 0, then 96 after Right and 192 after the next click.
		Assert.Contains("Head at (480, 230) uv (0.0, 0.0, 96.0, 96.0)", woman);
		Assert.Contains("Cloth at (480, 420) uv (0.0, 576.0, 96.0, 96.0)", woman);
		Assert.Contains("Cloth at (480, 420) uv (96.0, 576.0", r.Do(Right, "screen"));
		Assert.Contains("Cloth at (480, 420) uv (192.0, 576.0", r.Do("click 780 390", "screen"));
		string man = r.Do(Man, "screen");
		// The man's cells lie to the right of the woman's: head at 576 against 0, and hair at 672
		// with HairNew1 against 192 with HairNew0.
		Assert.Contains("Head at (480, 230) uv (576.0, 0.0", man);
		Assert.Contains("Hair at (480, 200) uv (672.0, 384.0, 96.0, 96.0) material HairNew1", man);
		Assert.Contains("Hair at (480, 200) uv (192.0, 384.0, 96.0, 96.0) material HairNew0", r.Do(Woman, "screen"));
		Assert.Contains("button \"NewYork\"", r.Do("click 180 530", "screen"));
		r.Do("click 64 564", "wait 2.5");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ClothChoiceWrapsAroundAtBothEndsWithTheMaleOffset()
	{
		Run r = new Run("Gallery");
		r.Do(NewYork, Man);
		// From the man's first cloth, Left wraps to his last at x 864 (cell 9), and Right from
		// there wraps back to x 480 (cell 5), so his clothes are cells 5 to 9.
		Assert.Contains("Cloth at (480, 420) uv (864.0, 576.0", r.Do(Left, "screen"));
		Assert.Contains("Cloth at (480, 420) uv (480.0, 576.0", r.Do(Right, "screen"));
	}

	[Fact]
	public void TheStartReadsTodayFromTheTimeServer()
	{
		// Port 0 lets the system choose a free port, which is read back from LocalEndpoint below.
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		System.Threading.Tasks.Task.Run(() => TimeServer.AnswerOne(server));
		// WWW reads this variable on each request, so the date request goes to the local listener
		// instead of the network.
		Environment.SetEnvironmentVariable("WWW_PROXY", "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
		try
		{
			Run r = new Run();
			Assert.Contains("STR" + DateTime.Today.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), r.Do("wait 1"));
			Assert.Equal(DateTime.Today, DailyTime.m_pIns.nowDateTime);
		}
		finally
		{
			// Cleared even when an assert fails, so later tests in the process do not send their
			// requests to the stopped listener.
			Environment.SetEnvironmentVariable("WWW_PROXY", null);
			server.Stop();
		}
	}

	[Fact]
	public void WithoutTheServerTheStartLogsAnErrorAndGoesOn()
	{
		// With no proxy the request goes out directly; the test expects it to fail, to leave
		// nowDateTime at its default and still to reach MainMenu.
		Environment.SetEnvironmentVariable("WWW_PROXY", null);
		Run r = new Run();
		Assert.Contains("Read time error", r.Do("wait 1"));
		Assert.Equal(default(DateTime), DailyTime.m_pIns.nowDateTime);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TheDateIsSlicedByFixedPositions()
	{
		new Run();
		DailyTime time = DailyTime.m_pIns;
		// Year, month and day come from fixed slices of the 14-character string, and the trailing
		// 235959 leaves no trace in the result.
		Assert.Equal(new DateTime(2026, 3, 7), time.StringToDateTime("20260307235959"));
		CultureInfo was = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");   // day before month
		try { Assert.Equal(new DateTime(2026, 3, 7), time.StringToDateTime("20260307235959")); }
		finally { CultureInfo.CurrentCulture = was; }
		// A month and day of one digit each shift the slices: month "37" is no date.
		Assert.Throws<FormatException>(() => time.StringToDateTime("2026" + "3" + "7" + "235959"));
	}

	[Fact]
	public void TheSampleMeterFillsFireDrainsItAndTheListPrintsItsCount()
	{
		Run r = new Run("UIControllerSample");
		Assert.Contains("FuelMeter [UIProgressBar 1.00]", r.Do("wait 4", "screen"));
		r.Do("press RadioButtonSelected", "press InvokeButton", "wait 3.5");
		UIControllerScript ui = GameObject.Find("UIControllerScript").GetComponent<UIControllerScript>();
		Assert.False(ui.bFire);
		Assert.InRange(ui.fuelMeter.Value, 0f, 0.1f);
		// The log's last line must be exactly the particle count, 40.
		Assert.EndsWith(Environment.NewLine + "40" + Environment.NewLine, r.Do("press 40 Particles"));
	}
}
