/*
 * Drives the gyroscope, SHOWGYRO and POPUP scenes with sensor, battery, wifi, pause and touch
 * input, then checks the printout and the log.
 */
using System;
using UnityEngine;
using Xunit;

public class PhoneTests
{
	[Fact]
	public void AttitudeTurnsAllButCube01AndCube02DrawsTheReadouts ()
	{
		// The attitude quaternion is a quarter turn about y. Cube02 shows it as 90 degrees of yaw,
		// while Cube01 keeps its rotation.
		var o = Scene.Play ("gyroscope", "gyro=0,0.7071068,0,0.7071068 accel=0,0,-1 gravity=0,-1,0");
		Assert.Contains ("Cube01: at (-2.0, 0.0, 0.0) rot (0.0, 0.0, 0.0)", o);
		Assert.Contains ("Cube02: at (2.0, 0.0, 0.0) rot (0.0, 90.0, 0.0)", o);
		Assert.Contains ("GUI: (0.0, 0.0, -1.0)----ACCEL | (0.0, -1.0, 0.0)----GRAVI | 1----DOT", o);
		Assert.Equal ("(0.0, 1.0, 0.0)", gyroscope.np.ToString ());
	}

	[Fact]
	public void ShowGyroTurnsTheGyroscopeOn ()
	{
		Assert.StartsWith ("level 21, gyroscope on", Scene.Play ("SHOWGYRO", "\n"));
	}

	[Fact]
	public void PanelShowsTheDayBatteryAndWifiAndRefreshesOnPause ()
	{
		// The date is built the way the panel prints it: year, month and day unpadded, then the
		// weekday, all from the clock at the test's start.
		var now = DateTime.Now;
		var date = $"text \"{now.Year}-{now.Month}-{now.Day}\\n{now.DayOfWeek}\"";
		var o = Scene.Play ("POPUP", "battery=87 wifi=0");
		Assert.Contains (date, o);
		Assert.Matches ("Time: .*text \"\\d+:\\d\\d\"", o);
		Assert.Contains ("text \"87%\"", o);
		Assert.Contains ("WiFi (inactive)", o);
		Assert.Contains ("Unlock (inactive)", o);
		// The battery and wifi values set during the pause show once the scene resumes.
		o = Scene.Play ("POPUP", "battery=87 wifi=0\nbattery=50 wifi=1 pause\nresume");
		Assert.Contains ("  WiFi: ", o);
		Assert.Contains ("text \"50%\"", o);
		Assert.Contains (date, o);
	}

	[Fact]
	public void OnlyATouchThatEndsMakesHello ()
	{
		Assert.DoesNotContain ("HELLO", Scene.Log ("POPUP", "touch=10,10,Began\ntouch=10,10,Moved"));
		Assert.Contains ("HELLO", Scene.Log ("POPUP", "touch=10,10,Began\ntouch=10,10,Ended"));
	}
}
