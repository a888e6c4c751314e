/*
 * Checks how Ath.ObjLabel names a data item from its LABEL entries or, failing those, from TYPE, D
 * and T.
 */
using Cpl_Net;
using LanlaVo;
using Xunit;

namespace NetCommands.Tests
{
	public class AthTests
	{
		[Fact]
		public void ObjLabelTakesTheLabelOfTheFirstCountryElseTypeAndDimensions()
		{
			var gen = new DataItem();
			gen.set("LABEL", "DE\\Rohr 60|EN\\Pipe 60");
			// Without a country the first entry, DE, is expected.
			Assert.Equal("Rohr 60", Ath.ObjLabel(gen));
			Assert.Equal("Pipe 60", Ath.ObjLabel(gen, "EN"));

			gen = new DataItem();
			gen.set("TYPE", "PIPE");
			gen.set("D", 60.3);
			gen.set("T", 4);
			Assert.Equal("PIPE 60.3x4", Ath.ObjLabel(gen));
		}
	}
}
