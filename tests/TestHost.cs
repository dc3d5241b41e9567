using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the host on a fresh saved-progress file and runs its typed commands.
public class TestHost : IDisposable
{
	public TestHost()
	{
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "battle3d-test-" + Guid.NewGuid().ToString("N") + ".json");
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
