/*
 * Maps every sound id to its expected clip with two lookup tables. It plays each id through
 * SoundCtrl at a set volume and checks the return value and the line in the screen dump. Each enum
 * value must appear exactly once in its table, because Clip uses Single, which throws on no match
 * or several.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// SoundCtrl's ids to clips, played at the set volume.
public class SoundTests : World
{
	// id:clip ("-" = no clip), as SoundCtrl maps them
	const string BgmClips = "BGM_00:- BGM_01:BGM_01 BGM_02:Title JIN_01:JIN_01";
	const string SeClips = "SE_01:SE_01 SE_02:SE_02 SE_03:SE_03 SE_04:SE_04 SE_05:SE_05 SE_06:SE_06 SE_07:SE_07 SE_08:SE_08 " +
		"SE_09:SE_09 SE_10:SE_10 SE_11:SE_11 SE_13:- JIN_01:SE_09 JIN_02:JIN_02 JIN_03:SE_11 TAP:SE_04 OK:SE_02 " +
		"CANCEL:SE_03 SEL:SE_04 NG:SE_03 CLOSE:SE_03 HIT:SE_02 DAMAGE:SE_02";

	/// <summary>
	/// Splits on spaces and returns the text after the colon of the id's entry; Clip(SeClips,
	/// "TAP") gives SE_04, and the colon keeps an id from matching a longer one.
	/// </summary>
	static string Clip(string table, string id) { return table.Split(' ').Single(p => p.StartsWith(id + ":")).Split(':')[1]; }

	SoundCtrl StartMain()
	{
		Player.Start("MainScene");
		Player.Wait(3);
		return SingletonMonoBehaviour<GameData>.Instance.GetSoundCtrl();
	}

	[Fact]
	public void BgmPlaysAtTheSetVolumeUntilStopped()
	{
		SoundCtrl sound = StartMain();
		Assert.Equal(0.85f, sound.GetBGMVolume());
		SingletonMonoBehaviour<GameData>.Instance.SetBGMVolume(0.5f);
		Assert.True(sound.PlayBGM(GameBGMType.BGM_01, true));
		Player.Wait(1);
		Assert.Contains("playing: BGM_01 (volume 0.5)", Player.Screen());
		sound.StopBGM(0);
		Assert.DoesNotContain("playing:", Player.Screen());
	}

	[Fact]
	public void EachIdPlaysItsClipOrAnswersFalse()
	{
		SoundCtrl sound = StartMain();
		SingletonMonoBehaviour<GameData>.Instance.SetSEVolume(0.25f);
		Player.Screen();
		foreach (GameSEType id in Enum.GetValues<GameSEType>())
		{
			string clip = Clip(SeClips, id.ToString());
			Assert.Equal(clip != "-", sound.PlaySE(id));
			string played = string.Join("", Player.Screen().Split('\n').Where(l => l.StartsWith("played:")));
			Assert.Equal(clip == "-" ? "" : "played: " + clip + " (volume 0.25)", played);
		}
		foreach (GameBGMType id in Enum.GetValues<GameBGMType>())
		{
			string clip = Clip(BgmClips, id.ToString());
			sound.StopBGM(0);
			Assert.Equal(clip != "-", sound.PlayBGM(id, true));
			// BGM volume is still 0.85, since only the SE volume was set to 0.25.
			Assert.Equal(clip == "-" ? "" : "playing: " + clip + " (volume 0.85)", Player.Screen().Split('\n').FirstOrDefault(l => l.StartsWith("playing:")) ?? "");
		}
	}
}
