/*
 * Checks the rules the radio jobs rest on without any radio: how the Basic and Gain records pack
 * into bytes and refuse values, how text and dates convert, how list and numeric controls are
 * filled, and how MainForm lays its records out in a 128 KiB image. Bytes marshals a record with
 * RadioHelper.StructureToBytes at its marshalled size, so each check sees the bytes as they would
 * be sent.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using ComboBoxes;
using Device.Core;
using Gain.Settings;
using Xunit;

namespace PublicRadio.Tests
{
    /// <summary>The rules that the jobs rest on: the records' bytes and the conversions.</summary>
    public class RulesTests
    {
        static byte[] Bytes(object record)
        {
            return RadioHelper.StructureToBytes(record, Marshal.SizeOf(record.GetType()));
        }

        [Fact]
        public void BasicPacksItsSwitchesIntoBitsAndIgnoresValuesOutOfRange()
        {
            Basic basic = new Basic();
            basic.Gps = true;
            basic.TxDisable = true;
            basic.VoicePrompt = 1;
            basic.ScreenOffMode = 1;
            basic.Brightness = 3;
            basic.RadioTone = 2;
            basic.TimbreType = 1;
            byte[] bytes = Bytes(basic);
            Assert.Equal(0x93, bytes[5]);
            Assert.Equal(0xE1, bytes[6]);

            // Out-of-range values are ignored: Tot keeps 4 after 10, and KyeLockMode and MicGain
            // keep their starting 0.
            basic.Tot = 4;
            basic.Tot = 10;
            basic.KyeLockMode = 2;
            basic.MicGain = 11;
            Assert.Equal(4, basic.Tot);
            Assert.Equal(0, basic.KyeLockMode);
            Assert.Equal(0, basic.MicGain);

            // A stored 3 in the two-bit voice prompt field reads as 1.
            basic.VoicePrompt = 3;
            Assert.Equal(1, basic.VoicePrompt);

            // With ColorScreen false, 5 is out of range for BacklightMode and is dropped.
            RadioHelper.ColorScreen = false;
            basic.BacklightMode = 2;
            basic.BacklightMode = 5;
            Assert.Equal(2, basic.BacklightMode);

            basic.Logo = "中文AB";
            Assert.Equal("中文AB", basic.Logo);
            Assert.Equal(0xFF, Bytes(basic)[8 + 6]);
            basic.PocPlatform = 2;
            Assert.Equal(2, Bytes(basic)[8]);

            // Clearing a field of a 16-bit value leaves the bit above it.
            Assert.Equal(0xFFF0, SG.BitHelper.ClearBit((ushort)0xFFFF, 0, 4));
        }

        [Fact]
        public void GainStepsMapToDecibels()
        {
            Gain gain = new Gain();
            gain.SpkGain = -27.3M;
            gain.MicGain = 0M;
            // -27.3 is not a step, so the setter stores the nearest step, and reading gives back
            // -27.5.
            Assert.Equal(new byte[] { 200, 16 }, Bytes(gain));
            Assert.Equal(-27.5M, gain.SpkGain);
            gain.MicGain = 35.25M;
            Assert.Equal(35.25M, gain.MicGain);
            // 36 is past the top; the setter throws and the old 35.25 stays.
            Assert.Throws<ArgumentOutOfRangeException>(() => gain.MicGain = 36M);
            Assert.Equal(35.25M, gain.MicGain);
            // A positive speaker gain ends in OverflowException rather than the range error.
            Assert.Throws<OverflowException>(() => gain.SpkGain = 1M);
        }

        [Fact]
        public void TextIsGb2312AndDatesAreBcd()
        {
            Assert.Equal(4, RadioHelper.StringToBytes("中文").Length);
            // Decoding stops at the first 0xFF or 0x00, so the bytes after it are ignored.
            Assert.Equal("中", RadioHelper.BytesToString(new byte[] { 0xD6, 0xD0, 0xFF, 0x41 }));
            Assert.Equal("A", RadioHelper.BytesToString(new byte[] { 0x41, 0x00, 0x42 }));

            DateTime date = new DateTime(2024, 5, 6, 7, 8, 0);
            // Each pair of decimal digits takes one byte: 2024 becomes 0x20 0x24, then month, day,
            // hour and minute; no byte holds the seconds.
            byte[] bcd = RadioHelper.DateStringToBcd(date.ToString());
            Assert.Equal(new byte[] { 0x20, 0x24, 0x05, 0x06, 0x07, 0x08 }, bcd);
            Assert.Equal(date.ToString(), RadioHelper.BcdToDateString(bcd));

            // A string that is not a date becomes all 0xFF, which reads back as empty.
            bcd = RadioHelper.DateStringToBcd("not a date");
            Assert.All(bcd, b => Assert.Equal(0xFF, b));
            Assert.Equal("", RadioHelper.BcdToDateString(bcd));
        }

        [Fact]
        public void ListItemSinkSelectsByValue()
        {
            ListItemSink list = new ListItemSink();
            // Items are made from the picked indexes 0, 2 and 3, so the third item carries 255 and
            // no item carries 1.
            RadioHelper.PopulateListItems(list, Basic.SZ_POC_PLATFORM, new[] { 0, 2, 3 }, new[] { 0, 1, 2, 255 });
            Assert.Equal(3, list.Items.Count);
            list.SelectByValue(255);
            Assert.Equal(2, list.SelectedIndex);
            Assert.Equal(255, list.GetSelectedValue());
            // A value that no item has selects the first.
            list.SelectByValue(1);
            Assert.Equal(0, list.SelectedIndex);
            // With no items, nothing is selected and the selected value is 0.
            list.ClearItems();
            list.SelectByValue(0);
            Assert.Equal(-1, list.SelectedIndex);
            Assert.Equal(0, list.GetSelectedValue());
        }

        [Fact]
        public void NumericInputRangesFollowTheScaleSign()
        {
            NumericInput input = new NumericInput();
            // A negative scale swaps the ends: 10 * -0.5 is the minimum -5, 0 * -0.5 the maximum
            // 0, and the step is 1 * 0.5.
            RadioHelper.ConfigureNumericInput(input, new ValueRange(0, 10, 1, -0.5M, 1));
            Assert.Equal(new[] { -5M, 0M, 0.5M }, new[] { input.Minimum, input.Maximum, input.Increment });
            Assert.Equal(1, input.DecimalPlaces);
            // The offset is added after scaling: 100 + 0 * 0.1 = 100, 100 + 200 * 0.1 = 120, and
            // the step is 5 * 0.1 = 0.5.
            RadioHelper.ConfigureNumericInputWithOffset(input, new ValueRange(0, 200, 5, 0.1M, 1), 100M);
            Assert.Equal(new[] { 100M, 120M, 0.5M }, new[] { input.Minimum, input.Maximum, input.Increment });
        }

        [Fact]
        public void MsbImageHoldsEachRecordAtItsAddress()
        {
            Assert.Equal(new[] { 24, 2064, 48, 16, 2 }, new[] { MainForm.SPACE_BASIC, MainForm.SPACE_MSG, MainForm.SPACE_ACCOUNT, MainForm.SPACE_PROGRAM_PASSWORD, MainForm.SPACE_GAIN });
            MainForm.account = new Account { IP = "127.0.0.1", Number = "1234567890123456" };
            MainForm.password = new Password { PwdSwitch = true, Pwd = "pw" };
            MainForm.msg.MsgBody[1].UserName = "";
            MainForm.msg.MsgBody[1].Content = "你好";
            byte[] image = MainForm.DataToByte();
            Assert.Equal(131072, image.Length);
            // The account holds the IP with a ';' after its nine characters, then from offset 16
            // the number with a ';' at offset 31, so only 15 of the 16 digits fit.
            Assert.Equal((byte)'1', image[MainForm.ADDR_ACCOUNT]);
            Assert.Equal((byte)';', image[MainForm.ADDR_ACCOUNT + 9]);
            Assert.Equal((byte)';', image[MainForm.ADDR_ACCOUNT + 16 + 15]);
            // The switch byte comes first, then the password's bytes, then 0xFF fill.
            Assert.Equal(new byte[] { 1, (byte)'p', (byte)'w', 0xFF }, image.Skip(MainForm.ADDR_PROGRAM_PASSWORD).Take(4));
            Assert.Equal(0xFF, image[MainForm.ADDR_ACCOUNT - 1]);

            MainForm.account = new Account();
            MainForm.ByteToData(image);
            Assert.Equal("127.0.0.1", MainForm.account.IP);
            Assert.Equal("123456789012345", MainForm.account.Number);
            // An empty user name reads back as NULL.
            Assert.Equal("NULL", MainForm.msg.MsgBody[1].UserName);
            Assert.Equal("你好", MainForm.msg.MsgBody[1].Content);
            // An image that ends before the message record is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => MainForm.ByteToData(new byte[MainForm.ADDR_MSG]));
        }
    }
}
