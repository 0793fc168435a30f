// Stand-in for the Uno engine: the application, its window, clock and graphics context.
using System.Linq;
using System.Reflection;
namespace Uno
{
	public class Application
	{
		public static Application Current { get; private set; }

		public Uno.Platform.Window Window { get; private set; }
		public Uno.Graphics.GraphicsContext GraphicsContext { get; private set; }
		public double FrameTime { get; internal set; }
		public Float4 ClearColor { get; set; }

		public Application()
		{
			Current = this;
			// One application per run: a new one starts the clock at 0 with nothing left to update.
			Time.FrameTimeDouble = 0;
			Uno.Scenes.UpdateManager.Clear();
			Uno.Scenes.Input.Reset();
			Window = new Uno.Platform.Window();
			GraphicsContext = new Uno.Graphics.GraphicsContext(Window.ClientSize);
			ClearColor = new Float4(0, 0, 0, 1);
			InstallBootstraps();
		}

		static void InstallBootstraps()
		{
			var assemblies = System.AppDomain.CurrentDomain.GetAssemblies()
				.Where(a => a == typeof(Application).Assembly || a.GetReferencedAssemblies().Any(n => n.Name == "Uno"))
				.ToArray();
			foreach (var member in assemblies.SelectMany(a => a.GetTypes())
				.SelectMany(t => t.GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly)))
			{
				var bootstrap = member.GetCustomAttribute<Uno.Designer.BootstrapAttribute>();
				if (bootstrap == null || !(member is FieldInfo || member is PropertyInfo))
					continue;
				var type = assemblies.Select(a => a.GetType(bootstrap.TypeName)).First(t => t != null);
				var instance = System.Activator.CreateInstance(type);
				if (member is FieldInfo)
					((FieldInfo)member).SetValue(null, instance);
				else
					((PropertyInfo)member).SetValue(null, instance);
			}
		}

		public virtual void Update()
		{
		}

		public virtual void Draw()
		{
		}
	}
}

namespace Uno.Graphics
{
	public class GraphicsContext
	{
		public Framebuffer Backbuffer { get; private set; }

		public GraphicsContext(Int2 size)
		{
			Backbuffer = new Framebuffer(size, Format.RGBA8888, FramebufferFlags.DepthBuffer);
		}
	}
}
