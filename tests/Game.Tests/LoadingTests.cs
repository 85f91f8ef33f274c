using UnityEngine;
using Xunit;

public class LoadingTests
{
	[Fact]
	public void ChangingTheMusicFadesTheBackMusicOutThenPlaysTheNewMusic()
	{
		var game = Play.Boot();
		Music.GetInstance().Play(Music.MusicType.Back, "voice_guanqia", true);
		AudioSource back = Music.GetInstance().transform.Find("Back").GetComponent<AudioSource>();
		Assert.True(back.isPlaying);
		Music.GetInstance().StartCoroutine(Music.GetInstance().ChangeMusic(Music.MusicType.Citie, "voice_citie", 2f));
		game.Wait(2.5f);
		Assert.Equal(0f, back.volume);
		Assert.True(Music.GetInstance().transform.Find("Citie").GetComponent<AudioSource>().isPlaying);
		Assert.Empty(Engine.Exceptions);
	}
}
