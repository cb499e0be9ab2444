using System.Collections.Generic;

namespace JallaLio.Drives
{
    /// <summary>
    /// Remembers the cloud services whose folders were created in this session, so a drive made
    /// again for the same service need not create them twice.
    /// </summary>
    public class CloudDriveSessionManagerSingleton
    {
        public static CloudDriveSessionManagerSingleton Instance { get; } = new CloudDriveSessionManagerSingleton();

        private readonly HashSet<AccountProfileSingleton.CloudService> m_pCreatedEnvironments = new HashSet<AccountProfileSingleton.CloudService>();

        private CloudDriveSessionManagerSingleton()
        {
        }

        public void EnvironmentCreated(AccountProfileSingleton.CloudService p_nService)
        {
            lock (m_pCreatedEnvironments)
                m_pCreatedEnvironments.Add(p_nService);
        }

        public bool IsEnvironmentCreated(AccountProfileSingleton.CloudService p_nService)
        {
            lock (m_pCreatedEnvironments)
                return m_pCreatedEnvironments.Contains(p_nService);
        }
    }
}
