/*
 * Calls the library's free-standing helpers directly, with no window or program around them:
 * disc-type lookup, preset loading, list parsing, number and locale formatting, registry round
 * trips, media opening and output-folder checks. Files live in per-test temporary folders, and
 * registry values live under a per-run key. Message boxes raised by the code are answered by
 * BoxAnswerer, and their captions are asserted.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Interop.BRARENIAMediaSourceLib;
using NuMediaSoft.NMSDVDNet;
using Xunit;

namespace LanleLia.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void DiscTypeGivesNameCapacityAndIndex()
        {
            BurnerTypes.DiscInfo info = BurnerTypes.GetDiscTypeInfo(IDiscInfo.eMediaType.eMediaTypeDVDPRDL);
            Assert.Equal("DVD+R Dual Layer", info.Name);
            // The capacity is DL_DVD_SIZE scaled by 2^30 and compared to one decimal place.
            Assert.Equal(BurnerTypes.DL_DVD_SIZE * 1073741824, info.Capacity, 1);
            Assert.Equal(2, info.TypeIndex);

            // 99 matches none of the enum's members, so the lookup falls back to the unknown name
            // and index -2.
            BurnerTypes.DiscInfo unknown = BurnerTypes.GetDiscTypeInfo((IDiscInfo.eMediaType)99);
            Assert.Equal("Unknown Media", unknown.Name);
            Assert.Equal(-2, unknown.TypeIndex);
        }

        [Fact]
        public void PresetsLoadIntoComboBox()
        {
            string folder = TempFiles.Folder();
            string file = Path.Combine(folder, "profiles.xml");
            // The second profile has only a Name, and its bitrate later reads 0.
            File.WriteAllText(file, "<ProfileSet><Profile><Name>MP3 128</Name><Audiobitrate>128</Audiobitrate>" +
                "<Audiofrequency>44100</Audiofrequency></Profile><Profile><Name>Empty</Name></Profile></ProfileSet>");

            var presets = Preset.LoadPresets(file);
            var combo = new ComboBox();
            Functions.LoadPresetsToComboBox(combo, presets);

            // The items show the preset names, in the order they appear in the file.
            Assert.Equal(new[] { "MP3 128", "Empty" }, new[] { combo.Items[0].ToString(), combo.Items[1].ToString() });
            var first = ((ComboBoxItem<Preset>)combo.Items[0]).Value;
            Assert.Equal(128, first.Audiobitrate);
            Assert.Equal(44100, first.Audiofrequency);
            Assert.Equal(0, presets[1].Audiobitrate);
            // A missing profile file gives null, not an empty list.
            Assert.Null(Preset.LoadPresets(Path.Combine(folder, "missing.xml")));
            Assert.Equal(Path.Combine(Path.GetDirectoryName(typeof(Preset).Assembly.Location), "Profiles"), Functions.ProfilesFolder);
        }

        [Fact]
        public void ParseListKeepsExistingFilesInOrder()
        {
            string folder = TempFiles.Folder();
            string a = Path.Combine(folder, "a.wav"), b = Path.Combine(folder, "b.wav");
            File.WriteAllText(a, ""); File.WriteAllText(b, "");
            string list = Path.Combine(folder, "list.txt");
            // The listed order is b before a, and the missing file in between is dropped.
            File.WriteAllLines(list, new[] { b, Path.Combine(folder, "gone.wav"), a });

            Assert.Equal(new ArrayList { b, a }, Functions.ParseList(list, 0));

            File.WriteAllLines(list, new[] { Path.Combine(folder, "gone.wav") });
            // A list with no existing file gives null; the example's Start depends on this to show
            // its message.
            Assert.Null(Functions.ParseList(list, 0));
        }

        [Fact]
        public void HelpersFormatBytesPickLocaleAndKeepPaths()
        {
            // The fraction is cut off rather than rounded (1234567.9 gives 1 234 567), and groups
            // of three are split by spaces.
            Assert.Equal("1 234 567", Functions.ConvertBytesToStringWithSpace(1234567.9));
            Assert.Equal("999", Functions.ConvertBytesToStringWithSpace(999));
            Assert.Equal("de-DE", Functions.GetLocale(2));
            Assert.Equal("pl-PL", Functions.GetLocale(12));
            Assert.Equal("en-US", Functions.GetLocale(0));
            string path = Path.Combine(TempFiles.Folder(), "Long Name.wav");
            Assert.Equal(path, Functions.ToShortPathName(path));
        }

        [Fact]
        public void RegeditStoresValuesPerCallAndWhileOpen()
        {
            // A fresh subkey for each run keeps values left by other runs out of the reads.
            string path = @"SOFTWARE\LanleLiaTests\" + Guid.NewGuid().ToString("N");
            var reg = new Regedit(path);
            reg.SetValue("Int", 5);
            // 1 << 40 lies outside the int range, so this checks that a long round-trips whole.
            reg.SetValue("Long", 1L << 40);
            reg.SetValue("Text", "abc");
            reg.SetValue("Flag", true);

            Assert.Equal(5, reg.GetValue("Int", 0));
            Assert.Equal(1L << 40, reg.GetValue("Long", 0L));
            Assert.Equal("abc", reg.GetValue("Text", ""));
            Assert.True(reg.GetValue("Flag", false));
            // A missing name gives back the supplied default.
            Assert.Equal(7, reg.GetValue("Missing", 7));

            reg.Open(true);
            reg.SetValue("Flag", false);
            Assert.False(reg.GetValue("Flag", true));
            reg.Close();

            // A key opened with false still accepts SetValue, and the value is read back.
            reg.Open(false);
            reg.SetValue("Text", "written while reading");
            Assert.Equal("written while reading", reg.GetValue("Text", ""));
            reg.Close();
            // A new Regedit on the same path sees the false written during the Open(true) session,
            // so that write persisted.
            Assert.False(new Regedit(path).GetValue("Flag", true));
        }

        [Fact]
        public void OpenFileAcceptsOnlyReadableMedia()
        {
            string folder = TempFiles.Folder();
            IMediaSourceFile source = new MediaSourceFileClass();

            // 8000 data bytes at 8000 bytes a second give a duration of 1.0, checked to three
            // decimals.
            Assert.True(Functions.OpenFile(TempFiles.Wave(folder, "good.wav", 8000), source, false));
            Assert.Equal(1.0, source.Duration, 3);
            Assert.False(Functions.OpenFile(Path.Combine(folder, "missing.wav"), source, false));
            // These files hold valid WAVE data, yet they are refused for their DVD-style names.
            Assert.False(Functions.OpenFile(TempFiles.Wave(folder, "VTS_01_1.vob", 8000), source, false));
            Assert.False(Functions.OpenFile(TempFiles.Wave(folder, "VIDEO_TS.IFO", 8000), source, false));

            using (var boxes = new BoxAnswerer())
            {
                // A duration of 0 is refused. With the last argument true, a box captioned
                // Information is shown and answered.
                Assert.False(Functions.OpenFile(TempFiles.Wave(folder, "empty.wav", 0), source, true));
                Assert.Equal(new[] { "Information" }, boxes.Captions);
            }
        }

        [Fact]
        public void CheckOutputFolderCreatesFolderOrSaysWhy()
        {
            string folder = Path.Combine(TempFiles.Folder(), "out", "sub");
            Assert.True(Functions.CheckOutputFolder(folder));
            Assert.True(Directory.Exists(folder));

            // An existing folder reports its creation time; a missing one reports roughly the
            // current time.
            Assert.Equal(Directory.GetCreationTime(folder), Functions.GetFolderDate(folder));
            Assert.True((DateTime.Now - Functions.GetFolderDate(folder + "-missing")).TotalSeconds < 5);

            string file = Path.Combine(folder, "file");
            File.WriteAllText(file, "");
            using (var boxes = new BoxAnswerer())
            {
                // An empty path, a path under a file and a relative path are each refused with an
                // Error box.
                Assert.False(Functions.CheckOutputFolder(""));
                Assert.False(Functions.CheckOutputFolder(Path.Combine(file, "sub")));
                Assert.False(Functions.CheckOutputFolder(Path.Combine("relative", "out")));
                Assert.Equal(new[] { "Error", "Error", "Error" }, boxes.Captions);
            }

            string personal = Functions.GetOutputFolderPersonal("LanleLia Tests");
            // The personal folder is the Documents path plus the name with a trailing separator,
            // and it is created.
            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "LanleLia Tests") + Path.DirectorySeparatorChar, personal);
            Assert.True(Directory.Exists(personal));
        }
    }
}
