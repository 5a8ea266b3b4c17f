/*
 * Checks that install info saved by LocalData survives PlayerLoop.Reset, using a fresh random work
 * folder for each run.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LocalDataTests
{
	[Fact]
	public void InstallInfoOutlivesARestartOfThePlayer()
	{
		Application.workFolder = Path.Combine(Path.GetTempPath(), "localdata-" + Path.GetRandomFileName());
		LocalData.SetLocalInstallInfo("{\"channel\":\"host\"}");
		PlayerLoop.Reset();
		Assert.Equal("{\"channel\":\"host\"}", LocalData.GetLocalInstallInfo());
	}
}
