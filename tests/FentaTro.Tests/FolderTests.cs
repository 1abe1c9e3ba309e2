using System;
using System.IO;

namespace FentaTro.Tests
{
    /// <summary>
    /// Tests that write files: each test gets a folder of its own, deleted afterwards
    /// </summary>
    public abstract class FolderTests : IDisposable
    {
        protected readonly string m_Folder = Directory.CreateTempSubdirectory("fentatro").FullName;

        public void Dispose()
        {
            Directory.Delete(m_Folder, true);
        }
    }
}
