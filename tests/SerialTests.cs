/*
 * Drives serial work against the simulated chip. Reading chip info must fill the chip info window
 * with what the chip reports. An upload must raise the progress bar to its maximum, leave the
 * flash file equal to form.memory block by block, and turn on high speed. Choosing the chip's port
 * in the list must be saved to the settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using STC89C5xProgrammer;
using Xunit;

public class SerialTests
{
    static void ReadChipInfo(Form1 form)
    {
        Ui.Find<Button>(form, "readChipInfoButton").PerformClick();
        Label instructions = Ui.Find<Label>(form, "instructionsLabel");
        // The exchange counts as finished once the instructions label is hidden; messages are
        // pumped meanwhile so the form can handle the chip's replies.
        Ui.PumpUntil(() => !instructions.Visible);
    }

    [Fact]
    public void ReadChipInfoShowsTheChip()
    {
        using (new Chip("--magic F002 --mhz 11.0592 --bsl 4443 --options FF"))
        {
            var form = Ui.Open(Chip.Port, "");
            ReadChipInfo(form);

            Assert.Equal("STC89C52RC/LE52R", Ui.Find<TextBox>(form.ciForm, "chipTypeText").Text);
            // Formatted with the current culture to one decimal place, 11.0592 becomes 11.1 or
            // 11,1, matching either decimal separator.
            Assert.Equal((11.0592).ToString("F1"), Ui.Find<TextBox>(form.ciForm, "MHzText").Text);
            Assert.Equal("4.4C", Ui.Find<TextBox>(form.ciForm, "bootLoaderText").Text);
            Assert.False(Ui.Find<CheckBox>(form.ciForm, "highSpeedCheck").Checked);
        }
    }

    [Fact]
    public void UploadWritesEveryBlockAndSetsHighSpeed()
    {
        string hex = Path.GetTempFileName() + ".hex";
        File.WriteAllText(hex, HexFileTests.Valid);
        string flash = Path.GetTempFileName();
        // The simulator is given a file whose bytes the test later compares with form.memory.
        using (new Chip("--options FF --flash " + flash))
        {
            var form = Ui.Open(Chip.Port, hex, highSpeed: true);
            Button upload = Ui.Find<Button>(form, "uploadButton");
            ProgressBar progress = Ui.Find<ProgressBar>(form, "progressBar1");
            upload.PerformClick();
            // Progress is sampled at every pump and the highest value kept, because only the peak
            // matters once the upload button reappears to mark the end.
            int most = 0;
            Ui.PumpUntil(() => { most = Math.Max(most, progress.Value); return upload.Visible; });

            Assert.Equal(progress.Maximum, most);
            byte[] written = File.ReadAllBytes(flash);
            // Compares each 128-byte block separately, so a failure points at the block that
            // differs.
            for (int address = 0; address < form.memory.Length; address += 128)
                Assert.Equal(form.memory.Skip(address).Take(128), written.Skip(address).Take(128));

            // Reading chip info after the upload checks that high speed was set on the chip, and
            // that the clock still reads 11.0592 MHz although no --mhz argument was given.
            ReadChipInfo(form);
            Assert.True(Ui.Find<CheckBox>(form.ciForm, "highSpeedCheck").Checked);
            Assert.Equal((11.0592).ToString("F1"), Ui.Find<TextBox>(form.ciForm, "MHzText").Text);
        }
    }

    [Fact]
    public void ChosenPortIsSaved()
    {
        using (new Chip())
        {
            var form = Ui.Open("", "");
            ComboBox ports = Ui.Find<ComboBox>(form, "comPortComboBox");
            // The chip's link exists at this point, so its path is in the list; choosing it is
            // expected to save it at once.
            ports.SelectedIndex = ports.FindStringExact(Chip.Port);
            STC89C5xProgrammer.Properties.Settings.Default.Reload();
            Assert.Equal(Chip.Port, STC89C5xProgrammer.Properties.Settings.Default.comPort);
        }
    }
}
