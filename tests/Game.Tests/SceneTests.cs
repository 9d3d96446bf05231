/*
 * Starts the intro through Player, runs frames and checks the scene that DHGameManager holds as
 * current. The back-key tests press Escape and click a button in the alert: Button1 leads through
 * the outro to a quit request, and Button2 closes the alert and keeps the intro. The theory loads
 * other scenes directly to check that they replace the intro.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SceneTests : Frames
{
	static T Current<T>() where T : DHSceneBase
	{
		// Because of the as cast, a current scene of another type gives null, so NotNull checks
		// also check the scene's type.
		return DHGameManager.Singleton.currScene as T;
	}

	[Fact]
	public void IntroInitializesItsBgmUiAndFpsCounter()
	{
		PlayerPrefs.SetInt(DHOptionDefine.PREFERENCEKEY_SOUND_BGM, DHOptionDefine.OPTIONCODE_SOUNDBGM_OFF);
		Player.Start("Scene_Intro");
		// With the BGM option off, the music must still play but muted; running past 1.5 s of game
		// time gives the fps counter time to settle near 30.
		Player.RunUntil(() => Time.time > 1.5f, 100);

		DHScene_Intro intro = Current<DHScene_Intro>();
		Assert.NotNull(intro);
		AudioSource bgm = GameObject.Find("SceneRoot_Intro/CameraManager/Camera/Bgm").GetComponent<AudioSource>();
		Assert.True(bgm.isPlaying);
		Assert.True(bgm.mute);
		Assert.NotNull(intro.uiEvent.uiStart);
		Assert.InRange(intro.fps, 29f, 31f);
	}

	[Fact]
	public void BackKeyInTheIntroAsksToEndAndYesQuitsThroughTheOutro()
	{
		Player.Start("Scene_Intro");
		Player.RunFrame();
		Player.RunFrame();
		Input.PressKey(KeyCode.Escape);
		Player.RunFrame();

		DHUIAlertView alert = DHUIAlertView.GetAlertView();
		Assert.True(alert.gameObject.activeSelf);
		Assert.True(alert.transform.FindChild("ButtonPack/Button2").gameObject.activeSelf);

		alert.transform.FindChild("ButtonPack/Button1").SendMessage("OnClick");
		// Quitting must pass through the outro scene and write "Quit application" to the trace
		// backup file.
		Assert.True(Player.RunUntil(() => Application.quitRequested, 100));
		Assert.NotNull(Current<DHScene_Outro>());
		Assert.Contains("Quit application", File.ReadAllText(DHDebugTracer.BackupFilePath));
	}

	[Fact]
	public void BackKeyAnswerNoKeepsTheIntro()
	{
		Player.Start("Scene_Intro");
		Player.RunFrame();
		Input.PressKey(KeyCode.Escape);
		Player.RunFrame();

		DHUIAlertView.GetAlertView().transform.FindChild("ButtonPack/Button2").SendMessage("OnClick");
		// Forty frames pass with no quit request and the intro still current.
		Player.RunUntil(() => false, 40);
		Assert.False(Application.quitRequested);
		Assert.NotNull(Current<DHScene_Intro>());
		Assert.False(DHUIAlertView.GetAlertView().gameObject.activeSelf);
	}

	[Theory]
	[InlineData("Scene_Credit")]
	[InlineData("Scene_Cinematic")]
	public void CreditAndCinematicBecomeCurrentWhenLoaded(string SceneName)
	{
		Player.Start("Scene_Intro");
		Player.RunFrame();
		Application.LoadLevel(SceneName);
		Player.RunFrame();
		// Two frames after LoadLevel, the loaded scene is current and the intro root is gone.
		Player.RunFrame();

		Assert.Equal(SceneName, DHGameManager.Singleton.currScene.sceneName);
		Assert.Null(GameObject.Find("SceneRoot_Intro"));
	}
}
