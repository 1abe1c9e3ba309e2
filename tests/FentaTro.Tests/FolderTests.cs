using System;
using System.IO;
using System.Xml;
using Xunit;

namespace FentaTro.Tests
{
    /// <summary>
    /// Tests that write files: each test gets a folder of its own, deleted afterwards
    /// </summary>
    public abstract class FolderTests : IDisposable
    {
        /// <summary>
        /// xUnit creates an instance per test, so each test gets a new, uniquely named folder.
        /// </summary>
        protected readonly string m_Folder = Directory.CreateTempSubdirectory("fentatro").FullName;

        /// <summary>
        /// A file cut short makes the parser throw; the file must not stay open after that
        /// </summary>
        protected void AssertParserClosesFileCutShort(Action<string> parse)
        {
            string path = Path.Combine(m_Folder, "cut-short.xml");
            File.WriteAllText(path, "<meter>");
            Assert.Throws<XmlException>(() => parse(path));
            // FileShare.None fails while the parser still holds a handle, so this line is the
            // check.
            File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        public void Dispose()
        {
            Directory.Delete(m_Folder, true);
        }
    }
}
