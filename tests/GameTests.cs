// Each test builds the scene as the program does and plays the player's actions on it.
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, as the engine's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the constructor rebuilds the whole scene every
/// time. Parallel runs are off because Engine's state is static.
/// </summary>
public class GameTests {

	/// <summary>
	/// Capturing the console lets the tests count printed lines such as "Handheld.Vibrate".
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests(){
		// The output is redirected before Build, so anything printed in the first frame's Start is
		// captured as well.
		Console.SetOut(output);
		Scene.Build();
	}

	static void Act(params string[] lines){
		foreach(string line in lines){
			Scene.Act(line);
		}
	}

	static bool Active(string name) => Scene.Get(name).activeSelf;
	static trackGameObjects Track => Scene.Get("Track").GetComponent<trackGameObjects>();
	static float Height => Scene.Get("RCCMainCamera").GetComponent<RCCCarCamera>().height;
	static Vector3 CarPosition => Scene.Get("firstCar").transform.localPosition;
	/// <summary>
	/// fadeOut brings tranparancy to 1 after five 0.1 s steps, then waits 2 s before tranparancy1
	/// first drops to 0.8. Dark therefore holds from about 0.5 s to 2.6 s after a fade starts.
	/// </summary>
	static bool Dark => Track.tranparancy == 1 && Track.tranparancy1 == 1;
	/// <summary>
	/// Instantiate names each copy of the ads object "&lt;name&gt;(Clone)".
	/// </summary>
	static int Billboards => Engine.objects.FindAll(o => o.name == "ads(Clone)").Count;

	// One arrival at the delivery point: the close-up camera comes on under the fade, two billboards
	// follow, and the gameplay camera comes back under the next fade.
	void Arrive(int cam){
		// Counting from the current total lets the same helper check any arrival, not just the
		// first.
		int billboards = Billboards;
		Act("enter DeliveryPoint Colliders", "wait 0.7");
		Assert.True(Active("cam" + cam) && !Active("RCCMainCamera") && Dark);
		Act("wait 2");
		Assert.Equal(billboards + 2, Billboards);
		Act("wait 4");
		Assert.True(!Active("cam" + cam) && Active("RCCMainCamera") && Dark);
		// The waits add up to 8 s for each arrival (0.7 + 2 + 4 + 1.3), the same span
		// CarCollidersEnteringTogetherCountOneDrop waits.
		Act("wait 1.3");
	}

	[Fact]
	public void CarSelectionSavesTheSecondCar(){
		// Make created both locks active, so this checks that the first frame hid them while
		// PlayerPrefs was still empty.
		Assert.False(Active("lock1") || Active("lock2"));
		Act("click rightBtn", "click okBtn");
		Assert.True(Active("car2") && !Active("car1"));
		Assert.Equal(2, PlayerPrefs.GetInt("selectedCar"));
		Assert.Equal("3Levels", Application.loadedLevelName);
	}

	[Fact]
	public void PlaneCrashIntoHurdleEndsTheRunWithFire(){
		Act("enter Plane hurdle");
		Assert.True(Active("fire") && Track.crashed && Active("GameOver"));
		Assert.False(Track.starttime || Active("Controls"));
	}

	[Fact]
	public void CarCrashVibratesOnceAndEndsTheRun(){
		Act("hit firstCar trafficCar", "hit firstCar hurdle");
		// There are two hits but only one "Handheld.Vibrate" line; splitting on '\n' and trimming
		// checks whole lines, not substrings.
		Assert.Single(output.ToString().Split('\n'), l => l.Trim() == "Handheld.Vibrate");
		Assert.True(Track.crashed && Active("GameOver"));
	}

	[Fact]
	public void CameraHeightTogglesInLevel4(){
		// Build set the height to 5. The first entry with the car's collider sets it to 3, and the
		// second sets it back.
		Act("set levelCondiotions 4", "enter CamZone Colliders");
		Assert.Equal(3, Height);
		Act("enter CamZone Colliders");
		Assert.Equal(5, Height);
	}

	[Fact]
	public void Level5HasTwoDeliveries(){
		Act("set levelCondiotions 5");
		Arrive(0);
		// Vector3 does not override Equals, so its fields are compared exactly, and the float
		// literals must match the car's position to the last bit.
		Assert.Equal(new Vector3(421.9908f, 47.77354f, 518.525f), CarPosition);
		Assert.True(Track.starttime && Active("Controls") && !Active("LevelComplete"));
		Assert.False(Scene.Get("firstCar").GetComponent<Rigidbody>().isKinematic);
		// The precision of 3 rounds both values to three decimals: 0.6704 passes, and 0.6706
		// (which rounds to 0.671) fails.
		Assert.Equal(0.67f, Track.flyBtn.transform.localPosition.y, 3);
		Arrive(1);
		Assert.Equal(new Vector3(558.83f, 49.64809f, 518.174f), CarPosition);
		Assert.True(Active("LevelComplete") && !Track.starttime);
		Assert.Equal(0, GameManager.Instance.parkCounter);
	}

	[Fact]
	public void Level7FinishesOnlyAfterTheThirdDelivery(){
		Act("set levelCondiotions 7");
		// Level 7 uses cams 2 to 4, and the level is complete only after the last of them.
		for(int cam = 2; cam <= 4; cam++){
			Arrive(cam);
			Assert.Equal(cam == 4, Active("LevelComplete"));
		}
		Assert.Equal(new Vector3(679.1808f, 47.49354f, 605.82f), CarPosition);
	}

	[Fact]
	public void RingIsCollected(){
		GameManager.Instance.onetime = true;
		Act("enter Ring1 WingLeftBox");
		Assert.False(GameManager.Instance.onetime);
		// Destroy takes the ring out of Engine.objects, so even Get would no longer find it.
		Assert.DoesNotContain(Engine.objects, o => o.name == "Ring1");
	}

	[Fact]
	public void PlaneSignalAndHidePrint(){
		Act("send Indication MovePlane", "wait 1");
		Assert.True(GameManager.Instance.movePlane);
		Assert.DoesNotContain("hide", output.ToString());
		Act("move Indication 0 25 0", "wait 0.1");
		Assert.Contains("hide", output.ToString());
	}

	[Fact]
	public void WaterCrashesWithoutFireAndASecondCrashDoesNothingMore(){
		Act("enter Plane water", "enter Plane hurdle");
		Assert.True(Track.crashed && Active("GameOver"));
		Assert.False(Active("fire"));
		// The check counts exactly one line with this text, although two crashes were entered.
		Assert.Single(output.ToString().Split('\n'), l => l.Trim() == "sdfdsf");
	}

	[Fact]
	public void UntaggedOrNonCarCollidersChangeNothing(){
		GameManager.Instance.onetime = true;
		// "tree" is untagged and is not track.carCollider. The 3 s wait gives any timer a chance
		// to run before the checks.
		Act("set levelCondiotions 5", "hit firstCar tree", "enter Plane tree", "enter Ring1 tree", "enter CamZone tree", "enter DeliveryPoint tree", "wait 3");
		Assert.False(Track.crashed || Active("cam0"));
		Assert.True(GameManager.Instance.onetime && Active("Ring1"));
		Assert.Equal(5, Height);
		Assert.Equal(0, GameManager.Instance.parkCounter);
	}

	[Fact]
	public void CarButtonsStopAtTheEndsAndOkFollowsTheUnlockedCount(){
		Act("click leftBtn");
		Assert.True(Active("car1") && !Active("car2"));
		Act("set cars 1", "click rightBtn", "click rightBtn");
		Assert.True(Active("car2") && !Active("okBtn"));
		Act("click okBtn", "click leftBtn");
		// Click does nothing while okBtn is inactive, so no level is loaded.
		Assert.Null(Application.loadedLevelName);
		Assert.True(Active("car1") && Active("okBtn"));
	}

	[Fact]
	public void OtherLevelsLeaveTheCameraAlone(){
		Act("set levelCondiotions 1", "enter CamZone Colliders");
		Assert.Equal(5, Height);
	}

	[Fact]
	public void CarCollidersEnteringTogetherCountOneDrop(){
		// Three car colliders enter in the same step, and the 8 s wait spans one full arrival.
		Act("set levelCondiotions 5", "enter DeliveryPoint Colliders", "enter DeliveryPoint WingLeftBox", "enter DeliveryPoint WingRightBox", "wait 8");
		Assert.Equal(1, GameManager.Instance.parkCounter);
		Assert.False(Active("LevelComplete"));
	}

	[Fact]
	public void FinishWaitsForTheLevelGoal(){
		// level4Rings is false at first, and once it is true, WingLeftBox is still not
		// track.carCollider, so neither entry finishes the level.
		Act("enter PakingPoint Colliders");
		Assert.False(Active("LevelComplete"));
		Track.level4Rings = true;
		Act("enter PakingPoint WingLeftBox");
		Assert.False(Active("LevelComplete"));
	}
}
