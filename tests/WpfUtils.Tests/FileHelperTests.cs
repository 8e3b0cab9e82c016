/*
 * xUnit tests of how FileHelper replaces characters invalid in file names and paths.
 */
namespace WpfUtils.Tests
{
    using WpfUtils.Helpers;
    using Xunit;

    // На Linux в имени файла недопустимы '/' и '\0', в пути только '\0'
    public class FileHelperTests
    {
        [Fact]
        public void GetValidFileName_ReplacesInvalidCharacter()
        {
            Assert.Equal("report_1.txt", FileHelper.GetValidFileName("report/1.txt"));
        }

        [Fact]
        public void EachMethod_ReplacesOnlyItsOwnInvalidCharacters()
        {
            const string TEXT = "dir/file\0.txt";

            // The same input shows the split: the file name method replaces both '/' and the null
            // character, while both path methods keep '/'.
            Assert.Equal("dir_file_.txt", FileHelper.GetValidFileName(TEXT));
            Assert.Equal("dir/file_.txt", FileHelper.GetValidPath(TEXT));
            Assert.Equal("dir/file_.txt", FileHelper.GetValidFilePath(TEXT));
        }

        [Fact]
        public void ChangeableSymbol_ReplacesEachInvalidCharacter()
        {
            Assert.Equal("a-b-c", FileHelper.GetValidFileName("a/b\0c", "-"));
            // An empty replacement removes each invalid character outright.
            Assert.Equal("abc", FileHelper.GetValidPath("a\0b\0c", string.Empty));
        }
    } // class
}
