namespace JallaLio
{
    public class AccountProfileSingleton
    {
        /// <summary>
        /// The cloud services an account can connect.
        /// </summary>
        public enum CloudService
        {
            NEXTCLOUD_FILES
        }
    }
}
