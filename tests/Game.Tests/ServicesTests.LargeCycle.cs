/*
 * Moves useTime back to test regeneration on the shared singleton: with restoreTime 60 and point
 * 1, 150 seconds add two whole periods, giving 3, and 1000 seconds stop at maxPoint 5.
 */
using System;
using Xunit;

public partial class ServicesTests
{
	[Fact]
	public void SkillPointPoolRegeneratesOverTimeUpToItsMaximum()
	{
		SkillPointPool pool = SkillPointPool.GetInstance();
		SkillPointPool.maxPoint = 5;
		pool.restoreTime = 60;
		// Spending from a full pool starts a whole period.
		pool.UseSkillPoint(1, 0);
		Assert.Equal(1, pool.point);
		Assert.False(pool.Empty());
		pool.useTime = DateTime.Now.AddSeconds(-150);
		Assert.Equal(3, pool.point);
		pool.useTime = DateTime.Now.AddSeconds(-1000);
		Assert.Equal(5, pool.point);
		Assert.True(pool.Full());
	}
}
