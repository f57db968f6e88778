using System;
using System.IO;
using UnityEngine;
using Xunit;

// PlayerPrefs and the scene's objects are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh install: no prefs, no level asked for.
public abstract class Fresh : IDisposable
{
	protected readonly StringWriter console = new StringWriter();
	readonly TextWriter before = Console.Out;

	protected Fresh()
	{
		PlayerPrefs.DeleteAll();
		Application.loadedLevelName = null;
		MainMenuBttn_Click.billingmessage = null;
		Time.deltaTime = 0.1f;
		Console.SetOut(console);
	}

	public void Dispose()
	{
		Console.SetOut(before);
	}
}
