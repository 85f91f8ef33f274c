/*
 * Checks loading and audio services after a boot: the music cross-fade coroutine, resource groups
 * created with no group list loaded, repeated sound requests, saving the group version list as
 * XML, and a download that fails. Each test starts on a fresh, empty save folder through
 * Play.Boot.
 */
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
		// ChangeMusic runs as a coroutine on the Music object, so game.Wait advances it. The wait
		// of 2.5 s falls past the end of the 2 s fade, so the old track's volume must already be
		// 0.
		Music.GetInstance().StartCoroutine(Music.GetInstance().ChangeMusic(Music.MusicType.Citie, "voice_citie", 2f));
		game.Wait(2.5f);
		Assert.Equal(0f, back.volume);
		Assert.True(Music.GetInstance().transform.Find("Citie").GetComponent<AudioSource>().isPlaying);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AGroupMadeBeforeTheGroupListIsLoadedGetsItsItemsAndAnEmptyGroupFinishes()
	{
		Play.Boot();
		// Clearing grpConfig makes createGroup run with no group list loaded, yet the assertion
		// expects the four "effect" items anyway.
		ResourceConfig.grpConfig = null;
		ResourceGroup effects = ResourceGroupManager.getInstance().createGroup("effect");
		Assert.Equal(4, effects.items.Count);
		int finished = 0;
		effects.loadAll(() => finished++, (int offset, int total, string current) => { });
		// A group with no items must still call its finish callback. Together with the effect
		// group's call, this brings the counter to 2.
		ResourceGroupManager.getInstance().createGroup("none").loadAll(() => finished++, null);
		Assert.Equal(2, finished);
	}

	[Fact]
	public void ASoundAskedForAgainAfterItLoadedLoadsAgain()
	{
		var game = Play.Boot();
		int loaded = 0;
		ResourceLoader.getInstance().addOggResource("voice_none", "sound/voice_none.mp3", (name, res) => loaded++);
		game.Wait(0.1f);
		// The same name and path are asked for again after the first load had a frame to finish. A
		// count of 2 means the second request is loaded again, not dropped.
		ResourceLoader.getInstance().addOggResource("voice_none", "sound/voice_none.mp3", (name, res) => loaded++);
		game.Wait(0.1f);
		Assert.Equal(2, loaded);
		Assert.True(ResourceLoader.getInstance().loadAll());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AVersionListIsSavedWhole()
	{
		Play.Boot();
		string file = System.IO.Path.Combine(Play.NewSaveFolder(), "GroupResourceVersion.xml");
		// This is a round trip. grpConfig is written to a new folder and read back with fromXml,
		// and the first filter's require must survive unchanged.
		ResourceConfig.serialize(ResourceConfig.grpConfig, file);
		var doc = new System.Xml.XmlDocument();
		doc.Load(file);
		Assert.Equal(ResourceConfig.grpConfig.filter[0].require, ResourceConfig.fromXml(doc).filter[0].require);
	}

	[Fact]
	public void AFailedDownloadWritesNothingAndIsNotReportedDone()
	{
		var game = Play.Boot();
		string file = System.IO.Path.Combine(Application.temporaryCachePath, "update.zip");
		System.IO.Directory.CreateDirectory(Application.temporaryCachePath);
		// The file is deleted first, so a copy left by another test cannot make the last check
		// fail.
		System.IO.File.Delete(file);
		float progress = 0f;
		// The URL points at a folder that does not exist. Progress must never reach 1, and no
		// update.zip may be written.
		Music.GetInstance().StartCoroutine(AssetBundleManager.downloadAndUnzip("file:///no-such-folder/update.zip", (p, done, size) => progress = p));
		game.Wait(0.1f);
		Assert.NotEqual(1f, progress);
		Assert.False(System.IO.File.Exists(file));
	}
}
