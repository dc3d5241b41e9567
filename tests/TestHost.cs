using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the host on a fresh saved-progress file and runs its typed commands.
public class TestHost : IDisposable
{
	// prefsJson: a hand-written saved-progress file to start from.
	public TestHost(string prefsJson = null)
	{
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "battle3d-test-" + Guid.NewGuid().ToString("N") + ".json");
		if (prefsJson != null) File.WriteAllText(PlayerPrefs.FilePath, prefsJson);
		Host.Start();
	}

	// Starts the host again on the same file, read afresh as a new program would.
	public void Restart()
	{
		string path = PlayerPrefs.FilePath;
		PlayerPrefs.FilePath = path + ".none";
		PlayerPrefs.HasKey("");
		PlayerPrefs.FilePath = path;
		Host.Start();
	}

	// What Host.Execute printed for these commands.
	public string Run(params string[] commands)
	{
		var output = new StringWriter();
		foreach (string command in commands)
			Host.Execute(command, output);
		return output.ToString();
	}

	public void Dispose()
	{
		File.Delete(PlayerPrefs.FilePath);
	}
}
