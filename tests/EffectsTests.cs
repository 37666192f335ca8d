/*
 * Checks transient effects in the garden, house and Restaurant01 levels: the music cycle, fades,
 * short-lived sound objects, shrinking leftovers and level variants. Each test loads a level
 * through Run, advances time with wait commands and finds objects by name. Removal is checked by
 * comparing a kept reference with null, which works through the == overload of UnityEngine
 * objects, or by Find or All returning nothing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests : SceneTest {

	[Fact]
	public void MusicPlaysTheClipsInTurnAndFadesIn () {
		Run ("load garden");
		AudioSource music = Get<AudioSource> ("MainCamera");
		// Right after the load the music starts at volume 0.01, and by the end of the first clip
		// it has reached 1.
		Assert.Equal (0.01f, music.volume, 4);
		string[] order = { "Music02", "Music03", "Music04" };
		// The first clip may be any of the three, so its index is recorded and the next clip is
		// expected in cyclic order. For example, if at is 2 (Music04), then (2 + 1) % 3 = 0 gives
		// Music02.
		int at = System.Array.IndexOf (order, music.clip.name);
		Assert.True (music.isPlaying);
		// Waiting 0.02 s past the clip's length makes sure the switch to the next clip has
		// happened.
		Run ("wait " + (music.clip.length + 0.02f));
		Assert.Equal (order[(at + 1) % 3], music.clip.name);
		Assert.True (music.isPlaying);
		Assert.Equal (1f, music.volume);
	}

	[Fact]
	public void TheFadeRemovesItselfAfterAHundredSteps () {
		// A hundred steps of 0.02 s take 2 s, which falls between the check at 1.9 s and the one
		// at 2.1 s.
		Run ("load garden", "wait 1.9");
		Assert.NotNull (Find ("FadeIn"));
		Run ("wait 0.2");
		Assert.Null (Find ("FadeIn"));
	}

	[Fact]
	public void TheTutorialFadesOnlyAfterTheMouseIsHeldStill () {
		Run ("load garden", "wait 0.1");
		GUIText text = Get<GUIText> ("Tutorial");
		Assert.Equal (new Color (1, 1, 0, 1), text.color);
		// The colour is read only after this whole run of inputs, and at that point the text must
		// still be unfaded.
		Run ("mouse down 0", "wait 0.1", "mouse up 0", "wait 0.3", "mouse down 1", "wait 0.14", "mouse at 5 5", "wait 0.14");
		Assert.Equal (new Color (1, 1, 0, 1), text.color);
		// Another 0.16 s makes 0.3 s of stillness after the last move, and the fade has then
		// begun.
		Run ("wait 0.16");
		// During the fade blue goes from 0 to 1 and alpha drops below 1.
		Assert.Equal (1f, text.color.b);
		Assert.True (text.color.a < 1f);
		Run ("wait 3.2");
		Assert.True (text == null);
	}

	[Fact]
	public void TheTouchTextFadesAfterAClick () {
		Run ("load garden", "wait 0.5");
		GUIText text = Get<GUIText> ("TouchText");
		Assert.Equal (1f, text.color.a);
		Run ("click Drop", "wait 0.5");
		// Half a second after the click the alpha lies between 0.8 and 0.86, and 2.7 s later the
		// text object is gone.
		Assert.InRange (text.color.a, 0.8f, 0.86f);
		Run ("wait 2.7");
		Assert.True (text == null);
	}

	[Fact]
	public void ASoundLivesAsLongAsItsClip () {
		// The scream clone still exists at 0.96 s and is gone by 1.06 s, so its lifetime falls
		// between those two times.
		Run ("load garden", "click Drop", "wait 0.96");
		Assert.Single (All ("Himei(Clone)"));
		Run ("wait 0.1");
		Assert.Empty (All ("Himei(Clone)"));
	}

	[Fact]
	public void AWaterSoundHasARandomPitchFadesAtRandomAndEndsWithItsClip () {
		// Moving the creature to z 35 puts it in the water, the same spot GardenTests uses for
		// drowning.
		Run ("load garden", "click Drop", "wait 0.02", "move Reimu(Clone) 0 3.5 35", "wait 0.04");
		AudioSource sound = Find ("WaterSound(Clone)").GetComponent<AudioSource> ();
		Assert.InRange (sound.pitch, 1f, 2f);
		var volumes = new HashSet<float> ();
		// 145 samples taken 0.02 s apart cover 2.9 s of the sound's life.
		for (int i = 0; i < 145; i++) {
			volumes.Add (sound.volume);
			Run ("wait 0.02");
		}
		Assert.True (volumes.Count > 1);
		// Every volume must be a multiple of 0.2; for example 0.6 × 5 = 3 has no fractional part,
		// while 0.5 × 5 = 2.5 does.
		Assert.All (volumes, v => Assert.Equal (0f, (v * 5f) % 1f, 3));
		Run ("wait 0.1");
		Assert.True (sound == null);
	}

	[Fact]
	public void ATorchLivesThreeSecondsAtALowPitch () {
		Run ("load garden", "click Drop", "click Bomb", "wait 0.02");
		// The falling bomb is placed on the creature so that a torch is lit on it.
		Find ("BombFall(Clone)").transform.position = Find ("Reimu(Clone)").transform.position;
		Run ("wait 0.04");
		AudioSource torch = Find ("BombTorch(Clone)").GetComponent<AudioSource> ();
		Assert.InRange (torch.pitch, 0.5f, 1f);
		Run ("wait 2.9");
		// The torch still exists at about 2.96 s and is gone after 3.06 s.
		Assert.NotNull (Find ("BombTorch(Clone)"));
		Run ("wait 0.1");
		Assert.Null (Find ("BombTorch(Clone)"));
	}

	[Fact]
	public void DroppingsAndMeatShrinkAndGo () {
		Run ("load garden", "click Drop", "wait 0.02");
		YukkuriMove y = Find ("Reimu(Clone)").GetComponent<YukkuriMove> ();
		// These forced values make the creature leave a Shit clone, and the Nikuhen appears one
		// step later.
		y.actionType = 16;
		y.nowActionTime = 9f;
		Run ("wait 0.02");
		Transform shit = Find ("Shit(Clone)").transform, niku = Find ("Nikuhen").transform;
		Run ("wait 3.02");
		Assert.Equal (0.9f, shit.localScale.x, 4);
		// The scale is set near the end of its shrinking so that removal happens within the next 7
		// s.
		shit.localScale = new Vector3 (0.11f, 0.11f, 0.11f);
		Run ("wait 7");
		Assert.True (shit == null);
		Assert.Equal (0.99f, niku.localScale.x, 4);
		// The same shortcut is used for the Nikuhen, which goes within 10.1 s.
		niku.localScale = new Vector3 (0.005f, 0.005f, 0.005f);
		Run ("wait 10.1");
		Assert.True (niku == null);
	}

	[Fact]
	public void AFallenBlockIsRemoved () {
		// After the moved block falls below y -11, exactly one Tsumiki is left.
		Run ("load house", "move Tsumiki 0 -11 0", "wait 0.04");
		Assert.Single (All ("Tsumiki"));
	}

	[Fact]
	public void TheGardenVariantsFollowTheirPrefsAndDraws () {
		Run ("load garden", "wait 0.02");
		Assert.Null (Find ("Christmas"));
		Assert.Null (Find ("SafeOnly"));
		// The Christmas pref carries over to later loads of the garden.
		Run ("pref Christmas 1", "load garden", "wait 0.02");
		Assert.NotNull (Find ("Christmas"));
		int lucky = 0;
		// Lucky is a random draw at each load, so 40 loads are counted against a wide range
		// instead of an exact number.
		for (int i = 0; i < 40; i++) {
			Run ("load garden", "wait 0.02");
			lucky += Find ("Lucky") ? 1 : 0;
		}
		Assert.InRange (lucky, 3, 20);
		// After all of these loads there is still only one AdMob clone, and loading Restaurant01
		// does not add a second one.
		Assert.Single (All ("AdMob(Clone)"));
		Run ("load Restaurant01");
		Assert.Single (All ("AdMob(Clone)"));
	}

	[Fact]
	public void FewYukkuriGoesAtTheEleventhCreature () {
		Run ("load Restaurant01");
		// Ten free drops still leave FewYukkuri in place; the eleventh one removes it.
		for (int i = 0; i < 10; i++) {
			Run ("click DropFree");
		}
		Run ("wait 0.02");
		Assert.NotNull (Find ("FewYukkuri"));
		Run ("click DropFree", "wait 0.02");
		Assert.Null (Find ("FewYukkuri"));
	}
}
