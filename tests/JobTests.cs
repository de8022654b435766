using Xunit;

// One test a job of ../shared/JOBS.md, played through the example.
public class JobTests
{
	[Fact]
	public void StartUpShowsTheLogoThenTheHud ()
	{
		using Game game = new Game ();
		Assert.Matches ("^1.495[0-9]* 0.996[0-9]*\nlogo\n", game.Send ("wait 1"));
		Assert.StartsWith ("Score 0 | Best score 0 | [Start]", game.Send ("wait 2.5"));
	}
}
