/*
 * Checks AdMob's interstitial: one show for each load, a reload once the close handler runs, and a
 * failed load that is retried and then stops.
 */
using System;
using System.Linq;
using Xunit;

public class AdMobTests : ConsoleTests {

	[Fact]
	public void InterstitialShowsOncePerLoadAndReloadsWhenClosed() {
		AdMob adMob = new AdMob();
		adMob.RequestInterstitial("ai-id");
		Assert.True(adMob.ShowInterstitial());
		Assert.False(adMob.ShowInterstitial());
		// The close handler is called directly, with no sender, as the ad would call it.
		adMob.HandleInterstitialClosed(null, EventArgs.Empty);
		Assert.True(adMob.ShowInterstitial());
	}

	[Fact]
	public void FailedInterstitialLoadIsRetriedTwentyTimesThenStopped() {
		AdMob adMob = new AdMob();
		adMob.RequestInterstitial("");
		// Twenty-one failure lines are the first load and its twenty retries.
		Assert.Equal(21, Output.Split(Environment.NewLine).Count(line => line.StartsWith("HandleInterstitialFailedToLoad")));
		Assert.False(adMob.ShowInterstitial());
		Assert.EndsWith("Interstitial already showed" + Environment.NewLine, Output);
	}
}
