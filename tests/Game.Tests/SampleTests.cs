using GameStart;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class SampleTests
	{
		[Fact]
		public void ButtonTestClickQuits()
		{
			Play.Start("ButtonTest");
			Assert.Contains("click: ButtonTest", Play.Do("show"));
			Play.Do("click ButtonTest");
			Assert.True(EngineLoop.quitRequested);
		}
	}
}
