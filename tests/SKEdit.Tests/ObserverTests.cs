/*
 * Checks that RemoveObserver drops every registration of one observer and none of another's, so
 * MarkChange reaches only the kept counter.
 */
using ObserverPattern;
using Xunit;

namespace SKEdit.Tests
{
	public class ObserverTests
	{
		class Counter : Observer
		{
			public int Updates;
			public void Update(object sender) { Updates++; }
		}

		[Fact]
		public void RemoveObserverDropsEveryHandlerOfThatObserverOnly()
		{
			Level level = new Level();
			Counter removed = new Counter(), kept = new Counter();
			level.AddObserver(removed);
			// Added twice, so removing a single entry would still count an update.
			level.AddObserver(removed);
			level.AddObserver(kept);
			level.RemoveObserver(removed);
			level.MarkChange();
			Assert.Equal(0, removed.Updates);
			Assert.Equal(1, kept.Updates);
			Assert.Equal(1, level.GetObserverCount());
		}
	}
}
