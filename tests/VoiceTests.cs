using System.IO;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.Sound;
using Xunit;

namespace FenteNor.Tests
{
    public class VoiceTests
    {
        [Fact]
        public void VoiceFolderWithOneFileIsListed()
        {
            string root = Path.Combine(Path.GetTempPath(), "tests56_card_" + Path.GetRandomFileName());
            Directory.CreateDirectory(root);
            File.WriteAllBytes(Path.Combine(root, "Voice.de-DE.resources"), new byte[0]);
            File.WriteAllText(Path.Combine(root, "notes.txt"), "not a voice");
            ConstantsNT.CARD_ROOT_DIRECTORY = root;
            try
            {
                SoundWrapperNT.Instance.Initialize();

                Assert.Equal(1u, SoundWrapperNT.Instance.GetVoiceFilesNum());
                Assert.Equal("de-DE", SoundWrapperNT.Instance.GetVoiceFile(0).CultureID);
                Assert.Same(SoundWrapperNT.Instance.GetVoiceFile(0), SoundWrapperNT.Instance.FindVoiceFile("Voice.de-DE.resources"));
            }
            finally
            {
                ConstantsNT.CARD_ROOT_DIRECTORY = string.Empty;
                SoundWrapperNT.Instance.Initialize();
                Directory.Delete(root, true);
            }
        }
    }
}
