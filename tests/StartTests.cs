/*
 * Drives Program.Main through scripted console commands and checks the captured output for scene 3
 * and a final wave-completion line.
 */
using System;
using System.IO;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void ReadmeSessionClearsTheFirstWave()
	{
		var output = new StringWriter();
		// Saved so the finally block restores the real console streams even when Main throws.
		var (input, console) = (Console.In, Console.Out);
		Console.SetIn(new StringReader("tap PlayBtn\ntap Level1\nwait 0.2\ntap TapToStart\npress FireBtn\nwait 10\nrelease FireBtn\nquit\n"));
		Console.SetOut(output);
		try { Program.Main(); }
		finally { Console.SetIn(input); Console.SetOut(console); }
		string shown = output.ToString();
		Assert.Contains("scene 3", shown);
		Assert.EndsWith("WaveText: Wave 1 Completed" + Environment.NewLine, shown);
	}
}
