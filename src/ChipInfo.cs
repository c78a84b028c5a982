/*
 * Shows a chip's identity, clock, bootloader version and option flags in a read-only form. The
 * caller sets the four public properties and then calls update, which turns them into text and
 * checkbox states. clear blanks every field again. All control writes go through
 * Utils.SetControlPropertyValue by property name. Closing the window only hides it, so one
 * instance can be filled and shown again.
 */
using System.Drawing;
using System.Windows.Forms;

namespace STC89C5xProgrammer
{
  public partial class ChipInfo : Form
  {
    /// <summary>
    /// Owner form; read once in the constructor to reuse its icon.
    /// </summary>
    private Form1 parent;
    public int magic { get; set; }  //chip magic id
    public double crystalMHz { get; set; }  //approximate crystal MHz
    public int bslVersion { get; set; }  //bootloader version number
    public byte optionsByte { get; set; }  //options setting byte

    /// <summary>
    /// parentForm must be non-null, since its Icon is read right after the controls are built.
    /// </summary>
    public ChipInfo(Form1 parentForm)
    {
      InitializeComponent();
      this.parent = parentForm;
      this.Icon = parent.Icon;
    }

    /// <summary>
    /// Resets the same ten controls that update fills: text to empty and every option box to
    /// unchecked.
    /// </summary>
    public void clear()
    {
      Utils.SetControlPropertyValue(this.chipTypeText, "Text", "");
      Utils.SetControlPropertyValue(this.MHzText, "Text", "");
      Utils.SetControlPropertyValue(this.bootLoaderText, "Text", "");
      Utils.SetControlPropertyValue(this.highSpeedCheck, "Checked", false);
      Utils.SetControlPropertyValue(this.bslPinCheck, "Checked", false);
      Utils.SetControlPropertyValue(this.eepromCheck, "Checked", false);
      Utils.SetControlPropertyValue(this.highGainCheck, "Checked", false);
      Utils.SetControlPropertyValue(this.aleCheck, "Checked", false);
      Utils.SetControlPropertyValue(this.xramCheck, "Checked", false);
      Utils.SetControlPropertyValue(this.watchdogCheck, "Checked", false);
    }

    public void update()
    {
      // Fallback for ids not in the table, e.g. magic 0xF003 gives "Unknown type id: F003"; any
      // matching case below overwrites it.
      string identString = "Unknown type id: " + magic.ToString("X4");
      switch (magic)
      {
        case 0xF001: identString = "STC89C51RC/LE51R"; break;
        case 0xF002: identString = "STC89C52RC/LE52R"; break;
        case 0xF004: identString = "STC89C53RC/LE53R"; break;
        case 0xF006: identString = "STC89C06RC/LE06R"; break;
        case 0xF007: identString = "STC89C07RC/LE07R"; break;
        case 0xF00A: identString = "STC89C10RC/LE10R"; break;
        case 0xF00C: identString = "STC89C12RC/LE12R"; break;
        case 0xF050: identString = "STC89C51"; break;
        case 0xF051: identString = "STC89C52"; break;
        case 0xF052: identString = "STC89C53"; break;
        case 0xF053: identString = "STC89C14"; break;
        case 0xF060: identString = "STC89LE51"; break;
        case 0xF061: identString = "STC89LE52"; break;
        case 0xF062: identString = "STC89LE53"; break;
        case 0xF063: identString = "STC89LE14"; break;
        case 0xF101: identString = "STC89C51RD+/LE51"; break;
        case 0xF102: identString = "STC89C52RD+/LE52"; break;
        case 0xF104: identString = "STC89C54RD+/LE54"; break;
        case 0xF105: identString = "STC89C55RD+/LE55"; break;
        case 0xF108: identString = "STC89C58RD+/LE58"; break;
        case 0xF10A: identString = "STC89C510RD+/LE5"; break;
        case 0xF10C: identString = "STC89C512RD+/LE5"; break;
        case 0xF10D: identString = "STC89C513RD+/LE5"; break;
        case 0xF10E: identString = "STC89C514RD+/LE5"; break;
        case 0xF110: identString = "STC89C516RD+/LE5"; break;
        case 0xF1A0: identString = "STC89C54"; break;
        case 0xF1A1: identString = "STC89C58"; break;
        case 0xF1A2: identString = "STC89C510"; break;
        case 0xF1A3: identString = "STC89C512"; break;
        case 0xF1A4: identString = "STC89C514"; break;
        case 0xF1A5: identString = "STC89C516"; break;
        case 0xF1B0: identString = "STC89LE54"; break;
        case 0xF1B1: identString = "STC89LE58"; break;
        case 0xF1B2: identString = "STC89LE510"; break;
        case 0xF1B3: identString = "STC89LE512"; break;
        case 0xF1B4: identString = "STC89LE514"; break;
        case 0xF1B5: identString = "STC89LE516"; break;
        case 0xFFFF: identString = "STC89C516RD/LV551"; break;
      }

      // Builds major.minor plus a letter: the top nibble and the next nibble as hex digits, then
      // the low byte as a character, e.g. 0x4343 gives "4", ".", "3" and 'C', so "4.3C".
      string versionString = (this.bslVersion >> 12).ToString("X1") + "." + ((this.bslVersion & 0x0F00) >> 8).ToString("X1") + ((char)(this.bslVersion & 0xFF)).ToString();

      Utils.SetControlPropertyValue(this.chipTypeText, "Text", identString);
      // One decimal place, e.g. 11.0592 shows as "11.1".
      Utils.SetControlPropertyValue(this.MHzText, "Text", this.crystalMHz.ToString("F1"));
      Utils.SetControlPropertyValue(this.bootLoaderText, "Text", versionString);

      // Bits 0x01, 0x04, 0x08 and 0x80 count as enabled when clear, while 0x10, 0x20 and 0x40
      // count as enabled when set; bit 0x02 is not shown. For example 0xF6 checks double speed,
      // eeprom erase, high gain, ALE and XRAM, and leaves BSL pin and watchdog unchecked.
      Utils.SetControlPropertyValue(this.highSpeedCheck, "Checked", ((this.optionsByte & 0x01) == 0x00));
      Utils.SetControlPropertyValue(this.bslPinCheck, "Checked", ((this.optionsByte & 0x04) == 0x00));
      Utils.SetControlPropertyValue(this.eepromCheck, "Checked", ((this.optionsByte & 0x08) == 0x00));
      Utils.SetControlPropertyValue(this.highGainCheck, "Checked", ((this.optionsByte & 0x10) == 0x10));
      Utils.SetControlPropertyValue(this.aleCheck, "Checked", ((this.optionsByte & 0x20) == 0x20));
      Utils.SetControlPropertyValue(this.xramCheck, "Checked", ((this.optionsByte & 0x40) == 0x40));
      Utils.SetControlPropertyValue(this.watchdogCheck, "Checked", ((this.optionsByte & 0x80) == 0x00));
    }

    //hide instead of closing the child form when its closed
    private void ChipInfo_FormClosing(object sender, FormClosingEventArgs e)
    {
      this.Hide();
      // Cancelling stops the close from disposing the form, so its controls stay valid for later
      // clear and update calls.
      e.Cancel = true;
    }
  }
}
