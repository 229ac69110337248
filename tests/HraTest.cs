using Xunit;

public class HraTest
{
	[Fact]
	public void PlayVedeDoPrvnihoLeveluAVychodZvysiSkore()
	{
		using (Hra hra = new Hra())
		{
			hra.Hraj("click MenuSystem.Play\nwait 0.5");
			Assert.Equal("1", Hra.Text("levelLabel"));
			Assert.StartsWith("0\n", Hra.Text("scoreIngameLabel"));
			string vypis = hra.Hraj("axis Horizontal 1\nwait 5");
			Assert.Contains("scene: Level 2", vypis);
			Assert.Equal("2", Hra.Text("levelLabel"));
			Assert.True(Hra.System.score > 5);
		}
	}
}
