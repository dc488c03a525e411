using System.Collections;
using System.Reflection;
using System.Runtime.Loader;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One launch of the game: its own copy of the game's and the stand-ins' assemblies (so every
/// static starts fresh, as in a new process) over a data folder that a later launch can share.
/// </summary>
sealed class Game
{
	static readonly string[] Own = { "Medaroid", "Stubs", "Host", "LitJson" };
	readonly Context context = new Context();
	readonly StringWriter log = new StringWriter();
	int read;

	public string Data { get; }

	/// <summary>As the start command does: the balance server stand-in, reached through http_proxy.</summary>
	static Game()
	{
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + BalanceServer.Start(0));
	}

	public Game(string data = null)
	{
		Data = data ?? Directory.CreateTempSubdirectory("medaroid").FullName;
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Data);
		Console.SetOut(log);
	}

	/// <summary>Starts host/ (the Splash scene) and runs its commands; returns what was printed.</summary>
	public string Launch(params string[] commands)
	{
		Call("Host", "Start");
		return Run(commands);
	}

	public string Run(params string[] commands)
	{
		foreach (string command in commands) Call("Host", "Command", command);
		return Log();
	}

	public object Get(string type, string field)
	{
		return Type(type).GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
	}

	public void Set(string type, string field, object value)
	{
		Type(type).GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
	}

	/// <summary>Calls a static method of the game's or a stand-in's class.</summary>
	public object Call(string type, string method, params object[] args)
	{
		return Type(type).GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, args.Select(a => a.GetType()).ToArray())
			.Invoke(null, args);
	}

	/// <summary>The live component of that class, as FindObjectOfType finds it.</summary>
	public object Find(string type)
	{
		return Type("UnityEngine.Object").GetMethod("FindObjectOfType").MakeGenericMethod(Type(type)).Invoke(null, null);
	}

	public static object Field(object target, string name)
	{
		return target.GetType().GetField(name).GetValue(target);
	}

	/// <summary>All that the game printed.</summary>
	public string Output { get { return log.ToString(); } }

	/// <summary>What the game printed since the last call.</summary>
	public string Log()
	{
		string all = log.ToString();
		string fresh = all.Substring(read);
		read = all.Length;
		return fresh;
	}

	Type Type(string name)
	{
		return Own.Select(a => context.LoadFromAssemblyName(new AssemblyName(a)).GetType(name)).First(t => t != null);
	}

	sealed class Context : AssemblyLoadContext
	{
		protected override Assembly Load(AssemblyName name)
		{
			string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
			return Own.Contains(name.Name) && File.Exists(path) ? LoadFromAssemblyPath(path) : null;
		}
	}
}
