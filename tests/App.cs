using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test is a fresh run of the app: static state as at a new start, its own PlayerPrefs file.</summary>
public abstract class AppTest : IDisposable
{
	protected static string prefs = Path.GetTempFileName();

	protected AppTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Restart();
	}

	/// <summary>Static state back to a new process's: each field to its default, then each static constructor run again
	/// (through its address: a reflected call does not run it twice).</summary>
	protected static unsafe void Restart()
	{
		foreach (Type t in new[] { typeof(TouchControl), typeof(GameObject), typeof(Device) }.SelectMany(t => t.Assembly.GetTypes())
			.Concat(new[] { typeof(SA_Singleton<AndroidInAppPurchaseManager>) }).Where(t => !t.ContainsGenericParameters && !t.Name.StartsWith("<")))
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer != null) ((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())();
		}
	}

	public void Dispose()
	{
		Assert.Empty(Engine.errors);
		File.Delete(prefs);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static string Line(string language, int n) { return File.ReadAllLines("Resources/InAppInfo_" + language + ".txt")[n]; }
	protected static Vector3 At(string name) { return Find(name).transform.position; }
	protected static string Output(Action act)
	{
		TextWriter was = Console.Out, log = new StringWriter();
		Console.SetOut(log);
		try { act(); } finally { Console.SetOut(was); }
		return log.ToString();
	}
	protected static T Get<T>(string name) where T : class { return Device.Find(name).GetComponent<T>(); }
	protected static string Sprite(string name) { return Get<UISprite>(name).spriteName; }
}

public class StartTests : AppTest
{
	[Fact]
	public void LevelZeroLoadsTheOtherLevelsAndShowsTheScreenSize()
	{
		Device.Start(540, 960);
		Assert.Equal("540", Get<UILabel>("WidthLabel").text);
		Assert.Equal("960", Get<UILabel>("HeightLabel").text);
		Assert.NotNull(Find("UI/RightMenu/KyungRackBtn14"));
		Assert.NotNull(Find("model/Collider_KyungHyul/R_LU_1"));
	}
}
