/*
 * Checks the belt scene by driving it with text commands through Run and then reading components
 * back by object name. AtSpeed holds the whole expected state for one belt speed: the BeltSystem2D
 * speed, the camera sound, the Belt animator and the seven speed indicators. Each test step clicks
 * BeltRight or BeltLeft, waits 0.02 s so the change can show, and then asserts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BeltTests : SceneTest {

	/// <summary>
	/// Volume and AnimInt depend only on whether the speed is zero, while pitch and animator speed
	/// are passed in per case, because at zero they keep their earlier values.
	/// </summary>
	static void AtSpeed (int speed, float pitch, float animSpeed) {
		Assert.Equal (speed, Get<BeltSystem2D> ("MainCamera").beltSpeed);
		AudioSource sound = Get<AudioSource> ("MainCamera");
		Assert.Equal (speed == 0 ? 0f : 1f, sound.volume);
		Assert.Equal (pitch, sound.pitch);
		Animator belt = Get<Animator> ("Belt");
		Assert.Equal (speed == 0 ? 0 : 1, belt.GetInteger ("AnimInt"));
		Assert.Equal (animSpeed, belt.speed);
		// Indicators Speed-3 to Speed3 cover every reachable speed; the one that matches shows red
		// 1 and all the others show 0.5.
		for (int n = -3; n <= 3; n++) {
			Assert.Equal (n == speed ? 1f : 0.5f, Get<SpriteRenderer> ("Speed" + n).color.r);
		}
	}

	[Fact]
	public void TheButtonsSetTheSpeedWithinThreeAndItsSoundAnimationAndIndicator () {
		Run ("load belt", "click BeltRight", "wait 0.02");
		AtSpeed (1, 1.1f, 0.5f);
		// From speed 1, three more right clicks would give 4, so this step checks that the speed
		// stops at 3.
		Run ("click BeltRight", "click BeltRight", "click BeltRight", "wait 0.02");
		AtSpeed (3, 1.4f, 2f);
		Run ("click BeltLeft", "wait 0.02");
		AtSpeed (2, 1.2f, 1f);
		Run ("click BeltLeft", "click BeltLeft", "wait 0.02");
		// Going from 2 to 0 leaves pitch 1.2 and animator speed 1 as they were at 2; only the
		// volume and AnimInt drop to zero.
		AtSpeed (0, 1.2f, 1f);
		// Four left clicks from 0 would give -4, so the speed stops at -3, and its pitch and
		// animator speed match those of +3.
		Run ("click BeltLeft", "click BeltLeft", "click BeltLeft", "click BeltLeft", "wait 0.02");
		AtSpeed (-3, 1.4f, 2f);
	}

	[Fact]
	public void ACreatureOnTheBeltIsPushedAlongItAndOnTheLeftUpPieceUpward () {
		Run ("load belt", "click BeltLeft", "click BeltLeft", "click BeltLeft", "wait 0.1");
		Rigidbody2D[] bodies = All ("Yukkuri2D").Select (g => g.GetComponent<Rigidbody2D> ()).ToArray ();
		// The first creature is sampled for the push along the belt and the second for the lift on
		// the LeftUp piece.
		Vector2 along = bodies[0].velocity, up = bodies[1].velocity;
		Run ("wait 0.5");
		// Comparing changes over the half second cancels whatever velocity each body had at the
		// first sample.
		float dx = bodies[0].velocity.x - along.x, dy = bodies[1].velocity.y - up.y;
		// Two totals are accepted for each direction.
		Assert.True (dx == -240f || dx == -300f, "pushed by " + dx);
		Assert.True (dy == 120f || dy == 150f, "lifted by " + dy);
		Assert.Equal (0f, bodies[0].velocity.y - along.y);
	}

	[Fact]
	public void ACreatureTurnsRoundEveryFewSeconds () {
		Run ("load belt");
		Transform y = Find ("Yukkuri2D").transform;
		float facing = y.localScale.x;
		// This polls for at most 60 steps of 0.1 s, or six seconds, and stops at the first change
		// in the sign of localScale.x.
		for (int i = 0; i < 60 && y.localScale.x == facing; i++) {
			Run ("wait 0.1");
		}
		Assert.Equal (-facing, y.localScale.x);
	}
}
