/*
 * Checks how the main window loads the hex file named in the saved settings. A valid file fills
 * form.memory and the file view, shows the upload button, and picks up edits on reload. Each kind
 * of broken record, or a wrong extension, raises its own message box and hides the upload
 * controls. A saved path in a missing folder opens with nothing loaded, and the high-speed
 * checkbox persists its state.
 */
using STC89C5xProgrammer;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class HexFileTests
{
    /// <summary>
    /// Three Intel HEX records: four bytes at address 0, two bytes at 0x0180, and the end-of-file
    /// record. SerialTests uploads it too.
    /// </summary>
    internal const string Valid = ":0400000002003012B8\n:02018000ABCD05\n:00000001FF\n";

    [Fact]
    public void LoadsHexFileIntoMemoryAndReloadsIt()
    {
        // GetTempFileName creates an empty file; adding an extension gives a new path, and that
        // extension decides whether the form accepts the file.
        string path = Path.GetTempFileName() + ".hex";
        File.WriteAllText(path, Valid);
        using (new Chip())
        {
            var form = Ui.Open(Chip.Port, path);

            // The highest byte written is at 0x181, yet the form is expected to hold 512 bytes,
            // zero wherever no record wrote.
            Assert.Equal(512, form.memory.Length);
            Assert.Equal(new byte[] { 0x02, 0x00, 0x30, 0x12 }, form.memory.Take(4));
            Assert.Equal(new byte[] { 0xAB, 0xCD }, form.memory.Skip(0x180).Take(2));
            Assert.True(form.memory.Skip(4).Take(0x17C).All(b => b == 0));
            Assert.True(form.memory.Skip(0x182).All(b => b == 0));
            Assert.Equal(Valid, Ui.Find<TextBox>(form, "fileContentsText").Text.Replace("\r\n", "\n"));
            Assert.True(Ui.Find<Button>(form, "uploadButton").Visible);

            // Raising the data byte 0xCD to 0xCE lowers the checksum from 0x05 to 0x04, so the
            // record still sums to zero modulo 256 and only the data changes.
            File.WriteAllText(path, Valid.Replace(":02018000ABCD05", ":02018000ABCE04"));
            Ui.Find<Button>(form, "reloadFileButton").PerformClick();
            Assert.Equal(0xCE, form.memory[0x181]);
        }
    }

    [Theory]
    [InlineData(".hex", ":02018000ABCD06", "Line 2 of file has bad checksum")]
    [InlineData(".hex", ":0201", "Line 2 of file is too short")]
    [InlineData(".hex", "02018000ABCD05", "Line 2 of file does not start with a colon")]
    [InlineData(".hex", ":02018000abcd05", "Line 2 of file contains non-hex character(s)")]
    [InlineData(".hex", ":03018000ABCD04", "Line 2 of file is wrong length for byte count")]
    [InlineData(".hex", ":020000040000FA", "Line 2 of file has record type 4")]
    [InlineData(".txt", ":02018000ABCD05", "Please choose a hex file (extension .hex)")]
    public void RefusesBrokenFileWithMessageAndHidesUpload(string extension, string line2, string message)
    {
        string path = Path.GetTempFileName() + extension;
        File.WriteAllText(path, ":0400000002003012B8\n" + line2 + "\n:00000001FF\n");
        using (new Chip())
        {
            Form1 form = null;
            // The message box appears while Ui.Open shows the form, so form can only be captured
            // from inside the action.
            Assert.Equal(message, Ui.CloseMessageBox(() => form = Ui.Open(Chip.Port, path)));
            Assert.False(Ui.Find<Button>(form, "uploadButton").Visible);
            Assert.False(Ui.Find<CheckBox>(form, "highSpeedCheckBox").Visible);
        }
    }

    [Fact]
    public void SavedFileInRemovedFolderOpensEmpty()
    {
        // The folder is never created, so the saved file cannot exist.
        var form = Ui.Open("", Path.Combine(Path.GetTempPath(), "removed-folder", "prog.hex"));
        Assert.Equal("", Ui.Find<TextBox>(form, "fileContentsText").Text);
        Assert.False(Ui.Find<Button>(form, "uploadButton").Visible);
        Ui.CloseAll();
    }

    [Fact]
    public void HighSpeedChoiceIsSaved()
    {
        var form = Ui.Open("", "");
        Ui.Find<CheckBox>(form, "highSpeedCheckBox").Checked = true;
        // Reload drops the in-memory values and rereads the stored ones, so this passes only if
        // ticking the box saved the settings.
        STC89C5xProgrammer.Properties.Settings.Default.Reload();
        Assert.True(STC89C5xProgrammer.Properties.Settings.Default.highSpeed);
        Ui.CloseAll();
    }
}
