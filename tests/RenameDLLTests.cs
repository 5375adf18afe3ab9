/*
 * Exercises the rename library against real files in a throwaway folder. Some tests check name
 * building: how Criterias.Process orders prefix, name, separator, padded number, suffix and
 * extension, and how RenameEngine.Renamed numbers a whole batch. Others cover Common's path
 * helpers, how AddFiles and AddFolders fill a path-keyed dictionary of FileMapper, and how
 * MoveCopyRenameFile and UndoFile record their outcome on an OperationObject.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RenameDLL.Objects;
using Xunit;

namespace RenameDLL.Tests
{
    /// <summary>
    /// Each test gets a fresh temp folder, named the Windows way with backslashes; MONO_IOMAP=all
    /// lets Mono reach it.
    /// </summary>
    public class RenameDLLTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own random folder.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string _folder;

        public RenameDLLTests()
        {
            Directory.CreateDirectory(_root);
            // _root is kept for deletion, while every path the tests build goes through _folder.
            _folder = _root.Replace('/', '\\');
        }

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }

        private string MakeFile(string name, int bytes)
        {
            // The name may include a subfolder, such as "sub\c.png", which must already exist; the
            // file holds the given number of zero bytes.
            string path = _folder + @"\" + name;
            File.WriteAllBytes(path, new byte[bytes]);
            return path;
        }

        private static Criterias NumberedCriterias()
        {
            // StartFrom is left unset here because Process is handed its number directly.
            Criterias criterias = new Criterias();
            criterias.PrefixCriteria.Include = true;
            criterias.PrefixCriteria.Text = "IMG";
            criterias.SeperatorCriteria.Include = true;
            criterias.SeperatorCriteria.Text = "_";
            criterias.ParameterCriteria.Include = true;
            criterias.ParameterCriteria.Padding = "000";
            return criterias;
        }

        [Fact]
        public void ProcessComposesThePartsInOrder()
        {
            Criterias criterias = NumberedCriterias();
            criterias.SuffixCriteria.Include = true;
            criterias.SuffixCriteria.Text = "-x";

            // "a.b.jpg" splits at its last dot into "a.b" and ".jpg". The output is then built as
            // IMG, then a.b, then _, then 7 padded to 007, then -x, then .jpg.
            Assert.Equal("IMGa.b_007-x.jpg", criterias.Process("a.b.jpg", 7));
        }

        [Fact]
        public void ProcessPlacesTheNumberBeforeThePrefix()
        {
            Criterias criterias = NumberedCriterias();
            criterias.ParameterCriteria.InsertParameterBeforePrefix = true;

            // Only the number moves to the front; the separator still follows the name, giving
            // 007, IMG, a, _, .jpg.
            Assert.Equal("007IMGa_.jpg", criterias.Process("a.jpg", 7));
        }

        [Fact]
        public void ProcessUsesGivenNameAndGivenExtensionWithOrWithoutDot()
        {
            Criterias criterias = new Criterias();
            criterias.FilenameCriteria.FilenameSettings = Filename.FilenameProperties.SPECIFIED_FILENAME;
            criterias.FilenameCriteria.Text = "photo";
            criterias.ExtensionCriteria.ExtensionSettings = Extension.ExtensionProperties.SPECIFIED_EXTENSION;

            // Both "png" and ".png" yield a single dot, and the given name replaces "a".
            criterias.ExtensionCriteria.Text = "png";
            Assert.Equal("photo.png", criterias.Process("a.jpg", 0));
            criterias.ExtensionCriteria.Text = ".png";
            Assert.Equal("photo.png", criterias.Process("a.jpg", 0));
        }

        [Fact]
        public void NumberLongerThanPaddingIsKeptWhole()
        {
            // Padding "000" only fills short numbers: 1234 keeps all four digits.
            Assert.Equal("IMGa_1234.jpg", NumberedCriterias().Process("a.jpg", 1234));
        }

        [Fact]
        public void RenamedNumbersTheBatchFromStartFrom()
        {
            Criterias criterias = NumberedCriterias();
            criterias.ParameterCriteria.StartFrom = 1;

            // Numbering follows list position, so the two identical "a.jpg" entries still get
            // distinct numbers 001 and 002.
            List<string> renamed = RenameEngine.Renamed(new List<string> { "a.jpg", "a.jpg", "b.png" }, criterias);

            Assert.Equal(new List<string> { "IMGa_001.jpg", "IMGa_002.jpg", "IMGb_003.png" }, renamed);
        }

        [Fact]
        public void SplitsPathsAndTellsFolderFromFile()
        {
            Assert.Equal("a.b", Common.GetFilename(@"C:\pics\a.b.jpg"));
            Assert.Equal("a", Common.GetFilename("a.jpg"));
            Assert.Equal(".gz", Common.GetExtension(@"C:\pics\a.tar.gz"));
            // A name with no dot has no extension to split off, so GetFilename throws.
            Assert.ThrowsAny<ArgumentException>(() => Common.GetFilename(@"C:\pics\README"));

            Assert.True(Common.IsFolder(_folder));
            Assert.False(Common.IsFolder(MakeFile("a.jpg", 0)));
        }

        [Fact]
        public void AddFilesKeysByPathWithSizeInWholeKB()
        {
            string a = MakeFile("a.jpg", 2048);
            // 1535 bytes is just under 1.5 KB and gives 1, while 2048 gives exactly 2.
            string b = MakeFile("b.txt", 1535);
            Dictionary<string, FileMapper> files = new Dictionary<string, FileMapper>();

            Common.AddFiles(ref files, new[] { a, b });

            // Keys come back in the order the paths were given.
            Assert.Equal(new[] { a, b }, files.Keys);
            Assert.Equal("a.jpg", files[a].Filename);
            // Directory keeps its trailing backslash.
            Assert.Equal(_folder + @"\", files[a].Directory);
            Assert.Equal(2, files[a].SizeInKB);
            Assert.Equal(1, files[b].SizeInKB);
        }

        [Fact]
        public void AddFilesThrowsOnAPathAlreadyAddedAndKeepsTheOnesBefore()
        {
            string a = MakeFile("a.jpg", 0);
            Dictionary<string, FileMapper> files = new Dictionary<string, FileMapper>();

            // The second "a" throws before "b.jpg" is reached, so only the first entry remains.
            Assert.Throws<ArgumentException>(() => Common.AddFiles(ref files, new[] { a, a, MakeFile("b.jpg", 0) }));
            Assert.Equal(new[] { a }, files.Keys);
        }

        [Fact]
        public void AddFoldersReadsTheTopLevelOrEverySubfolder()
        {
            MakeFile("a.jpg", 2048);
            Directory.CreateDirectory(_folder + @"\sub");
            MakeFile(@"sub\c.png", 0);
            Dictionary<string, FileMapper> top = new Dictionary<string, FileMapper>();
            Dictionary<string, FileMapper> all = new Dictionary<string, FileMapper>();

            // false reads just the top level, so only "a.jpg" is found; true also finds
            // "sub\c.png", listed after it.
            Common.AddFolders(ref top, _folder, false);
            Common.AddFolders(ref all, _folder, true);

            FileMapper a = Assert.Single(top.Values);
            Assert.Equal("a.jpg", a.Filename);
            Assert.Equal(_folder + @"\", a.Directory);
            Assert.Equal(2048, File.ReadAllBytes(a.FileLocation).Length);
            Assert.Equal(new[] { "a.jpg", "c.png" }, all.Values.Select(f => f.Filename));
            Assert.Equal(new[] { 2, 0 }, all.Values.Select(f => f.SizeInKB));
            Assert.True(File.Exists(all.Values.Last().FileLocation));
        }

        [Fact]
        public void FileMapperPlansLocationAndDestination()
        {
            // The directory is given without a trailing backslash, yet FileLocation still gets one
            // between directory and name.
            FileMapper fileMapper = new FileMapper("a.jpg", @"C:\pics", 0);
            fileMapper.NewFilename = "IMGa_001.jpg";
            fileMapper.NewDirectory = @"D:\out\";

            Assert.Equal(@"C:\pics\a.jpg", fileMapper.FileLocation);
            // The destination here is NewDirectory followed by NewFilename.
            Assert.Equal(@"D:\out\IMGa_001.jpg", fileMapper.FileDestination);
        }

        [Theory]
        [InlineData(OperationObject.Operation.RENAME, false, "Rename")]
        [InlineData(OperationObject.Operation.COPY, true, "Copy")]
        [InlineData(OperationObject.Operation.MOVE, false, "Move")]
        public void MoveCopyRenameFileCarriesOutAndRecordsStatus(OperationObject.Operation type, bool sourceStays, string status)
        {
            string source = MakeFile("a.jpg", 0);
            Directory.CreateDirectory(_folder + @"\out");
            OperationObject operation = new OperationObject(type, source, _folder + @"\out\b.jpg");

            Assert.True(Common.MoveCopyRenameFile(operation));

            Assert.Equal(status, operation.OperationStatusTypeString);
            // Only COPY leaves the source in place; RENAME and MOVE take it away.
            Assert.Equal(sourceStays, File.Exists(source));
            Assert.True(File.Exists(operation.FileDestination));
        }

        [Fact]
        public void ExistingDestinationFailsRenameButCopyOverwritesIt()
        {
            // Three bytes let the overwrite be seen in the destination's length.
            string source = MakeFile("a.jpg", 3);
            string destination = MakeFile("b.jpg", 0);
            OperationObject rename = new OperationObject(OperationObject.Operation.RENAME, source, destination);
            OperationObject copy = new OperationObject(OperationObject.Operation.COPY, source, destination);

            // The destination already exists, so the rename reports false, sets status "Rename
            // Failed" and leaves a message.
            Assert.False(Common.MoveCopyRenameFile(rename));
            Assert.Equal("Rename Failed", rename.OperationStatusTypeString);
            Assert.False(string.IsNullOrEmpty(rename.InternalMessage));

            Assert.True(Common.MoveCopyRenameFile(copy));
            // The copy replaces the existing empty file, so the destination now holds the source's
            // 3 bytes.
            Assert.Equal(3, new FileInfo(destination).Length);
        }

        [Theory]
        [InlineData(OperationObject.Operation.RENAME, "Undo Rename")]
        [InlineData(OperationObject.Operation.COPY, "Undo Copy")]
        [InlineData(OperationObject.Operation.MOVE, "Undo Move")]
        public void UndoFileReversesACarriedOutOperation(OperationObject.Operation type, string status)
        {
            // The files start in their after-operation state: the destination exists, and the
            // source exists only for COPY.
            string destination = MakeFile("b.jpg", 0);
            string source = type == OperationObject.Operation.COPY ? MakeFile("a.jpg", 0) : _folder + @"\a.jpg";
            OperationObject operation = new OperationObject(type, source, destination);

            // Undoing restores the source and removes the destination for every type, copy
            // included.
            Assert.True(Common.UndoFile(operation));

            Assert.Equal(status, operation.UndoStatusTypeString);
            Assert.True(File.Exists(source));
            Assert.False(File.Exists(destination));
        }

        [Fact]
        public void UndoWhoseDestinationIsGoneFailsWithTheMessage()
        {
            // Neither file was ever created, so there is no destination to move back.
            OperationObject operation = new OperationObject(OperationObject.Operation.MOVE, _folder + @"\a.jpg", _folder + @"\b.jpg");

            Assert.False(Common.UndoFile(operation));

            Assert.Equal("Undo Move Failed", operation.UndoStatusTypeString);
            Assert.False(string.IsNullOrEmpty(operation.InternalMessage));
        }
    }
}
