/*
 * Builds a new CalreTec holding a cube and a point light and draws one frame of it through a scene
 * with a fixed camera. The tests then check the shader program ids that DrawLog recorded, in
 * order. They also check the uniforms and samplers that reached single draws. Every case builds
 * its own CalreTec, so a flag set in one FrameWith call does not carry into the next.
 */
using System.Linq;
using Lorsara.CalreTec;
using Uno;
using Uno.Graphics;
using Uno.Runtime.Implementation.ShaderBackends.OpenGL;
using Uno.Scenes;
using Uno.Scenes.Primitives;
using Xunit;

public class CalreTecTests
{
	static Entity EntityWith(Float3 position, Component component)
	{
		var transform = new Transform();
		transform.Position = position;
		var entity = new Entity();
		entity.Components.Add(transform);
		entity.Components.Add(component);
		return entity;
	}

	// A cube and a point light under a CalreTec, glow on, as Scene1 builds CalreTec1.
	static CalreTec CubeAndLight(PointLight light)
	{
		Program.Main();
		var calreTec = new CalreTec();
		calreTec.GEnabled = true;
		calreTec.Children.Add(EntityWith(new Float3(0, 0, -5), new CubeRenderer()));
		calreTec.Children.Add(EntityWith(new Float3(1, 2, -3), light));
		return calreTec;
	}

	// One frame through a scene whose camera sits at the origin: fov 90, aspect 2, near 1, far 10.
	static int[] DrawFrame(CalreTec calreTec)
	{
		var scene = new Scene();
		scene.Camera = EntityWith(new Float3(0), new Frustum(90, 2, 1, 10));
		scene.Children.Add(calreTec);
		scene.Update();
		// Cleared after Update, so only the draws made by scene.Draw are returned.
		DrawLog.Clear();
		scene.Draw();
		return DrawLog.Draws.Select(d => d.Program).ToArray();
	}

	static int[] FrameWith(System.Action<CalreTec> set)
	{
		var calreTec = CubeAndLight(new PointLight());
		set(calreTec);
		return DrawFrame(calreTec);
	}

	[Fact]
	public void OneFrame_DrawsGBufferAOBlurDiffuseLightGlowAndResultInOrder()
	{
		var light = new PointLight { Range = 50, Color = new Float3(0.2f, 0.4f, 0.6f), Multiplier = 3 };
		var calreTec = CubeAndLight(light);
		calreTec.AORadius = 4;
		calreTec.AOMaxScreenRadius = 0.7f;
		calreTec.AOBias = 0.05f;
		calreTec.AOEps = 6;
		calreTec.AOMultiplier = 2;
		calreTec.AOExponent = 3;

		Assert.Equal(new[] { 32, 33, 57, 58, 58, 66, 62, 65, 35, 67, 67, 67, 68, 68, 68, 68, 60 }, DrawFrame(calreTec));
		var ao = DrawLog.Draws[2].Uniforms;
		// Draw 2 (program 57) carries the AO settings as uniforms e, f, h, i, j, k, in the order
		// they were set.
		Assert.Equal(new object[] { 4f, 0.7f, 0.05f, 6f, 2f, 3f }, new[] { "e", "f", "h", "i", "j", "k" }.Select(n => ao[n]));

		// The light reads its range, colour, multiplier, view-space position and the G-buffer textures.
		var pointLight = DrawLog.Draws[6];
		// The unrotated camera at the origin makes the view matrix the identity, so j equals the
		// light's placement (1, 2, -3).
		Assert.Equal(new object[] { 50f, light.Color, 3f, new Float3(1, 2, -3) }, new[] { "b", "e", "f", "j" }.Select(n => pointLight.Uniforms[n]));
		// Samplers l and m are the colour buffers the first two draws rendered into.
		Assert.Same(((Framebuffer)DrawLog.Draws[0].Target).ColorBuffer, pointLight.Samplers["l"]);
		Assert.Same(((Framebuffer)DrawLog.Draws[1].Target).ColorBuffer, pointLight.Samplers["m"]);
	}

	[Fact]
	public void DisabledStages_LeaveTheirDrawsOut_ColourRampBlitsWith59()
	{
		// Each flag drops its own draws: AO off removes 57, BB off removes both 58s, L off removes
		// 62, and G off removes everything from 65 through the last 68.
		Assert.Equal(new[] { 32, 33, 58, 58, 66, 62, 65, 35, 67, 67, 67, 68, 68, 68, 68, 60 }, FrameWith(c => c.AOEnabled = false));
		Assert.Equal(new[] { 32, 33, 57, 66, 62, 65, 35, 67, 67, 67, 68, 68, 68, 68, 60 }, FrameWith(c => c.BBEnabled = false));
		Assert.Equal(new[] { 32, 33, 57, 58, 58, 66, 65, 35, 67, 67, 67, 68, 68, 68, 68, 60 }, FrameWith(c => c.LEnabled = false));
		Assert.Equal(new[] { 32, 33, 57, 58, 58, 66, 62, 60 }, FrameWith(c => c.GEnabled = false));

		// With CC on, the final draw is 59 instead of 60. It receives DOFFocusRange as uniform e
		// and a 256 * 4-byte texture as sampler g.
		Assert.Equal(59, FrameWith(c => { c.CCEnabled = true; c.DOFFocusRange = 123; }).Last());
		var blit = DrawLog.Draws.Last();
		Assert.Equal(new object[] { 0f, 123f }, new[] { "d", "e" }.Select(n => blit.Uniforms[n]));
		Assert.Equal(3, blit.Samplers.Count);
		Assert.Equal(256 * 4, ((Texture2D)blit.Samplers["g"]).Data.SizeInBytes);
	}

	[Fact]
	public void FrustumCorners_OfAKnownProjection_ReachTheShadersAsNearAndFar()
	{
		DrawFrame(CubeAndLight(new PointLight()));
		// Fov 90 and aspect 2 give half-extents of 1 high and 2 wide per unit of depth. The near
		// plane at z = -1 therefore has corners (±2, ±1), and the far plane at z = -10 has (±20,
		// ±10).
		var pointLight = DrawLog.Draws.Single(d => d.Program == 62).Uniforms;
		// Rows: top-left, top-right, bottom-left, bottom-right, in view space.
		var near = new float[,] { { -2, 1, -1, 1 }, { 2, 1, -1, 1 }, { -2, -1, -1, 1 }, { 2, -1, -1, 1 } };
		var far = new float[,] { { -20, 10, -10, 1 }, { 20, 10, -10, 1 }, { -20, -10, -10, 1 }, { 20, -10, -10, 1 } };
		for (int row = 0; row < 4; row++)
			for (int column = 0; column < 4; column++)
			{
				Assert.Equal(near[row, column], ((Float4x4)pointLight["g"])[row, column], 3);
				Assert.Equal(far[row, column], ((Float4x4)pointLight["h"])[row, column], 3);
			}
		// Program 57 receives the same near-corner matrix as its uniform c.
		Assert.Equal(pointLight["g"], DrawLog.Draws.Single(d => d.Program == 57).Uniforms["c"]);
	}
}
