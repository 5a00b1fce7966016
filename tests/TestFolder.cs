using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmartDistiller.Tests
{
    /// <summary>
    /// SQLiteManager works on smartdistiller.db in the current directory: each test starts in a
    /// new empty folder of its own.
    /// </summary>
    public static class TestFolder
    {
        public static string Enter()
        {
            var dir = Path.Combine(Path.GetTempPath(), "sd-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            return dir;
        }
    }
}
