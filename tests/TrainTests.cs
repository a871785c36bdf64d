/*
 * Runs the start program on semicolon-separated commands and checks the state line it prints after
 * each one, for headlights, brakes, stops, crashes, the horn crossing and the camera. A wait of t
 * seconds is t×10 frames of 0.1 s.
 */
using System.IO;
using Xunit;

public class TrainTests{

	// Line i of what the start prints holds seen [i].
	static void Sees(string commands, params string[] seen){
		var output = new StringWriter ();
		Program.Run (new StringReader (commands.Replace (';', '\n')), output);
		var lines = output.ToString ().Split ('\n');
		for (var i = 0; i < seen.Length; i++)
			Assert.Contains (seen [i], lines [i]);
	}

	[Fact]
	public void HeadLightsSwitch(){
		Sees ("wait 0;HeadLights;HeadLights", "headlight=False", "headlight=True", "headlight=False");
	}

	[Fact]
	public void BrakeStopsAfterATenthOfASecond(){
		Sees ("BrakePress;wait 0.1;wait 0.1", "stopTrain=False", "stopTrain=False", "stopTrain=True");
	}

	[Fact]
	public void StationStop(){
		Sees ("enter trainstop;BrakePress;wait 0.2;enter stophere;wait 6.9;wait 0.2;exit", "hand=True", "", "", "stopitHere=True hand=False", "stopTrain=True", "stopTrain=False stopitHere=False", "level=train");
	}

	[Fact]
	public void MissedStopEndsLevel(){
		Sees ("enter stophere;exit", "stopTrain=False stopitHere=False", "level=endSCene");
	}

	[Fact]
	public void ThirdStopCompletesLevel(){
		Sees ("BrakePress;wait 0.2;enter stophere;enter stophere;enter stophere;wait 3.9;wait 0.2", "", "", "", "busstops=False,True", "busstops=True,False level=train", "level=train", "level=endSCene");
	}

	[Fact]
	public void CrashEndsLevel(){
		Sees ("hit car", "level=endSCene");
		// A second run in one fact works because Run loads "train" again, resetting the level name
		// and the frame loop.
		Sees ("enter stag", "level=endSCene");
	}

	[Fact]
	public void HornClosesCrossing(){
		Sees ("enter hornzone;wait 0.1;Horn;wait 0.1;up;wait 29.8;wait 0.3;enter hornzonedeer;Horn;wait 0.1", "", "hornT=False hornTdeer=False close=False", "", "hornT=True hornTdeer=False close=True", "", "close=True", "close=False open=True", "", "", "hornTdeer=True");
	}

	[Fact]
	public void CameraSwitches(){
		// The camera moves only in a frame's LateUpdate, so the new point shows on the line after
		// each wait.
		Sees ("SwitchCamera;wait 0.1;SwitchCamera;wait 0.1;SwitchCamera;wait 0.1", "", "camera=<1, 1, 1>", "", "camera=<2, 2, 2>", "", "camera=<0, 0, 0>");
	}
}
