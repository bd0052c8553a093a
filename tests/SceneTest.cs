using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine's state is static: each test starts from an empty scene, new folders and no sign-in.
public abstract class SceneTest : IDisposable
{
	List<string> folders = new List<string>();

	protected SceneTest()
	{
		Engine.Reset();
		FB.Logout();
		PlayerPrefs.path = Path.Combine(Folder(), "prefs.json");
		Application.temporaryCachePath = Folder();
		Application.streamingAssetsPath = Folder();
	}

	public void Dispose()
	{
		folders.ForEach(folder => Directory.Delete(folder, true));
	}

	protected string Folder()
	{
		folders.Add(Directory.CreateTempSubdirectory("slots-").FullName);
		return folders[folders.Count - 1];
	}

	protected string Folder(string file, string text)
	{
		string folder = Folder();
		File.WriteAllText(Path.Combine(folder, file), text);
		return folder;
	}

	protected static GameServer Server(string domain)
	{
		GameServer server = new GameObject("GameServer", typeof(GameServer)).GetComponent<GameServer>();
		server.domain = domain;
		return server;
	}

	// Runs the action and returns what it printed to standard output and error.
	protected static string Printed(Action action)
	{
		StringWriter writer = new StringWriter();
		TextWriter output = Console.Out, error = Console.Error;
		Console.SetOut(TextWriter.Synchronized(writer));
		Console.SetError(TextWriter.Synchronized(writer));
		try { action(); }
		finally { Console.SetOut(output); Console.SetError(error); }
		return writer.ToString();
	}
}
