using System.IO;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.Storage;
using Xunit;

namespace FenteNor.Tests
{
    public class SettingsStorageTests
    {
        [Fact]
        public void SimulationSettingSurvivesSaveAndFreshLoad()
        {
            string file = Path.Combine(Path.GetTempPath(), "tests56_userdata_" + Path.GetRandomFileName() + ".xml");
            ApplicationSettingsNT settings = ApplicationSettingsNT.Instance;
            StorageNT.Instance.FileName = file;
            try
            {
                // What CommonSettingsDialogNT's simulation speed page applies before its OK button saves.
                settings.AssignSimulationParamaters(true, 77, false);
                StorageNT.Instance.SaveUserData();

                settings.ResetToDefaultOptions();
                Assert.Equal(ApplicationSettingsNT.SIMULATION_SPEED_DEFAULT, settings.SimulationSpeedOnRoute);

                Assert.True(StorageNT.Instance.LoadUserData());
                Assert.Equal(77, settings.SimulationSpeedOnRoute);
                Assert.True(settings.SimulationEnabled);
                Assert.False(settings.SimulationSlowDownOnTurns);
            }
            finally
            {
                settings.ResetToDefaultOptions();
                StorageNT.Instance.FileName = null;
                File.Delete(file);
            }
        }
    }
}
