namespace PmsBLayer
{
    using System.Collections.Generic;

    /// <summary>
    /// The signed-in doctor, one instance for the whole program. OpenMRN lists the MRNs whose
    /// patient tabs are open, in the order of the tabs.
    /// </summary>
    public class AccountData
    {
        private static AccountData instance;

        private AccountData()
        {
            OpenMRN = new List<string>();
        }

        public static AccountData GetInstance()
        {
            if (instance == null)
            {
                instance = new AccountData();
            }
            return instance;
        }

        public string Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        // "Admin" or "Normal".
        public string Status { get; set; }

        public List<string> OpenMRN { get; private set; }
    }
}
