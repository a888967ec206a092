/*
 * Drives the example's command interpreter and checks the printed output and the scene listing for
 * the menu, the bus picker and the level. Start resets the scene and captures the console, Run
 * returns only the text that new commands print, and Level reaches the level scene before running
 * its own commands. Shown and Active read one show listing and pick out an object's line by its
 * name. The tests share the static console writer, scene and prefs, so they depend on running one
 * at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The game's features, played through the example's scenes and commands.</summary>
public class GameTests {
	static StringWriter output;

	static string Start (params string[] commands) {
		Console.SetOut(output = new StringWriter());
		Example.Start();
		Run(commands);
		return output.ToString();
	}

	static string Run (params string[] commands) {
		// Remembers how much has already been written, so only the text these commands print is
		// returned.
		int from = output.ToString().Length;
		foreach (var command in commands) Example.Run(command);
		return output.ToString().Substring(from);
	}

	/// <summary>
	/// The select click loads scene 3 at the end of its frame, and the wait runs one more frame so
	/// the level scripts' Start methods have run.
	/// </summary>
	static string Level (params string[] commands) => Start("click play", "click select", "wait 0.1") + Run(commands);

	/// <summary>
	/// Single fails unless exactly one listed object, active or not, has this name.
	/// </summary>
	static string Shown (string name, string[] scene = null) => (scene ?? Run("show").Split('\n')).Single(line => line.StartsWith(name + " ["));

	static void Active (bool active, params string[] names) {
		var scene = Run("show").Split('\n');
		foreach (var name in names) Assert.Contains(active ? " active " : " inactive ", Shown(name, scene));
	}

	[Fact]
	public void MenuStartsAdsExitDialogTextureAndCirclingView () {
		Assert.Matches("AdMob.loadInterstitial.*\nHeyzapAds.start: started PUBLISHER_ID.*\nHZInterstitialAd.fetch.*\nHZInterstitialAd.show.*\n.*MainActivity.CreateExitDialog", Start());
		Assert.Contains("texture road", Shown("plane"));
		var view = GameObject.Find("menu view").transform;
		var target = GameObject.Find("bus model").transform.position;
		// Measures distance in the x-z plane only; it stays within 1% of the start after 10 s
		// while z changes by more than 3, so the view circles the model.
		Func<double> distance = () => Math.Sqrt(Math.Pow(view.position.x - target.x, 2) + Math.Pow(view.position.z - target.z, 2));
		float z = view.position.z;
		double radius = distance();
		Run("wait 10");
		Assert.InRange(distance(), radius, radius * 1.01);
		Assert.True(view.position.z - z > 3);
	}

	[Fact]
	public void MenuButtons () {
		Start();
		Assert.Contains("Application.OpenURL market://", Run("click moreapps"));
		// The click still reaches the button after the rename, so the store link does not depend
		// on the object's name.
		GameObject.Find("moreapps").name = "renamed";
		Assert.Contains("Application.OpenURL market://", Run("click renamed"));
		Assert.Contains("Application.OpenURL mailto:", Run("click feedback"));
		Assert.Contains("MainActivity.ShowExitDialog", Run("click exit"));
		Assert.Contains(Color.gray.ToString(), Shown("exit"));
		Run("wait 0.2");
		Assert.Contains(Color.white.ToString(), Shown("exit"));
		Assert.Matches("AdMob.showInterstitial.*\n.*MainActivity.ShowExitDialog", Run("key escape"));
		var play = GameObject.Find("play").GetComponent<SpriteRenderer>();
		Run("click play");
		Assert.Equal(Color.gray, play.color);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ExitOffAndroidOnlyGreysTheButton () {
		Start();
		Application.platform = RuntimePlatform.WindowsEditor;
		// The load takes effect during the next frame, from "wait 0.1", and rebuilds the menu with
		// the platform no longer Android.
		Application.LoadLevel(1);
		Assert.DoesNotContain("ExitDialog", Run("wait 0.1", "click exit"));
		Assert.Contains(Color.gray.ToString(), Shown("exit"));
	}

	[Fact]
	public void PickerSelectsAnAffordableBus () {
		// The pref is set before the picker loads, so the picker reads 1000.
		Start("pref myCash 1000", "click play", "wait 0.1");
		Assert.Contains("\"1000 $\"", Shown("totalSCore"));
		Active(true, "yellow", "bar1");
		Run("click left", "wait 0.1");
		Active(true, "red", "bar2");
		Active(false, "yellow", "bar1", "textLocked", "prizeObj");
		Run("click left", "wait 0.1", "click select");
		Assert.Contains("\"2500 $\"", Shown("prices"));
		Active(true, "three", "bar3", "textLocked");
		// The bus priced 2500 is locked at 1000 cash, so select leaves the picker loaded.
		Assert.Equal(2, Application.loadedLevel);
		Run("click left", "wait 0.1");
		Active(true, "four", "bar4");
		Active(false, "three", "textLocked");
		Run("click select");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void PickerAtNoCashLocksBusTwo () {
		Start("pref myCash 0", "click play", "click left", "wait 0.1");
		Assert.Contains("\"0 $\"", Shown("totalSCore"));
		Assert.Contains("\"1000 $\"", Shown("prices"));
		Active(true, "textLocked", "prizeObj");
		Run("click select");
		Assert.Equal(2, Application.loadedLevel);
		Run("key escape");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ParkingInBothBays () {
		Level("trigger parking", "wait 0.3");
		Assert.Contains("Rigidbody kinematic", Shown("bus"));
		Active(true, "finalpark", "speeedcar2", "life1");
		Active(false, "parking", "lamborduplicate1", "life2");
		Run("wait 0.1");
		Active(true, "speeedcar", "lamborduplicate1", "speeedcarduplicate", "life2");
		Active(false, "speeedcar2", "speeedcarduplicate2", "life1");
		Run("trigger finalpark", "wait 1.5");
		Active(false, "finalpark", "successDialog");
		Run("wait 0.5");
		Active(true, "successDialog");
	}

	[Fact]
	public void HitTrafficCarHaltsForTenSeconds () {
		Level("trigger parking", "wait 0.5", "hit lamborduplicate1", "leave lamborduplicate1");
		Assert.DoesNotContain("disabled", Shown("lambor"));
		var car = GameObject.Find("lamborduplicate1").transform;
		float z = car.position.z;
		Run("wait 9.5");
		// Exact equality holds because a halted car is not moved at all.
		Assert.Equal(z, car.position.z);
		Run("wait 0.5");
		Assert.True(car.position.z > z);
	}

	[Fact]
	public void EachContactCostsOneLifeAndTheLastFails () {
		// Two hits without a leave between them give one crash sound, so a contact counts only
		// once until the bus leaves it.
		Assert.Single(Regex.Matches(Level("hit cone", "hit cone"), "AudioSource.Play crash"));
		Active(false, "life icon 3");
		// Touching the ground costs no life: icon 2 stays shown.
		Run("leave cone", "hit ground", "leave ground");
		Active(true, "life icon 2");
		Run("hit cone", "leave cone");
		Active(false, "life icon 2", "failedDialog");
		// The third cone contact plays the fail sound and shows the failed dialog, while icon 1
		// stays shown and the bus turns kinematic.
		Assert.Contains("AudioSource.PlayOneShot fail", Run("hit cone"));
		Active(true, "failedDialog", "life icon 1");
		Assert.Contains("Rigidbody kinematic", Shown("bus"));
	}
}
