using ZenriTix.OBTATIX.FenteNor;
using Xunit;

namespace FenteNor.Tests
{
    public class ConstantsTests
    {
        [Fact]
        public void ChartsFolderDefaultsToTheCardRootOfTheProgram()
        {
            string root = ConstantsNT.CARD_ROOT_DIRECTORY;
            Assert.StartsWith(root, ConstantsNT.APPLICATION_DIRECTORY);
            Assert.Equal(root + System.IO.Path.DirectorySeparatorChar + "CHARTS" + System.IO.Path.DirectorySeparatorChar, ConstantsNT.CHARTS_PATH);
        }
    }
}
