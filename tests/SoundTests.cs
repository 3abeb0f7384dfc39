/*
 * Checks the sound and blink timing: the music crossfade between menu and game, the duck while
 * paused, the blink hint and the flashing of a lost piece. The fades are read from the fade and
 * fade1 flags of the soundFade component.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class SoundTests {
	[Fact]
	public void TheMusicFadesBetweenMenuAndGameAndDucksDuringAPause() {
		Game game = new Game().Do("wait 1\ntap Play");
		Assert.True(Source(3).isPlaying);
		soundFade fade = GameObject.Find("NoDestroy").GetComponent<soundFade>();
		AudioSource music = Source(1).isPlaying ? Source(1) : Source(2);
		// The fade flag is expected on while the menu music stops, then off with sources 0, 1 and
		// 2 at volume 1 and the game track playing.
		Assert.True(Until(() => !Source(0).isPlaying, 1) && fade.fade);
		Assert.True(Until(() => !fade.fade, 1));
		Assert.True(new[] { 0, 1, 2 }.All(i => Source(i).volume == 1) && music.isPlaying);
		Assert.True(Until(() => Shown("Pause")));
		game.Do("tap Pause\nwait 2");
		Assert.InRange(music.volume, 0.1f, 0.11f);
		// After Resume and a touch the music rises back to about full within 1.5 s.
		game.Do("tap Resume\ntouch 640 360\nwait 1.5");
		Assert.InRange(music.volume, 0.99f, 1);
		game.Do("tap Pause\ntap MainMenu");
		// Going back to the menu uses fade1 and ends with the menu music at full volume.
		Assert.True(Until(() => !music.isPlaying, 1) && fade.fade1);
		Assert.True(Until(() => !fade.fade1, 1));
		Assert.True(Source(0).volume == 1 && Source(0).isPlaying);
		game.Do("wait 2");
		Assert.True(Shown("Menu") && new[] { 1, 2 }.All(i => Source(i).volume > 0.99f));
	}

	[Fact]
	public void TheBlinkHintFlashesAndALostPieceBlinksTwiceThenHides() {
		Game game = new Game("").Do("wait 1\ntap Play");
		Assert.True(Until(() => Shown("Blink")));
		bool[] on = Enumerable.Range(0, 120).Select(i => { Engine.Frame(); return GameObject.Find("Blink").GetComponent<GUITexture>().enabled; }).ToArray();
		// On for frames 0 to 27, off for 31 to 58 and on for 62 to 89; the frames around each
		// switch are left unchecked.
		Assert.True(on.Take(28).All(x => x) && on.Skip(31).Take(28).All(x => !x) && on.Skip(62).Take(28).All(x => x));
		game = new Game().Do("wait 1\ntap Play").Dock();
		GameObject t = null;
		Assert.True(Until(() => (t = Triangles.FirstOrDefault()) != null));
		game.Face(t, 0);
		Assert.True(Until(() => !Shown("BackBig2")));
		Color32 white = Color.white, joint = State.jointCol[0];
		// The lost piece is expected to flash white and the joint colour in 0.05 s steps, then
		// hide after the fourth.
		foreach (Color32 c in new[] { white, joint, white, joint }) {
			game.Do("wait 0.05");
			Assert.Equal(c, Colour(Big(0)));
		}
		game.Do("wait 0.05");
		Assert.False(Shown("Big2"));
	}
}
