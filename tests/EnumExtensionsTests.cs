/*
 * Checks that enum display names come from the Title attribute, that AdditionalTitle supplies the
 * second name, and that GetEnumOriginalName returns the declared member name.
 */
using Sytemex.V1.Utils;
using Xunit;

namespace Sytemex.V1.Tests
{
    public class EnumExtensionsTests
    {
        private enum Menu
        {
            [Title("Burn a disc", AdditionalTitle = "Data")]
            Burn,
            Copy
        }

        [Fact]
        public void EnumNamesComeFromTheirTitles()
        {
            Assert.Equal("Burn a disc", Menu.Burn.GetEnumName());
            Assert.Equal("Data", Menu.Burn.GetAdditionalEnumName());
            Assert.Equal("Burn", Menu.Burn.GetEnumOriginalName());
            Assert.Equal("Copy", Menu.Copy.GetEnumName());
            // Copy has no Title, so both lookups are expected to fall back to the member's own
            // name.
            Assert.Equal("Copy", Menu.Copy.GetAdditionalEnumName());
        }
    }
}
