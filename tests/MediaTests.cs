/*
 * Checks the media path two ways. A full boot through the shipped scenes to the title is checked
 * for the intro movie, the title BGM and the sound effect on Space. A MediaList sent over a
 * FakeEngine link is checked for each channel's Prepare, Playing and Stop reports, and a BGM
 * replaced or stopped while it loads must never play. Every instance uses its own temp folder for
 * persistent data. Link also points the data path into that folder and opens the engine link, and
 * Dispose closes it and clears the variables and the direct-load flag.
 */
using System;
using System.IO;
using System.Linq;
using Msg;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using Cmd = Msg.MediaList.Types.MediaItemCommand;

public class MediaTests : IDisposable
{
	/// <summary>
	/// The Guid gives each test instance its own folder.
	/// </summary>
	readonly string tmp_ = Path.Combine(Path.GetTempPath(), "media-tests-" + Guid.NewGuid().ToString("N"));
	FakeEngine engine_;

	public MediaTests()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", tmp_);
		World.Reset();
		PlayerPrefs.Reload();
		DataDownloader.InitializeDownloadQueue.Clear(); // the boot's sheets only
		DataDownloader.InitializeDownloadQueueName.Clear();
	}

	/// <summary>The engine's link, with the game's views, as GameManager opens it.</summary>
	void Link()
	{
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Path.Combine(tmp_, "Data"));
		UnicomBase.TimeoutMilliseconds = 10000;
		engine_ = new FakeEngine();
		// Init opens the link from the game side and Accept then takes it on the fake engine's
		// side, so the order matters.
		GameManager.Instance.Init();
		engine_.Accept();
	}

	public void Dispose()
	{
		Application.Quit();
		engine_?.Dispose();
		Environment.SetEnvironmentVariable("UNITY_DATA_PATH", null);
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
		PlayerPrefs.Reload();
		// The flag is static, so the one test that turns it on must not leave it on for later
		// tests.
		ResourceCache.EnableLoadDirect = false;
		if (Directory.Exists(tmp_)) Directory.Delete(tmp_, true);
	}

	[Fact]
	public void IntroMovieTitleBgmAndAKeysSePlayFromTheStart()
	{
		Program.Start("InitializeScene");
		foreach (string line in new[] { "run 120", "click StartButton" }) Program.Command(line); // the boot selector as it comes: the shipped sheet copies
		var movie = UnityEngine.Object.FindObjectOfType<GameVideoPlayer>().VideoPlayer.GetComponent<UnityEngine.Video.VideoPlayer>();
		// Each step is asserted with its own line as the message, so a failure names the step that
		// stalled.
		foreach (string line in new[] { "wait EmptyPage(Clone) 1000000", "run 60", "click FullScreenButton", "wait DraFirstTimeOption(Clone) 2000",
			"click ApplyingBtn", "wait DraTitle(Clone) 3000", "run 200" })
			Assert.True(Program.Command(line), line);
		Assert.Equal(Path.Combine(Application.streamingAssetsPath, "opening.mp4"), movie.url);
		var audio = AudioSystem.Instance;
		Assert.Equal("DRA_BGM_001", audio.Bgm.clip.name);
		Assert.True(audio.Bgm.isPlaying);
		Program.Command("key Space");
		Program.Command("run 2");
		Assert.Contains(audio.GameSe, s => s.clip != null && s.clip.name == "DRA_SE_001"); // V3_SE_001 through its AudioRenamer row
	}

	/// <summary>
	/// Builds one media item at full volume. Stop items leave the file empty.
	/// </summary>
	static MediaList.Types.MediaInfo Media(int channel, Cmd command, string file = "")
	{
		return new MediaList.Types.MediaInfo { Channel = channel, Command = command, FilePath = file, Volume = 1f };
	}

	[Fact]
	public void EngineMediaListReachesAudioChannelsAndVideoAndChangesAreReported()
	{
		Link();
		// The sound bundles, read straight from the data folder.
		ResourceCache.EnableLoadDirect = true;
		foreach (var bundle in new[] { "all/sound/bgm/bgm_001", "all/sound/se/100/v3_se_100", "jp/sound/voice/c00_000_001" })
		{
			// For example, bgm_001 becomes <streaming assets>/<platform
			// dir>/all/sound/bgm/bgm_001.ab, written as zero bytes.
			var file = Path.Combine(Application.streamingAssetsPath, ResourceCache.PlatformDir(), bundle + ".ab");
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllBytes(file, new byte[0]);
		}
		var video = VideoManager.Instance;
		var list = new MediaList();
		// The BGM goes on channel 0, the SE on 3, the voice on 35 and the movie on 43, all in one
		// list.
		list.Media.AddRange(new[] { Media(0, Cmd.MediaItemCommandPlay, "bgm_001"), Media(3, Cmd.MediaItemCommandPlay, "v3_se_100"),
			Media(35, Cmd.MediaItemCommandPlay, "c00_000_001"), Media(43, Cmd.MediaItemCommandPlay, "intro.mp4") });
		engine_.Send(list);
		var replies = engine_.Frame(new UpdateFrame { IsRpg = true });
		// Replies from five frames are collected, enough for the loads to finish and the short
		// clips to end.
		for (int i = 0; i < 4; i++) replies.AddRange(engine_.Frame(new UpdateFrame { IsRpg = true }));
		var status = replies.OfType<MediaStatusList>().ToList();
		// Lists one channel's reported statuses in order. Substring(15) drops the 15-letter
		// "MediaItemStatus" prefix, so MediaItemStatusPlaying becomes "Playing".
		string Seq(int channel) => string.Join(",", status.Where(s => s.Channel == channel).Select(s => s.Status.ToString().Substring(15)));
		// The BGM loads and plays on; the SE and voice play their (blank) clips to the end; the movie goes to VideoManager.
		Assert.Equal("Prepare,Playing", Seq(0));
		Assert.Equal("Prepare,Stop", Seq(3));
		Assert.Equal("Prepare,Stop", Seq(35));
		Assert.Equal("Playing,Stop", Seq(43));
		Assert.Equal(Path.Combine(Application.streamingAssetsPath, "intro.mp4"), video.VideoPlayer.GetComponent<UnityEngine.Video.VideoPlayer>().url);
		// A BGM replaced or stopped while its bundle still loads neither plays nor keeps its bundle held.
		foreach (var bundle in new[] { "bgm_002", "bgm_003" })
			File.WriteAllBytes(Path.Combine(Application.streamingAssetsPath, ResourceCache.PlatformDir(), "all/sound/bgm/" + bundle + ".ab"), new byte[0]);
		list = new MediaList();
		// bgm_003 is replaced by bgm_002 and then stopped on channel 1, all in the same list,
		// before either load ends.
		list.Media.AddRange(new[] { Media(1, Cmd.MediaItemCommandPlay, "bgm_003"), Media(1, Cmd.MediaItemCommandPlay, "bgm_002"), Media(1, Cmd.MediaItemCommandStop) });
		engine_.Send(list);
		replies = engine_.Frame(new UpdateFrame { IsRpg = true });
		for (int i = 0; i < 4; i++) replies.AddRange(engine_.Frame(new UpdateFrame { IsRpg = true }));
		Assert.DoesNotContain(replies.OfType<MediaStatusList>(), s => s.Channel == 1 && s.Status == MediaStatusList.Types.MediaItemStatus.MediaItemStatusPlaying);
		// Bundles are keyed by path without the .ab extension. The replaced BGM's bundle is left
		// with no holder.
		Assert.Equal(0, ResourceCache.Instance.LoadedResources["all/sound/bgm/bgm_003"].RefCount);
	}
}
