// Plain stand-in for the analytics service: each event only writes its name to the trace
// listeners and nothing is sent.
using System.Diagnostics;

namespace JallaLio
{
    public class GoogleAnalyticsSingleton
    {
        public static GoogleAnalyticsSingleton Instance { get; } = new GoogleAnalyticsSingleton();

        public void EventUploadToNextcloudFile()
        {
            Trace.WriteLine("EventUploadToNextcloudFile");
        }

        public void EventDownloadFromNextcloudFile()
        {
            Trace.WriteLine("EventDownloadFromNextcloudFile");
        }

        public void EventUploadSizeTooBig(string p_sDrive)
        {
            Trace.WriteLine("EventUploadSizeTooBig: " + p_sDrive);
        }
    }
}
