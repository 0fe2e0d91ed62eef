using System.Data.OleDb;
using System.IO;

namespace hit.Shared.Registration
{
    /// <summary>
    /// The licence database of a QuoteWerks install: reginfo.lic in its folder, a Jet database whose table
    /// tblUserInfo (UserID, RegistrationKey = product name) lists the users registered for each product.
    /// Reset puts the blank reginfo.lic shipped beside the program back in its place.
    /// </summary>
    public class License
    {
        private const string pcRegInfoFile = "reginfo.lic";

        private readonly string installPath;

        public License(ref string installPath)
        {
            this.installPath = installPath;
        }

        private string RegInfoFile
        {
            get { return installPath + "\\" + pcRegInfoFile; }
        }

        /// <summary>True when the install folder holds the licence database.</summary>
        public bool getDBExists()
        {
            return !string.IsNullOrEmpty(installPath) && File.Exists(RegInfoFile);
        }

        /// <summary>The user name a stored UserID stands for (the UserID as stored: no other form of it is known).</summary>
        public string GetEncryptedIdentifier(ref string userId)
        {
            return userId;
        }

        /// <summary>
        /// The seats the licence server granted the key for the product. No licence server is to be had here:
        /// it grants none.
        /// </summary>
        public int getLicenseCount(string licenseKey, string product)
        {
            return 0;
        }

        /// <summary>The users registered for the product (none without a licence database).</summary>
        public int getUsedLicenseCount(string product)
        {
            if (!getDBExists()) return 0;
            using (var conn = Open())
            {
                var cmd = new OleDbCommand("SELECT COUNT(*) FROM tblUserInfo WHERE RegistrationKey=?", conn);
                cmd.Parameters.AddWithValue("@RegistrationKey", product);
                return System.Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        public void WriteLicensedUser(string user, string product)
        {
            using (var conn = Open())
            {
                var cmd = new OleDbCommand("INSERT INTO tblUserInfo (UserID, RegistrationKey) VALUES (?, ?)", conn);
                cmd.Parameters.AddWithValue("@UserID", user);
                cmd.Parameters.AddWithValue("@RegistrationKey", product);
                cmd.ExecuteNonQuery();
            }
        }

        public void RemoveLicensedUser(string user, string product)
        {
            using (var conn = Open())
            {
                var cmd = new OleDbCommand("DELETE FROM tblUserInfo WHERE UserID=? AND RegistrationKey=?", conn);
                cmd.Parameters.AddWithValue("@UserID", user);
                cmd.Parameters.AddWithValue("@RegistrationKey", product);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Deletes the install's licence database; true when it is gone.</summary>
        public bool deleteRegInfoFile()
        {
            if (File.Exists(RegInfoFile)) File.Delete(RegInfoFile);
            return !File.Exists(RegInfoFile);
        }

        /// <summary>Copies the blank licence database shipped beside the program into the install; false when there is none to copy.</summary>
        public bool copyRegInfoFile()
        {
            string blank = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, pcRegInfoFile);
            if (!File.Exists(blank)) return false;
            File.Copy(blank, RegInfoFile, true);
            return true;
        }

        private OleDbConnection Open()
        {
            if (!getDBExists()) throw new FileNotFoundException("The licence database was not found.", RegInfoFile);
            var conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + RegInfoFile + "';User ID=;Jet OLEDB:Database Password=<license-db-password>;Persist Security Info=True");
            conn.Open();
            return conn;
        }
    }
}
