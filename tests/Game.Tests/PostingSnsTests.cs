/*
 * Starts the escape game with stage 6 as current, clicks both SNS buttons and decodes each opened
 * address in click order.
 */
using System.Web;
using UnityEngine;
using Xunit;

/// SNS posting: the stage's text, URL-escaped, in the LINE and Twitter addresses.
public class PostingSnsTests : EscapeWorld
{
	[Fact]
	public void SnsButtonsOpenTheAddressesWithTheStagesText()
	{
		StartEscape(s => s.Common.CurrentStageID = 6);
		Player.Click("PostingSNS/LINE");
		Player.Click("PostingSNS/Twitter");

		string line = Application.OpenedURLs[0], tweet = Application.OpenedURLs[1];
		Assert.StartsWith("http://line.naver.jp/R/msg/text/?", line);
		Assert.Equal("やったぜ！最終章クリア！雨宿りコンビの脱出ゲーム！http://escape-game.example/", HttpUtility.UrlDecode(line.Substring(line.IndexOf('?') + 1)));
		Assert.StartsWith("http://twitter.com/intent/tweet?text=", tweet);
		// Spaces and hash signs in the tweet are percent-escaped; only decoding brings them back.
		Assert.DoesNotContain(" ", tweet);
		Assert.DoesNotContain("#", tweet);
		Assert.EndsWith("escape-game.example/ #雨宿りコンビ #脱出", HttpUtility.UrlDecode(tweet));
	}
}
