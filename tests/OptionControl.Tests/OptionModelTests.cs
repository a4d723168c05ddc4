/*
 * Checks OptionModel against a small Option.ini written to disk. Loading fills string properties
 * from known keys and keeps the raw text. A Resolution of the form width*height sets the viewport,
 * and saving rewrites only the changed values. Each test writes its file before creating the
 * model, because the model reads from a folder.
 */
using System;
using System.IO;
using UpdaterWPF.Options;
using Xunit;

namespace UpdaterWPF.Options.Tests
{
    public class OptionModelTests
    {
        /// <summary>
        /// Uses CRLF line ends and two sections. The equality checks below compare against this
        /// exact text, so editing it changes every expected result.
        /// </summary>
        private const string Ini = "[Video]\r\nGamePlayViewportX=1024\r\nGamePlayViewportY=768\r\nRefreshRate=60\r\nAntiAliasing=0\r\n[Game]\r\nLanguage=en\r\nPartyLooting=1\r\n";

        private static string WriteIni(string folder)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Option.ini"), Ini);
            return folder;
        }

        [Fact]
        public void GetOptionDataFillsTheFieldsOfKnownKeys()
        {
            var model = new OptionModel();
            model.GetOptionData(WriteIni(Directory.CreateTempSubdirectory().FullName));

            Assert.Equal(Ini, model.Text);
            Assert.Equal("1024", model.GamePlayViewportX);
            Assert.Equal("768", model.GamePlayViewportY);
            Assert.Equal("60", model.RefreshRate);
            Assert.Equal("0", model.AntiAliasing);
            Assert.Equal("1", model.PartyLooting);
            // StartupFullScreen has no key in the ini, so a missing key yields an empty string,
            // not null.
            Assert.Equal(string.Empty, model.StartupFullScreen);
        }

        [Fact]
        public void GetViewPortsSetsTheViewportOnlyFromAMatchingResolution()
        {
            var model = new OptionModel { GamePlayViewportX = "1024", GamePlayViewportY = "768" };
            model.GetViewPorts();
            Assert.Equal("1024", model.GamePlayViewportX);
            Assert.Equal("768", model.GamePlayViewportY);

            // The trailing space is part of the input, yet the expected Y value is 1080 without
            // it.
            model.Resolution = "1920*1080 ";
            model.GetViewPorts();
            Assert.Equal("1920", model.GamePlayViewportX);
            Assert.Equal("1080", model.GamePlayViewportY);
        }

        [Fact]
        public void UpdateFieldValueRewritesOnlyTheChangedValues()
        {
            // Writes into the system folder beside the test binary, the same place the example
            // program uses, instead of a temporary folder.
            var folder = WriteIni(Path.Combine(AppContext.BaseDirectory, "system"));
            var model = new OptionModel();
            model.GetOptionData(folder);
            model.Resolution = "1920*1080 ";
            model.RefreshRate = "75Hz";
            model.AntiAliasing = "4";
            model.UpdateFieldValue();

            // 75Hz must be saved as 75, while the Language and PartyLooting lines stay untouched.
            var expected = Ini.Replace("=1024", "=1920").Replace("=768", "=1080").Replace("=60", "=75").Replace("AntiAliasing=0", "AntiAliasing=4");
            Assert.Equal(expected, File.ReadAllText(Path.Combine(folder, "Option.ini")));
        }
    }
}
