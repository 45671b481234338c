using UnityEngine;
using Xunit;

/// <summary>Requests to the Android side through UnityInteractor and AndroidInteractor.</summary>
public class AdsTests : World
{
	readonly UnityInteractor mInteractor;

	public AdsTests()
	{
		Engine.Reset();
		mInteractor = new GameObject("UnityInteractor").AddComponent<UnityInteractor>();
		// The first test's frame counts are measured against this one-second gap.
		mInteractor._fTimeGapForEachAd = 1f;
	}

	[Fact]
	public void FullScreenAdWaitsForTheTimeGap()
	{
		// The empty Run clears start-up output so the counts begin at zero. The asserts expect a
		// gap longer than 50 frames and no longer than 62: two back-to-back sends give one line, a
		// third after 50 frames gives none, and a fourth 12 frames later goes out.
		string ad = Android + "3, null, null)";
		Run();
		UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD);
		UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD);
		Assert.Equal(1, Count(Run("wait 50"), ad));
		UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD);
		Assert.Equal(0, Count(Run("wait 12"), ad));
		UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD);
		Assert.Equal(1, Count(Run(), ad));
	}

	[Fact]
	public void RemoveAdsBlocksOnlyAds()
	{
		// Only the ad requests are blocked by this flag. The line ending in 7 must still go out.
		PlayerPrefs.SetInt("RemoveAds", 1);
		UnityInteractor.Send(eInteractionType.eSHOW_BANNER_BOTTOM_AD);
		UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD);
		UnityInteractor.Send(eInteractionType.eSHOW_SCORE);
		string sent = Run();
		Assert.DoesNotContain(Android + "1,", sent);
		Assert.DoesNotContain(Android + "3,", sent);
		Assert.Contains(Android + "7, null, null)", sent);
	}

	[Fact]
	public void CallbackGetsTheAnswerEvenAfterASendWithoutOne()
	{
		string answer = null;
		// The callback is registered on the first send. The plain send after it must not clear
		// that callback before CallBackReceiver delivers the answer.
		UnityInteractor.Send(eInteractionType.eIN_APP_PURCHASE, "1", null, s => answer = s);
		UnityInteractor.Send(eInteractionType.eSHOW_FULL_SCREEN_AD);
		mInteractor.CallBackReceiver("purchased");
		Assert.Equal("purchased", answer);
	}
}
