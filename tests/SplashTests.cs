/*
 * Checks two splash screens with simulated time. splashInitPlay fades one logo and then the other,
 * loading Menu exactly once after about 17 s. splashVideo draws its movie and loads Menu after
 * about 2 s.
 */
using UnityEngine;
using Xunit;

public class SplashTests : Escena
{
	[Fact]
	public void BothLogosFadeInAndOutThenMenuLoads()
	{
		splashInitPlay s = Obj("splash", typeof(splashInitPlay)).GetComponent<splashInitPlay>();
		s.logo_dalverex = Tex("logo_dalverex");
		s.logo_pert = Tex("logo_pert");
		Run(1.5f);
		// At 1.5 s the first logo is halfway faded in, and it is the last thing drawn.
		Assert.InRange(GUI.color.a, 0.4f, 0.5f);
		Assert.Equal("draw logo_dalverex", Engine.log[Engine.log.Count - 1]);
		Run(5.5f);
		Assert.InRange(GUI.color.a, 0.3f, 0.6f);
		// At 7 s the first logo is still fading and the second has not appeared.
		Assert.DoesNotContain("draw logo_pert", Engine.log);
		Run(3);
		Assert.Contains("draw logo_pert", Engine.log);
		Assert.False(Logged("load Menu"));
		Run(7.5f);
		// By 17.5 s in total, Menu has loaded exactly once.
		Assert.Equal(1, Count("load Menu"));
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void VideoSplashDrawsItsMovieAndLoadsMenu()
	{
		splashVideo s = Obj("splash", typeof(splashVideo)).GetComponent<splashVideo>();
		s.movTexture = new MovieTexture("movTexture", 10);
		Run(1.9f);
		Assert.Contains("draw movTexture", Engine.log);
		Assert.True(s.movTexture.isPlaying);
		Assert.False(Logged("load Menu"));
		// The menu loads between 1.9 s and 2.1 s, even though the movie lasts 10 s.
		Run(0.2f);
		Assert.True(Logged("load Menu"));
	}
}
