/*
 * Tests two Community-edition behaviours: that EditorConfig settings come back unchanged after an
 * XmlSerializer write and read through a temporary file, and that RegisterBrowseForm.ShouldShow
 * turns false once the marker file under the local application data folder is written. Each test
 * puts the file system back in a finally block, and the second one keeps any existing marker text
 * and restores it.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using ObneVel;
using SeldaVex;
using Xunit;
using ZaltaLix;
using おこ助Community;

namespace Tests
{
    /// <summary>
    /// xUnit creates one ObneVelLayout for this class and shares it between both tests.
    /// </summary>
    public class CommunityTests : IClassFixture<ObneVelLayout>
    {
        // J10 / start-up: the Community settings are written on close and read at start-up through
        // XmlSerializer(EditorConfig) (Editor MainForm_Closing and constructor).
        [Fact]
        public void CommunitySettingsRoundTripThroughTheSettingsFile()
        {
            var config = new EditorConfig(EnumEdition.OkosukeCommunity);
            config.IsAutoBackupEnabled = false;
            string fileName = Path.GetTempFileName();
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                {
                    new XmlSerializer(typeof(EditorConfig)).Serialize(fs, config);
                }
                EditorConfig loaded;
                using (FileStream fs = new FileStream(fileName, FileMode.Open))
                {
                    loaded = (EditorConfig)new XmlSerializer(typeof(EditorConfig)).Deserialize(fs);
                }

                Assert.False(loaded.IsAutoBackupEnabled);
                // Neither value is set by the test, so both come from EditorConfig's own
                // initialisation and must survive the file.
                Assert.Equal("Backup.oxc", loaded.BackupFileName);
                Assert.Equal(TimeCode.DeciSeconds, loaded.TimeCode);
                Assert.Equal(config.MoveUpSpan.Frames, loaded.MoveUpSpan.Frames);
                Assert.Equal(config.SubFontFamily, loaded.SubFontFamily);
            }
            finally
            {
                File.Delete(fileName);
            }
        }

        // J71: the prompt is shown until the user has confirmed it once.
        [Fact]
        public void RegistrationPromptIsShownUntilTheMarkerIsWritten()
        {
            string marker = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MASC", "community.registered");
            string kept = File.Exists(marker) ? File.ReadAllText(marker) : null;
            try
            {
                // This puts the test in the unregistered state whatever an earlier run left.
                File.Delete(marker);
                Assert.True(RegisterBrowseForm.ShouldShow);
                RegisterBrowseForm.WriteRegisteredFile();
                Assert.False(RegisterBrowseForm.ShouldShow);
            }
            finally
            {
                if (kept == null) File.Delete(marker); else File.WriteAllText(marker, kept);
            }
        }
    }
}
