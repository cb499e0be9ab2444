/*
 * Checks IsFileLocked: false for a missing path, true while another FileStream holds the file with
 * FileShare.None, and false again once that stream is closed.
 */
using System.IO;
using Xunit;

namespace JallaLio.Tests
{
    public class ScreenRecorderTests
    {
        [Fact]
        public void IsFileLocked_OnlyWhileAnotherHandleIsOpen()
        {
            string sPath = Path.GetTempFileName();
            Assert.False(ScreenRecorder.Utility.IsFileLocked(sPath + ".missing"));
            using (new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.None))
                Assert.True(ScreenRecorder.Utility.IsFileLocked(sPath));
            Assert.False(ScreenRecorder.Utility.IsFileLocked(sPath));
            File.Delete(sPath);
        }
    }
}
