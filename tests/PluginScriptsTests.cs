/*
 * Checks the plugin-style helper scripts one behaviour each: transparent screenshot capture, image
 * effects writing material values and blitting, effects disabling themselves, the once-a-day free
 * offer, the crash pulse timer and small follower scripts. Objects are made with Add or new
 * GameObject and driven by Host.Frame, Host.Run and Host.PressKey. The screenshot test runs in a
 * temporary working directory and reads its own output back with DecodePng, a minimal PNG reader
 * that checks the signature and colour type and strips each row's filter byte to give raw RGBA.
 */
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using Xunit;

public class PluginScriptsTests : Fresh
{
	[Fact]
	public void PressingCWritesNumberedTransparentScreenshots()
	{
		// Screenshots are written to relative paths, so the working directory is moved to a temp
		// folder and put back and deleted in finally even when an assertion fails.
		string dir = Directory.CreateTempSubdirectory().FullName;
		string before = Directory.GetCurrentDirectory();
		Directory.SetCurrentDirectory(dir);
		try
		{
			Camera cam = Add<Camera>("Main Camera");
			cam.tag = "MainCamera";
			cam.backgroundColor = new Color(0.3f, 0.5f, 0.7f, 1f);
			Add<zzTransparencyCaptureExample>("Capture");
			Host.Frame(0.02f);
			// Each C press writes the next numbered file: the first press gives Screenshot 0.png
			// only, the second gives Screenshot 1.png.
			Host.PressKey(KeyCode.C);
			Host.Frame(0.02f);
			Host.Frame(0.02f);
			Assert.True(File.Exists("Screenshot 0.png"));
			Assert.False(File.Exists("Screenshot 1.png"));
			Host.PressKey(KeyCode.C);
			Host.Frame(0.02f);
			byte[] rgba = DecodePng(File.ReadAllBytes("Screenshot 1.png"), out int width, out int height);
			Assert.Equal(Screen.width, width);
			Assert.Equal(Screen.height, height);
			// Only the background is drawn: it differs between the black and the white render,
			// so every pixel comes out fully transparent.
			for (int i = 3; i < rgba.Length; i += 4) Assert.Equal(0, rgba[i]);
			// The camera gets its own colour and clear mode back.
			Assert.Equal(new Color(0.3f, 0.5f, 0.7f, 1f), cam.backgroundColor);
			Assert.Equal(CameraClearFlags.Skybox, cam.clearFlags);
		}
		finally
		{
			Directory.SetCurrentDirectory(before);
			Directory.Delete(dir, true);
		}
	}

	static byte[] DecodePng(byte[] png, out int width, out int height)
	{
		// Rejects anything not starting with the fixed eight-byte PNG signature.
		Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png[..8]);
		width = height = 0;
		MemoryStream idat = new MemoryStream();
		for (int at = 8; at < png.Length;)
		{
			// Each chunk is a 4-byte big-endian length, a 4-byte type, the data and a 4-byte CRC,
			// so the next chunk begins 12 + length bytes on.
			int length = (png[at] << 24) | (png[at + 1] << 16) | (png[at + 2] << 8) | png[at + 3];
			string type = System.Text.Encoding.ASCII.GetString(png, at + 4, 4);
			if (type == "IHDR")
			{
				// Width and height are read from the low two bytes of their 4-byte fields at data
				// offsets 0 and 4, which covers any screen size below 65536.
				width = (png[at + 10] << 8) | png[at + 11];
				height = (png[at + 14] << 8) | png[at + 15];
				// Colour type 6 at data offset 9 means 8-bit RGBA, which the 4-bytes-per-pixel
				// arithmetic below depends on.
				Assert.Equal(6, png[at + 17]);
			}
			// All IDAT chunks are concatenated because together they form one zlib stream.
			if (type == "IDAT") idat.Write(png, at + 8, length);
			at += 12 + length;
		}
		idat.Position = 0;
		MemoryStream raw = new MemoryStream();
		using (ZLibStream z = new ZLibStream(idat, CompressionMode.Decompress)) z.CopyTo(raw);
		byte[] rows = raw.ToArray();
		// Each decompressed row is one filter byte plus width × 4 bytes, so width 2 and height 3
		// give 3 × 9 = 27 bytes.
		Assert.Equal(height * (1 + width * 4), rows.Length);
		byte[] rgba = new byte[width * height * 4];
		// Copies each row past its leading filter byte into a tightly packed RGBA array.
		for (int y = 0; y < height; y++) Array.Copy(rows, y * (1 + width * 4) + 1, rgba, y * width * 4, width * 4);
		return rgba;
	}

	[Fact]
	public void ImageEffectsPutTheirValuesOnTheMaterialAndBlit()
	{
		Camera cam = Add<Camera>("Main Camera");
		cam.backgroundColor = new Color(0.25f, 0.5f, 0.75f, 1f);
		GrayscaleEffect gray = cam.gameObject.AddComponent<GrayscaleEffect>();
		gray.shader = new Shader();
		gray.textureRamp = new Texture2D(4, 1);
		gray.rampOffset = 0.3f;
		EdgeDetectEffect edge = cam.gameObject.AddComponent<EdgeDetectEffect>();
		edge.shader = new Shader();
		Host.Frame(0.02f);
		// Rendering once is what runs both effects, so their materials hold the values they were
		// given.
		cam.Render();

		Material grayMaterial = MaterialOf(gray);
		Assert.Same(gray.textureRamp, grayMaterial.GetTexture("_RampTex"));
		Assert.Equal(0.3f, grayMaterial.GetFloat("_RampOffset"));
		// The edge effect stores its threshold squared, so the test expects 0.2 × 0.2 = 0.04.
		Assert.Equal(0.2f * 0.2f, MaterialOf(edge).GetFloat("_Treshold"));
		Assert.IsType<RenderTexture>(MaterialOf(edge).mainTexture);
		// Both blits carried the rendered background through to the screen.
		Texture2D shown = new Texture2D(Screen.width, Screen.height);
		shown.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
		Assert.Equal(cam.backgroundColor, shown.GetPixel(5, 5));
	}

	[Fact]
	public void ImageEffectsTurnThemselvesOffWhereUnsupported()
	{
		// Three cases in one frame: no shader and an unsupported shader both disable their
		// component; a supported shader keeps it on.
		ColorCorrectionEffect noShader = Add<ColorCorrectionEffect>("A");
		ColorCorrectionEffect unsupported = Add<ColorCorrectionEffect>("B");
		unsupported.shader = new Shader { isSupported = false };
		ColorCorrectionEffect fine = Add<ColorCorrectionEffect>("C");
		fine.shader = new Shader();
		Host.Frame(0.02f);
		Assert.False(noShader.enabled);
		Assert.False(unsupported.enabled);
		Assert.True(fine.enabled);

		// With image effects reported unsupported, even a component with a working shader turns
		// itself off on its first frame.
		SystemInfo.supportsImageEffects = false;
		ColorCorrectionEffect noEffects = Add<ColorCorrectionEffect>("D");
		noEffects.shader = new Shader();
		Host.Frame(0.02f);
		Assert.False(noEffects.enabled);
	}

	static Material MaterialOf(ImageEffectBase effect)
	{
		// Reads the non-public instance property material declared on ImageEffectBase through
		// reflection.
		return (Material)typeof(ImageEffectBase).GetProperty("material", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(effect);
	}

	[Fact]
	public void FreeCandyOfferHidesWhileUsedAndReturnsAfterADay()
	{
		Add<TimerManager>("Timer");
		GameObject offer = new GameObject("FreeCandy");
		offer.AddComponent<BoxCollider>();
		offer.AddComponent<SpriteRenderer>();
		offer.AddComponent<Animator>();
		offer.AddComponent<freeCandyMenuMgrPersonal>();
		Host.Frame(0.02f);
		Assert.True(offer.collider.enabled && offer.renderer.enabled);

		PlayerPrefs.SetInt("PlayV4VCAdinMenu", 1);
		// Marking the offer used and saving the current time hides the collider, renderer and
		// Animator on the next frame while the flag stays 1.
		TimerManager.instance.SaveOldDateTime();
		Host.Frame(0.02f);
		Assert.False(offer.collider.enabled || offer.renderer.enabled || offer.GetComponent<Animator>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayV4VCAdinMenu"));

		// A saved time 25 hours back is more than a day old, so the next frame clears the flag to
		// 0 and the frame after shows the offer again.
		PlayerPrefs.SetString("videoMenuTimer", DateTime.Now.AddHours(-25).ToBinary().ToString());
		Host.Frame(0.02f);
		Assert.Equal(0, PlayerPrefs.GetInt("PlayV4VCAdinMenu"));
		Host.Frame(0.02f);
		Assert.True(offer.collider.enabled && offer.renderer.enabled && offer.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void CrashPulseTurnsTheColliderOnAfterHalfASecondForATenth()
	{
		GameObject shield = new GameObject("OnePlusLifeCollider");
		shield.AddComponent<BoxCollider>();
		shield.AddComponent<OnePlusLifeColliderAnim>();
		Host.Frame(0.05f);
		Assert.False(shield.collider.enabled);
		OnePlusLifeColliderAnim.instance.callCRASHULTIMATE();
		// At 0.05 s steps the collider is still off at 0.45 s, on by 0.55 s and off again by 0.65
		// s.
		Host.Run(0.45f, 0.05f);
		Assert.False(shield.collider.enabled);
		Host.Run(0.1f, 0.05f);
		Assert.True(shield.collider.enabled);
		Host.Run(0.1f, 0.05f);
		Assert.False(shield.collider.enabled);
	}

	[Fact]
	public void SmallFollowersCopyTheirSources()
	{
		GameObject parent = new GameObject("Parent");
		parent.AddComponent<BoxCollider>();
		GameObject child = new GameObject("Child");
		child.AddComponent<BoxCollider>();
		child.transform.parent = parent.transform;
		child.AddComponent<followParent>();

		GameObject magnet = new GameObject("Magnet");
		magnet.AddComponent<SpriteRenderer>();
		powerUpParticlesChildMgr particles = magnet.AddComponent<powerUpParticlesChildMgr>();
		particles.magnetChildParticles = new GameObject("MagnetParticles");

		TempFixMgr fix = Add<TempFixMgr>("TempFix");
		fix.SideObjects = new GameObject("SideObjects");

		GameObject tooner = new GameObject("Tooner");
		tooner.AddComponent<Animation>();
		tooner.AddComponent<ToonerDisplay>();

		Obstacle_OilTank tank = Add<Obstacle_OilTank>("OilTank");
		tank.clashParticles = Add<ParticleSystem>("Sparks");
		Collider arrow = Add<BoxCollider>("Arrow");
		arrow.tag = "Arrow";
		Collider rock = Add<BoxCollider>("Rock");

		// Each follower's source is turned off before the first frame, so every follower must copy
		// the off state.
		parent.collider.enabled = false;
		magnet.renderer.enabled = false;
		Host.Frame(0.02f);
		Assert.False(child.collider.enabled);
		Assert.False(particles.magnetChildParticles.activeSelf);
		Assert.False(fix.SideObjects.activeSelf);
		Assert.Equal("celebrate", tooner.animation.playing);

		parent.collider.enabled = true;
		magnet.renderer.enabled = true;
		// SideObjects is forced back off on the next frame even after being reactivated here.
		fix.SideObjects.SetActive(true);
		Host.Frame(0.02f);
		Assert.True(child.collider.enabled);
		Assert.True(particles.magnetChildParticles.activeSelf);
		Assert.False(fix.SideObjects.activeSelf);

		// The untagged rock is ignored; only the Arrow-tagged collider starts the tank's clash
		// particles.
		tank.gameObject.SendMessage("OnTriggerEnter", rock);
		Assert.False(tank.clashParticles.isPlaying);
		tank.gameObject.SendMessage("OnTriggerEnter", arrow);
		Assert.True(tank.clashParticles.isPlaying);
	}
}
